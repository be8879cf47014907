/*
 * Builds one solid for the drawing entry "UT_Z_WCQ_D_N" from named numeric and string parameters.
 * The returned delegate derives widths, heights and offsets from the inputs and draws four closed
 * rectangular profiles, each in a plane of constant x. It lofts two pairs of those profiles into
 * solids and unions them into one body. The temporary profiles are then deleted, and the body is
 * rotated, moved to the given position, tagged with every input as extended data and colored from
 * the "color" entry.
 */
using System;
using System.Collections.Generic;

using MainFormWithIterface;

using Mrx.Plugin;

using System.Drawing;
using System.Web.UI.WebControls;

using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Z_WCQ_D_N
{
    public class DrawMethod_UT_Z_WCQ_D_N : IDrawMethod
    {
        /// <summary>
        /// Returns the names this routine answers to, paired with the routine itself; every key
        /// read below must exist in d or s, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public (String[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (
                new String[]
                {
                    "UT_Z_WCQ_D_N"
                },
                delegate (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
                {
                    double H = d["H"];
                    double TMH1 = d["TMH1"];
                    double TMH2 = 0.001;
                    double WCQMH2 = d["WCQMH2"];
                    double CQL = d["CQL"];
                    double WCQW1 = d["WCQW1"];
                    double WCQW2 = d["WCQW2"];
                    double BP = d["BP"];
                    double W = d["W"];
                    // The angles a and P arrive in degrees and are converted to radians for
                    // Math.Cos and Math.Tan.
                    double AThet = d["a"] * Math.PI / 180;
                    double PThet = d["P"] * Math.PI / 180;

                    double HQMH1 = TMH1 + H;
                    // CQWB1 narrows WCQW1 by WCQMH2 / BP; for example, WCQW1 = 3, WCQMH2 = 2 and
                    // BP = 4 give 2.5.
                    double CQWB1 = WCQW1 - WCQMH2 / BP;
                    // HQMH1 - TMH1 is just H, raised by the run from CQWB1 out to W, taken along
                    // the skew from 90 degrees, times the slope tan P. The cosine is positive only
                    // for a strictly between 0 and 180 degrees. With a = 90 and P = 0 the extra
                    // term is 0, so innerTopHeight = H.
                    double innerTopHeight = HQMH1 - TMH1 + (W - CQWB1) / Math.Cos(Math.Abs(Math.PI / 2 - AThet)) * Math.Tan(PThet);
                    // The bottom width steps back from CQWB1 by the height above TMH2 divided by
                    // BP; continuing the example with H = 5 gives 2.5 - 4.999 / 4 = 1.25025.
                    double bottomWidth = CQWB1 - (innerTopHeight - TMH2) / BP;
                    double outerWidth = WCQW1 + WCQW2;
                    double outerTopHeight = innerTopHeight - (outerWidth - CQWB1) / Math.Cos(Math.Abs(Math.PI / 2 - AThet)) * Math.Tan(PThet);
                    // Each offset shifts its profile along y in proportion to the profile's width,
                    // using the tangent of the skew from 90 degrees, so at a = 90 all three
                    // offsets are 0.
                    double innerOffset = CQWB1 * Math.Tan(Math.Abs(Math.PI / 2 - AThet));
                    double outerOffset = outerWidth * Math.Tan(Math.Abs(Math.PI / 2 - AThet));
                    double bottomOffset = bottomWidth * Math.Tan(Math.Abs(Math.PI / 2 - AThet));
                    double posX = d["x"];
                    double posY = d["y"];
                    double posZ = d["z"];
                    double northAngle = d["北偏角"];
                    // Each profile spans y from its offset to offset + CQL and z from -HQMH1 up to
                    // -HQMH1 plus its top height, so local z = 0 lies HQMH1 above the base.
                    Point[] outerProfile = { new Point(-outerWidth, outerOffset, -HQMH1+ outerTopHeight),
                                new Point(-outerWidth,outerOffset + CQL, -HQMH1+ outerTopHeight),
                                new Point(-outerWidth,outerOffset + CQL,-HQMH1),
                                new Point(-outerWidth,outerOffset,-HQMH1)};
                    Point[] innerProfile1 = { new Point(-CQWB1, innerOffset, -HQMH1 + innerTopHeight),
                                new Point(-CQWB1,innerOffset + CQL, -HQMH1 + innerTopHeight),
                                new Point(-CQWB1,innerOffset + CQL,-HQMH1),
                                new Point(-CQWB1,innerOffset,-HQMH1)};
                    // Same points as innerProfile1 but built as a separate polyline, one for each
                    // loft.
                    Point[] innerProfile2 = { new Point(-CQWB1, innerOffset, -HQMH1 + innerTopHeight),
                                new Point(-CQWB1,innerOffset + CQL, -HQMH1 + innerTopHeight),
                                new Point(-CQWB1,innerOffset + CQL,-HQMH1),
                                new Point(-CQWB1,innerOffset,-HQMH1)};
                    Point[] bottomProfile = { new Point(-bottomWidth, bottomOffset, -HQMH1 + TMH2),
                                new Point(-bottomWidth,bottomOffset + CQL, -HQMH1 + TMH2),
                                new Point(-bottomWidth,bottomOffset + CQL,-HQMH1),
                                new Point(-bottomWidth,bottomOffset,-HQMH1)};
                    var outerPline = CCreateObject.CreatePline(ref outerProfile[0], outerProfile.Length, true);
                    var innerPline1 = CCreateObject.CreatePline(ref innerProfile1[0], innerProfile1.Length, true);
                    var innerPline2 = CCreateObject.CreatePline(ref innerProfile2[0], innerProfile2.Length, true);
                    var bottomPline = CCreateObject.CreatePline(ref bottomProfile[0], bottomProfile.Length, true);
                    var upperSections = new UInt64[] { outerPline, innerPline1 };
                    var lowerSections = new UInt64[] { innerPline2, bottomPline };
                    // The upper loft runs from the outer face to the inner face, and the lower one
                    // from the inner face to the bottom face; both meet at the same inner
                    // rectangle, where the union joins them.
                    var upperSolid = CCreateObject.LoftSolid(ref upperSections[0], upperSections.Length);
                    var lowerSolid = CCreateObject.LoftSolid(ref lowerSections[0], lowerSections.Length);
                    var solids = new UInt64[] { upperSolid, lowerSolid };
                    var body = CCreateObject.BoolUnion(ref solids[0], solids.Length);
                    // The profiles are deleted only once lofting and the union are done.
                    CCreateObject.ObjectDelete(outerPline);
                    CCreateObject.ObjectDelete(innerPline1);
                    CCreateObject.ObjectDelete(innerPline2);
                    CCreateObject.ObjectDelete(bottomPline);
                    // Rotation is applied while the body still sits at its local origin, before
                    // the move to (x, y, z).
                    CCreateObject.ObjectTransform_Z(body, northAngle);
                    CCreateObject.ObjectMove(body,new Point(), new Point(posX, posY, posZ));

                    foreach (var item in s)
                    {
                        Tools.AddXData(body, item.Key, item.Value);
                    }

                    // Numeric inputs, including position and angles, are stored as text via
                    // ToString, which follows the current culture's number format.
                    foreach (var item in d)
                    {
                        Tools.AddXData(body, item.Key, item.Value.ToString());
                    }

                    {
                        // The "color" entry must be a name or value that WebColorConverter can
                        // parse; only its R, G and B components reach the body.
                        Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                        Tools.SetObjectColor(body, color.R, color.G, color.B);
                    }                   
                }
            );
        }
    }

}
