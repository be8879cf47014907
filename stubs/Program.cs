// Stand-in for the host program: loads a draw-method plug-in, registers its names,
// draws one element with the given parameters and prints what is left in the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mrx.Plugin;

namespace MainFormWithIterface
{
    public static class Program
    {
        public static readonly Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>> DrawMethods =
            new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();

        public static void Load(Assembly plugin)
        {
            foreach (var type in plugin.GetTypes().Where(t => typeof(IDrawMethod).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var (names, draw) = ((IDrawMethod)Activator.CreateInstance(type)).DrawMethod();
                foreach (var name in names)
                    DrawMethods[name] = draw;
            }
        }

        static void Main(string[] args)
        {
            Load(Assembly.LoadFrom(args[0]));
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var arg in args.Skip(2))
            {
                var pair = arg.Split(new[] { '=' }, 2);
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                    d[pair[0]] = number;
                else
                    s[pair[0]] = pair[1];
            }
            DrawMethods[args[1]](s, d, new List<ulong>());
            foreach (var o in Drawing.Objects)
            {
                Console.WriteLine($"{o.Key}: {o.Value.Kind}, colour {o.Value.Color}");
                Console.WriteLine("  points: " + string.Join(" ", o.Value.Points.Distinct()));
                Console.WriteLine("  xdata: " + string.Join(", ", o.Value.XData.Select(x => x.Key + "=" + x.Value)));
            }
        }
    }
}
