/*
 * Checks the 3D shapes against hand-worked values. It covers a rotated box, a circle, planes built
 * from a pose, a Hessian form, a normal plus points, or four corners, a cylinder, point cloud
 * concatenation, and assorted enum, font and comparer conversions. Rotations are RotX, RotY, RotZ
 * in degrees, and a product such as Rz·Rx applies X first. The Hessian form is n·p = d. Invalid
 * construction is seen only through the error line it reports.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Toolkit.Vision;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// Only 甲 has a Description, so GetDescription must fall back to the name 乙.
    /// </summary>
    public enum LibDescribed { [Description("描述甲")] 甲, 乙 }

    /// <summary>
    /// Two separate station types with no members, used to show StationBaseCompare treating two
    /// instances of one type as equal.
    /// </summary>
    public class LibStationA : AT.Librarys.Container.Station.StationBase<AT.Librarys.Container.Service.ConfigBase>, AT.Librarys.Container.Station.IStationBase { }
    public class LibStationB : AT.Librarys.Container.Station.StationBase<AT.Librarys.Container.Service.ConfigBase>, AT.Librarys.Container.Station.IStationBase { }

    /// <summary>
    /// 三维几何(期望值为手算), 转换
    /// </summary>
    public class LibraryGeometryTests
    {
        public LibraryGeometryTests() { TestHost.Init(); }

        static void Near(double x, double y, double z, CPoint3 p)
        {
            // Each coordinate must lie within 1e-4. The message shows actual and expected points.
            Assert.True(Math.Abs(p.X - x) < 1e-4 && Math.Abs(p.Y - y) < 1e-4 && Math.Abs(p.Z - z) < 1e-4, $"({p.X},{p.Y},{p.Z}) != ({x},{y},{z})");
        }

        /// <summary>
        /// actual is params so scalar results can be passed directly. Lengths are checked before
        /// the element-wise 1e-4 test.
        /// </summary>
        static void Near(double[] expected, params double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.True(Math.Abs(expected[i] - actual[i]) < 1e-4, $"[{i}] {actual[i]} != {expected[i]}");
        }

        [Fact]
        public void BoxRotatedVerticesAndMidpoints()
        {
            // R = Rz(90)·Rx(90): 局部 (x,y,z) -> (z,x,y); 半长 (2,1,3)
            var box = new CBox3(new CPoint3(1, 2, 3), 90, 0, 90, 4, 2, 6);
            // v[0] is local (2,1,3) mapped to (3,2,1) plus the center (1,2,3). v[2] is local
            // (2,-1,3) and v[7] is local (-2,-1,-3).
            var v = box.GetVertices();
            Near(4, 4, 4, v[0]);
            Near(4, 4, 2, v[2]);
            Near(-2, 0, 2, v[7]);
            var m = box.GetVerticesMidpoints();
            // 26 points is 8 vertices + 12 edges + 6 faces, which fits edges starting at 8 and
            // faces at 20. m[8] lies between local (2,1,3) and (2,1,-3), m[20] is local (2,0,0),
            // and m[24] is local (0,0,3).
            Assert.Equal(26, m.Length);
            Near(1, 4, 4, m[8]);    // 边 (0,1)
            Near(1, 4, 3, m[20]);   // X+ 面
            Near(4, 2, 3, m[24]);   // Z+ 面
        }

        [Fact]
        public void CircleOnPlaneRotatedAboutX()
        {
            // Rx(90): u=(1,0,0) v=(0,0,1) n=(0,-1,0)
            var c = new CCircle3(new CPoint3(1, 2, 3), 90, 0, 0, 2);
            // The normal is Rx(90) applied to (0,0,1).
            var (nx, ny, nz) = c.GetNormal();
            Near(new[] { 0.0, -1, 0 }, nx, ny, nz);
            var (u, v) = c.GetPlaneBasis();
            Near(new[] { 1.0, 0, 0, 0, 0, 1 }, u.Concat(v).ToArray());
            // Point k is center + 2·(cos(k·90°)·u + sin(k·90°)·v): (1,2,3)+(2,0,0) = (3,2,3), then
            // +2v = (1,2,5), and so on.
            var p = c.GetPolyline(4);
            Near(3, 2, 3, p[0]); Near(1, 2, 5, p[1]); Near(-1, 2, 3, p[2]); Near(1, 2, 1, p[3]);
            // (1,2.5,5) lies 0.5 off the plane. (1,2,4) is in the plane but only 1 from the
            // center.
            Assert.True(c.IsOnCircle(new CPoint3(1, 2, 5)));
            Assert.False(c.IsOnCircle(new CPoint3(1, 2.5, 5)));
            Assert.False(c.IsOnCircle(new CPoint3(1, 2, 4)));
            // (1,7,4) drops its normal part to (1,2,4), and the direction (0,0,1) scaled to radius
            // 2 gives (1,2,5).
            Near(1, 2, 5, c.ProjectToPerimeter(new CPoint3(1, 7, 4)));
            // Min and max per axis: x -1..3, y stays 2, z 1..5.
            Near(new[] { -1.0, 3, 2, 2, 1, 5 }, c.GetAabb());

            // 由圆心、法向、半径构建: 法向 (0,-2,0) 得同一个圆; (0,0.6,0.8) 得 RotX = -atan(0.75)
            var same = CCircle3.ToCircle3(1, 2, 3, 0, -2, 0, 2);
            // The normal (0,-2,0) is normalised to (0,-1,0), the same as Rx(90).
            Near(new[] { 90.0, 0, 0, 2 }, same.RotX, same.RotY, same.RotZ, same.Radius);
            var tilted = CCircle3.ToCircle3(0, 0, 0, 0, 3, 4, 1);
            Near(new[] { -Math.Atan(0.75) * 180 / Math.PI, 0, 0 }, tilted.RotX, tilted.RotY, tilted.RotZ);
            (nx, ny, nz) = tilted.GetNormal();
            // Rx(θ) turns (0,0,1) into (0,-sinθ,cosθ), so θ = -atan(0.75) gives back (0,0.6,0.8).
            Near(new[] { 0.0, 0.6, 0.8 }, nx, ny, nz);

            // A radius of 0 is reported as one error line and does not throw.
            int lines = TestHost.Notify.Lines.Count;
            new CCircle3(new CPoint3(), 0, 0, 0, 0);
            Assert.Equal("错误|构造圆,半径<=0", TestHost.LastLine);
            Assert.Equal(lines + 1, TestHost.Notify.Lines.Count);
        }

        [Fact]
        public void PlaneCornersNormalDistanceProjection()
        {
            // Rx(90): 局部 X=(1,0,0), Y=(0,0,1), 法向 (0,-1,0); 半长 (2,1)
            var plane = new CPlane3(new CPoint3(0, 0, 1), 90, 0, 0, 4, 2);
            var k = plane.GetCorners();
            // Corners run +X+Y, +X-Y, -X-Y, -X+Y from the center with half-lengths 2 and 1:
            // (0,0,1)+(2,0,0)+(0,0,1) = (2,0,2).
            Near(2, 0, 2, k[0]); Near(2, 0, 0, k[1]); Near(-2, 0, 0, k[2]); Near(-2, 0, 2, k[3]);
            // The corners are the same objects as Point3 and Point4, not copies.
            Assert.Same(k[3], plane.Point3);
            Assert.Same(k[2], plane.Point4);
            var h = plane.GetHessian();
            // d = 0 because the center (0,0,1) gives n·c = 0. The signed distance of (5,3,7) is -3
            // along n, and projecting removes it to give (5,0,7).
            Near(new[] { 0.0, -1, 0, 0 }, h.nx, h.ny, h.nz, h.d);
            Assert.Equal(-3, plane.SignedDistance(new CPoint3(5, 3, 7)), 4);
            Near(5, 0, 7, plane.Project(new CPoint3(5, 3, 7)));
            // Expand(1) adds 1 to each half-length: (0,0,1)+(3,0,0)+(0,0,2) = (3,0,3). Expand(0)
            // returns the same object.
            Near(3, 0, 3, plane.Expand(1).GetCorners()[0]);
            Assert.Same(plane, plane.Expand(0));
            // Zero lengths make the plane infinite, with no corners and a null Point1.
            var infinite = new CPlane3(new CPoint3(), 0, 0, 0, 0, 0);
            Assert.True(infinite.IsInfinite);
            Assert.Empty(infinite.GetCorners());
            Assert.Null(infinite.Point1);

            // 改变中心后角点随之改变
            plane.Center = new CPoint3(0, 0, 2);
            // After the center moves up by 1, the first corner moves from (2,0,2) to (2,0,3).
            Near(2, 0, 3, plane.GetCorners()[0]);
        }

        [Fact]
        public void PlaneFromHessianNormalAndPoints()
        {
            // n=(0,0,-2), d=-2 即 -2z=-2, 朝上翻转为 z=1; 点的范围 x 0..4, y 0..2
            var cloud = new CPointCloud(new double[] { 0, 4, 4, 0 }, new double[] { 0, 0, 2, 2 }, new double[] { 1, 1, 1, 1 });
            // The center is the middle of the point range at z = 1 and the lengths are the ranges
            // 4 and 2.
            var fitted = CPlane3.ToPlane3(0, 0, -2, -2, cloud);
            Near(2, 1, 1, fitted.Center);
            Near(new[] { 4.0, 2 }, fitted.LengthX, fitted.LengthY);
            Near(4, 2, 1, fitted.GetCorners()[0]);
            Near(0, 0, 1, fitted.GetCorners()[2]);

            // 法向 (1,0,0) 平行于参考轴 X: 局部 X 取 Y, 即 Rz(90)·Rx(90)
            var side = CPlane3.ToPlane3(1, 0, 0, 3, null);
            // With no points the sides come out 2 by 2. The center is (3,0,0), and local X=(0,1,0)
            // with local Y=(0,0,1) give the corner (3,1,1).
            Near(new[] { 90.0, 0, 90, 2, 2 }, side.RotX, side.RotY, side.RotZ, side.LengthX, side.LengthY);
            Near(3, 1, 1, side.GetCorners()[0]);

            // Without lengths FromHessian gives an infinite plane, centered at d along the normal,
            // here z = 2.
            var up = CPlane3.FromHessian(0, 0, 1, 2);
            Near(0, 0, 2, up.Center);
            Near(new[] { 0.0, 0, 1 }, up.GetNormal().nx, up.GetNormal().ny, up.GetNormal().nz);
            Assert.True(up.IsInfinite);
            var down = CPlane3.FromHessian(0, 0, -1, 2);
            // A downward normal is kept as given here: -z = 2.
            Near(new[] { 0.0, 0, -1, 2 }, down.GetHessian().nx, down.GetHessian().ny, down.GetHessian().nz, down.GetHessian().d);
            // 2x = 6 puts the center at (3,0,0). Lengths 2 and 2 give corners ±1 in y and z.
            var x3 = CPlane3.FromHessian(2, 0, 0, 6, 2, 2);
            Near(3, 0, 0, x3.Center);
            Near(3, 1, 1, x3.GetCorners()[0]);
            Near(3, -1, -1, x3.GetCorners()[2]);
        }

        [Fact]
        public void PlaneFromCornersGivesTheRectangleBack()
        {
            // The center is the corner average. The normal (0,0,1) follows from (2,0,0)×(0,1,0).
            // The corners come back in the class's own order, not the input order.
            var flat = CPlane3.FromCorners(new CPoint3(0, 0, 0), new CPoint3(2, 0, 0), new CPoint3(2, 1, 0), new CPoint3(0, 1, 0));
            Near(1, 0.5, 0, flat.Center);
            Near(new[] { 0.0, 0, 1 }, flat.GetNormal().nx, flat.GetNormal().ny, flat.GetNormal().nz);
            var k = flat.GetCorners();
            Near(0, 1, 0, k[0]); Near(2, 1, 0, k[1]); Near(2, 0, 0, k[2]); Near(0, 0, 0, k[3]);

            // x=1 上的竖直矩形: 法向 (1,0,0), 局部 X=(0,-1,0) 长 2, 局部 Y=(0,0,-1) 长 1
            var wall = CPlane3.FromCorners(new CPoint3(1, 0, 0), new CPoint3(1, 2, 0), new CPoint3(1, 2, 1), new CPoint3(1, 0, 1));
            // The center is (1,1,0.5), so k[0] = center + 1·(0,-1,0) + 0.5·(0,0,-1) = (1,0,0).
            Near(new[] { 1.0, 0, 0, 1 }, wall.GetHessian().nx, wall.GetHessian().ny, wall.GetHessian().nz, wall.GetHessian().d);
            Near(new[] { 2.0, 1 }, wall.LengthX, wall.LengthY);
            k = wall.GetCorners();
            Near(1, 0, 0, k[0]); Near(1, 0, 1, k[1]); Near(1, 2, 1, k[2]); Near(1, 2, 0, k[3]);

            // A null corner yields null.
            Assert.Null(CPlane3.FromCorners(new CPoint3(), null, new CPoint3(1, 0, 0)));
        }

        [Fact]
        public void CylinderAlongX()
        {
            // Ry(90): 轴 (1,0,0), 局部 X=(0,0,-1), 局部 Y=(0,1,0); 半径 1, 半高 2
            var cyl = new CCylinder3(new CPoint3(1, 2, 3), 0, 90, 0, 1, 2);
            // Ry(90) turns (0,0,1) into (1,0,0) and (1,0,0) into (0,0,-1).
            Near(new[] { 1.0, 0, 0 }, cyl.GetAxis());
            // The end centers are center ± HalfHeight·axis: (1,2,3) ± (2,0,0).
            var (top, bottom) = cyl.GetEndCenters();
            Near(3, 2, 3, top); Near(-1, 2, 3, bottom);
            var circle = cyl.GetCircle(true, 4);
            // The top circle starts at top + local X: (3,2,3)+(0,0,-1) = (3,2,2). It then steps
            // through local Y.
            Near(3, 2, 2, circle[0]); Near(3, 3, 3, circle[1]); Near(3, 2, 4, circle[2]); Near(3, 1, 3, circle[3]);
            // With 2 generator lines they run bottom to top at 0° and 180° around the axis, z = 2
            // and z = 4.
            var (_, _, g) = cyl.GetWireframe(4, 2);
            Assert.Equal(2, g.Length);
            Near(-1, 2, 2, g[0].Point1); Near(3, 2, 2, g[0].Point2);
            Near(-1, 2, 4, g[1].Point1); Near(3, 2, 4, g[1].Point2);
            // Inside means axial offset ≤ 2 and radial ≤ 1: x = 2.9 is 1.9 along the axis, x = 3.1
            // is 2.1. y = 2.9 is radial 0.9, z = 4.1 is radial 1.1.
            Assert.True(cyl.Contains(new CPoint3(2.9, 2, 3)));
            Assert.False(cyl.Contains(new CPoint3(3.1, 2, 3)));
            Assert.True(cyl.Contains(new CPoint3(1, 2.9, 3)));
            Assert.False(cyl.Contains(new CPoint3(1, 2, 4.1)));
            Near(new[] { -1.0, 3, 1, 3, 2, 4 }, cyl.GetAabb());
            // Clone copies Center into a new point while keeping every value.
            var copy = (CCylinder3)cyl.Clone();
            Assert.NotSame(cyl.Center, copy.Center);
            Near(new[] { 1.0, 2, 3, 0, 90, 0, 1, 2 }, copy.Center.X, copy.Center.Y, copy.Center.Z, copy.RotX, copy.RotY, copy.RotZ, copy.Radius, copy.HalfHeight);

            // A zero height is reported, not thrown.
            new CCylinder3(new CPoint3(), 0, 0, 0, 1, 0);
            Assert.Equal("错误|构造圆筒,高度<=0", TestHost.LastLine);
        }

        [Fact]
        public void PointCloudConcatDropsBadPointsAndKeepsBlocks()
        {
            var a = new CPointCloud(new[] { 0, double.NaN }, new double[] { 0, 1 }, new double[] { 0, 1 });
            var b = new CPointCloud(new double[] { 1, 2, 3 }, new[] { 1, double.PositiveInfinity, 3 }, new double[] { 1, 2, 3 });
            // Points with any NaN or infinite coordinate are dropped: a loses index 1 and b loses
            // (2,∞,2).
            var all = a.Concat(b);
            Assert.Equal(new double[] { 0, 1, 3 }, all.XS);
            Assert.Equal(new double[] { 0, 1, 3 }, all.YS);
            Assert.Equal(new double[] { 0, 1, 3 }, all.ZS);
            // Block 0 holds b's three X values as passed in, block -1 is the merged cloud itself,
            // and index 1 is out of range and reported.
            Assert.Equal(new double[] { 1, 2, 3 }, all.GetBlock(0).XS);
            Assert.Same(all.XS, all.GetBlock(-1).XS);
            Assert.Null(all.GetBlock(1));
            Assert.Equal("错误|拼接块索引超出范围", TestHost.LastLine);
        }

        [Fact]
        public void Conversions()
        {
            // The center is the middle of rows 1..5 and columns 2..10. Length1 is half the column
            // span (4) and Length2 half the row span (2). Swapped corners give the same result.
            var r2 = new CRectangle1(1, 2, 5, 10).ToCRectangle2();
            Near(new[] { 3.0, 6, 4, 2 }, r2.Point.Row, r2.Point.Column, r2.Length1, r2.Length2);
            r2 = new CRectangle1(5, 10, 1, 2).ToCRectangle2();
            Near(new[] { 3.0, 6, 4, 2 }, r2.Point.Row, r2.Point.Column, r2.Length1, r2.Length2);
            Assert.Equal(new object[] { 1.0, 2.0, 3.0, 4.0, 5.0, 6.0, 7.0 }, new CPose(1, 2, 3, 4, 5, 6, 7).ToArrayObject());
            Assert.Equal(("red", Color.Red), (WindowColor.红.ToEnglish(), WindowColor.红.ToColor()));
            Assert.Equal(("goldenrod", Color.Goldenrod), (WindowColor.金麒麟.ToEnglish(), WindowColor.金麒麟.ToColor()));
            Assert.Equal(new[] { "all", "negative", "positive", "first", "last" },
                new[] { Transition.全部.ToEnglish(), Transition.浅色至深色.ToEnglish(), Transition.深色至浅色.ToEnglish(), Select.第一.ToEnglish(), Select.最后.ToEnglish() });
            // A default WindowImageFont is regular 15 pt.
            using (var font = new WindowImageFont("Arial", 12, true, true).ToFont())
                Assert.Equal((FontStyle.Bold | FontStyle.Italic, 12f), (font.Style, font.Size));
            using (var font = new WindowImageFont().ToFont())
                Assert.Equal((FontStyle.Regular, 15f), (font.Style, font.Size));
            // Escaped text such as \r\n becomes the real control characters.
            Assert.Equal(new[] { "\r", "\r\n", "\0", "\n" }, new[] { @"\r", @"\r\n", @"\0", @"\n" }.Select(p => p.ToNewLine()));
            Assert.Equal(("描述甲", "乙"), (LibDescribed.甲.GetDescription(), LibDescribed.乙.GetDescription()));
            // Librarys has no Chinese name and maps to null. Both Chinese and English names parse,
            // and anything else becomes NULL.
            Assert.Equal(new[] { "空", "服务", "工具", "工位", null },
                new[] { ModuleCategory.NULL, ModuleCategory.Service, ModuleCategory.Toolkit, ModuleCategory.Station, ModuleCategory.Librarys }.Select(p => p.ToChinese()));
            Assert.Equal(new[] { "Station", "Toolkit", "Service", "NULL" },
                new[] { "工位", "Toolkit", "服务", "其他" }.Select(p => p.ToModuleCategory().ToString()));
            Assert.Equal(5, 5.ToCObject().Object);

            // Two instances of the same concrete type count once, and a comparison with null is
            // false.
            var stations = new AT.Librarys.Container.Station.IStationBase[] { new LibStationA(), new LibStationA(), new LibStationB() };
            Assert.Equal(2, stations.Distinct(new StationBaseCompare()).Count());
            Assert.False(new StationBaseCompare().Equals(stations[0], null));
            var tools = new AT.Librarys.Container.Toolkit.IToolkitBase[] { new LibTool(), new LibTool(), new LibInstrument() };
            Assert.Equal(2, tools.Distinct(new ToolkitBaseCompare()).Count());
            Assert.False(new ToolkitBaseCompare().Equals(null, tools[0]));
        }
    }
}
