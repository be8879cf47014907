/*
 * Loads the assembly holding DrawMethod_UT_Z_WCQ_D_N through the host's Load, runs the draw action
 * registered as UT_Z_WCQ_D_N, and inspects the stub drawing: one solid, its point extents, its
 * colour and its parameter tags.
 */
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsOneSolidTurnedMovedColouredAndTaggedWithItsParameters()
    {
        Program.Load(typeof(DrawMethod_UT_Z_WCQ_D_N.DrawMethod_UT_Z_WCQ_D_N).Assembly);
        var s = new Dictionary<string, string> { ["color"] = "DodgerBlue" };
        var d = new Dictionary<string, double>
        {
            ["H"] = 3, ["TMH1"] = 0.5, ["WCQMH2"] = 0.5, ["CQL"] = 4, ["WCQW1"] = 2, ["WCQW2"] = 1, ["BP"] = 2, ["W"] = 3,
            ["a"] = 60, ["P"] = 5, ["x"] = 100, ["y"] = 200, ["z"] = 10, ["北偏角"] = 90,
        };

        Program.DrawMethods["UT_Z_WCQ_D_N"](s, d, new List<ulong>());

        // Drawing.Objects is static and is not cleared here, so the action must leave exactly one
        // object in the process.
        var body = Assert.Single(Drawing.Objects).Value;
        Assert.Equal("solid", body.Kind);
        Assert.Equal(94.267949, body.Points.Min(p => p.X), 5);
        Assert.Equal(197, body.Points.Min(p => p.Y), 5);
        Assert.Equal(6.5, body.Points.Min(p => p.Z), 5);
        Assert.Equal(99.891827, body.Points.Max(p => p.X), 5);
        Assert.Equal(199.812640, body.Points.Max(p => p.Y), 5);
        Assert.Equal(9.626279, body.Points.Max(p => p.Z), 5);
        Assert.Equal("#1E90FF", body.Color);
        // Order matters here: string parameters must be tagged first, then the numbers as
        // ToString() renders them.
        Assert.Equal(s.Select(x => (x.Key, x.Value)).Concat(d.Select(x => (x.Key, x.Value.ToString()))), body.XData);
    }
}
