// Stand-in for the CAD system's plug-in API: an in-memory drawing of objects by id, made only from the calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }

        public override string ToString() => $"({X:0.####}, {Y:0.####}, {Z:0.####})";
    }

    public class DrawingObject
    {
        public string Kind;
        public List<Point> Points;
        public List<(string Key, string Value)> XData = new List<(string, string)>();
        public string Color;
    }

    public static class Drawing
    {
        public static readonly Dictionary<ulong, DrawingObject> Objects = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        internal static ulong Add(string kind, IEnumerable<Point> points)
        {
            Objects[++lastId] = new DrawingObject { Kind = kind, Points = points.ToList() };
            return lastId;
        }

        internal static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++)
                    items[i] = p[i];
            return items;
        }

        internal static void Transform(ulong id, Func<Point, Point> f)
        {
            Objects[id].Points = Objects[id].Points.Select(f).ToList();
        }
    }

    public static class CCreateObject
    {
        public static ulong CreatePline(ref Point first, int count, bool closed) =>
            Drawing.Add(closed ? "closed polyline" : "polyline", Drawing.Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) =>
            Drawing.Add("solid", Drawing.Read(ref first, count).SelectMany(id => Drawing.Objects[id].Points));

        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Drawing.Read(ref first, count);
            var body = Drawing.Add("solid", ids.SelectMany(id => Drawing.Objects[id].Points));
            foreach (var id in ids)
                Drawing.Objects.Remove(id);
            return body;
        }

        public static void ObjectDelete(ulong id) => Drawing.Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double c = Math.Cos(angle * Math.PI / 180), s = Math.Sin(angle * Math.PI / 180);
            Drawing.Transform(id, p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Drawing.Transform(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => Drawing.Objects[id].XData.Add((key, value));

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => Drawing.Objects[id].Color = $"#{r:X2}{g:X2}{b:X2}";
    }
}
