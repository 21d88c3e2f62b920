/*
 * Models a solid cylinder in 3D by a centre, three rotation angles in degrees, a radius and a half
 * height, and derives its geometry on demand. Each query rebuilds the rotation matrix from RotX,
 * RotY and RotZ through GetRotationMatrixRzRyRx; the matrix columns are the cylinder's local X, Y
 * and Z axes in world coordinates, and the third column is its axis. GetAxis and GetEndCenters
 * offset the centre along that axis, GetCircle and GetWireframe sample points for drawing,
 * Contains maps a point into local coordinates, and GetAabb bounds the rotated shape. Nothing is
 * cached, so property changes show on the next call.
 */
using System;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 三维圆筒模型：中心 (X,Y,Z)，以该点为中心的沿自身轴向的旋转角 (RotX, RotY, RotZ)，半径与半高。
    /// 顶对应 +轴，底对应 -轴（沿旋转后的自身 Z 轴）。旋转约定：绕 X→Y→Z，矩阵为 R=Rz(RotZ)*Ry(RotY)*Rx(RotX)。
    /// </summary>
    public sealed class CCylinder3 : ICloneable
    {
        /// <summary>中心坐标（可更改，且中心仅位移）</summary>
        public CPoint3 Center { get; set; }

        /// <summary>半径</summary>
        public double Radius { get; set; }

        /// <summary>半高</summary>
        public double HalfHeight { get; set; }

        /// <summary>绕 X 轴旋转角度（度，沿自身轴向）</summary>
        public double RotX { get; set; }

        /// <summary>绕 Y 轴旋转角度（度，沿自身轴向）</summary>
        public double RotY { get; set; }

        /// <summary>绕 Z 轴旋转角度（度，沿自身轴向）</summary>
        public double RotZ { get; set; }

        /// <summary>
        /// One instance created once at the origin with radius 1 and half height 1; it is not null,
        /// and because its properties have setters, a change made through it is seen by every
        /// reader of Null.
        /// </summary>
        public static CCylinder3 Null { get; } = new CCylinder3(new CPoint3(0f, 0f, 0f), 0, 0, 0, 1, 1);

        /// <summary>默认构造：中心 (10,10,10)，旋转 0，半径 3，半高 6</summary>
        public CCylinder3()
        {
            Center = new CPoint3(10f, 10f, 10f);
            RotX = 0;
            RotY = 0;
            RotZ = 0;
            // These defaults give an unrotated cylinder of radius 3 whose end faces lie 6 either
            // side of (10,10,10) along world Z.
            HalfHeight = 6;
            Radius = 3;
        }

        /// <summary>
        /// 构造圆筒
        /// </summary>
        /// <param name="center">中心坐标（中心仅位移）</param>
        /// <param name="rotX">绕 X 轴旋转角（度，沿自身轴向）</param>
        /// <param name="rotY">绕 Y 轴旋转角（度，沿自身轴向）</param>
        /// <param name="rotZ">绕 Z 轴旋转角（度，沿自身轴向）</param>
        /// <param name="radius">半径</param>
        /// <param name="halfHeight">半高</param>
        public CCylinder3(CPoint3 center, double rotX, double rotY, double rotZ, double radius, double halfHeight)
        {
            // On invalid input the constructor reports through DS.NotifyG.Error and returns at
            // once without throwing, leaving all six properties at their type defaults, so Center
            // is null and Radius and HalfHeight are 0.
            if (center == null) { DS.NotifyG.Error("构造圆筒,中心点为空"); return; }
            // Zero counts as invalid, so radius and half height are positive whenever this
            // constructor runs to the end.
            if (radius <= 0) { DS.NotifyG.Error("构造圆筒,半径<=0"); return; }
            if (halfHeight <= 0) { DS.NotifyG.Error("构造圆筒,高度<=0"); return; }
            Center = center;
            RotX = rotX;
            RotY = rotY;
            RotZ = rotZ;
            Radius = radius;
            HalfHeight = halfHeight;
        }

        public object Clone()
        {
            // Copies Center into a new CPoint3 so the clone does not share it; the rest are
            // doubles. The copy goes through the validating constructor, so a source with Radius
            // or HalfHeight at or below 0 yields a clone left at defaults, with an error reported.
            return new CCylinder3(
                new CPoint3(Center.X, Center.Y, Center.Z),
                RotX, RotY, RotZ,
                Radius, HalfHeight);
        }

        /// <summary>
        /// 获取轴线单位方向向量（当前圆筒沿自身 Z 轴方向）
        /// </summary>
        /// <returns>长度为 3 的数组 [x,y,z]，已归一化</returns>
        public double[] GetAxis()
        {
            // Column 2 of R is R applied to (0,0,1), the local Z axis in world space; with all
            // angles 0 it is (0,0,1).
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            var axis = new[] { R[0, 2], R[1, 2], R[2, 2] };
            // Columns of a rotation matrix are already unit length, so this only trims rounding
            // error.
            Normalize(axis);
            return axis;
        }

        /// <summary>
        /// 顶面/底面圆圆心
        /// </summary>
        /// <returns>（top 顶心，bottom 底心）</returns>
        public (CPoint3 top, CPoint3 bottom) GetEndCenters()
        {
            var axis = GetAxis();
            double h = HalfHeight;
            // Example: centre (10,10,10), no rotation and HalfHeight 6 give top (10,10,16) and
            // bottom (10,10,4).
            var top = new CPoint3(
                (float)(Center.X + axis[0] * h),
                (float)(Center.Y + axis[1] * h),
                (float)(Center.Z + axis[2] * h));
            var bottom = new CPoint3(
                (float)(Center.X - axis[0] * h),
                (float)(Center.Y - axis[1] * h),
                (float)(Center.Z - axis[2] * h));
            return (top, bottom);
        }

        /// <summary>
        /// 获取顶面或底面圆周上的点（三维线框用）
        /// </summary>
        /// <param name="top">true 为顶面圆，false 为底面圆</param>
        /// <param name="resolution">圆周段数，越大越圆</param>
        /// <returns>圆周上有序的点</returns>
        public CPoint3[] GetCircle(bool top, int resolution = 64)
        {
            // Fewer than three samples cannot outline a circle, so lower values, including zero
            // and negatives, are raised to 3.
            if (resolution < 3) resolution = 3;
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            // Columns 0 and 1 are the local X and Y axes; both are perpendicular to the axis and
            // span the plane of each end face.
            var axis0 = new[] { R[0, 0], R[1, 0], R[2, 0] };
            Normalize(axis0);
            var axis1 = new[] { R[0, 1], R[1, 1], R[2, 1] };
            Normalize(axis1);
            var axis2 = new[] { R[0, 2], R[1, 2], R[2, 2] };
            Normalize(axis2);
            // The face centre is Center moved by plus or minus HalfHeight along the axis, the same
            // points GetEndCenters returns.
            double z = top ? HalfHeight : -HalfHeight;
            double cx = Center.X + axis2[0] * z;
            double cy = Center.Y + axis2[1] * z;
            double cz = Center.Z + axis2[2] * z;
            var points = new CPoint3[resolution];
            double r = Radius;
            for (int i = 0; i < resolution; i++)
            {
                // Samples are evenly spaced starting at phi = 0, which lies on local X; with
                // resolution 4 the angles are 0, π/2, π and 3π/2. The first point is not repeated
                // at the end, so a closed outline needs a segment from the last point back to the
                // first.
                double phi = 2 * Math.PI * i / resolution;
                double ct = Math.Cos(phi), st = Math.Sin(phi);
                double px = cx + r * (ct * axis0[0] + st * axis1[0]);
                double py = cy + r * (ct * axis0[1] + st * axis1[1]);
                double pz = cz + r * (ct * axis0[2] + st * axis1[2]);
                points[i] = new CPoint3((float)px, (float)py, (float)pz);
            }
            return points;
        }

        /// <summary>
        /// 获取三维线框用的顶面圆、底面圆和母线线段
        /// </summary>
        /// <param name="circleResolution">每个圆的段数</param>
        /// <param name="generatrixCount">母线条数（沿圆周均匀分布的直线数）</param>
        /// <returns>(顶面圆点, 底面圆点, 母线线段)</returns>
        public (CPoint3[] topCircle0, CPoint3[] bottomCircle0, CLine3[] generatrix) GetWireframe(int circleResolution = 64, int generatrixCount = 8)
        {
            // Clamped here too, so the index formula below uses the same count GetCircle produced.
            if (circleResolution < 3) circleResolution = 3;
            var top = GetCircle(true, circleResolution);
            var bottom = GetCircle(false, circleResolution);
            // At least two lines are produced.
            if (generatrixCount < 2) generatrixCount = 2;
            var generatrix = new CLine3[generatrixCount];
            for (int i = 0; i < generatrixCount; i++)
            {
                // Maps line i to the sample at fraction i/generatrixCount of the circle; with 64
                // samples and 8 lines, i = 1 gives index 8. Math.Round rounds halves to even by
                // default, and the modulo wraps a result equal to circleResolution back to 0: 8
                // lines on 3 samples give 7/8*3 = 2.625, rounded to 3, then 0. More lines than
                // samples makes some lines share an index.
                int idx = (int)Math.Round((double)i / generatrixCount * circleResolution) % circleResolution;
                // Each line joins bottom and top samples at the same angle, so it runs parallel to
                // the axis.
                generatrix[i] = new CLine3 { Point1 = bottom[idx], Point2 = top[idx] };
            }
            return (top, bottom, generatrix);
        }

        /// <summary>
        /// 判断点是否在圆筒内（侧面或含端面）
        /// </summary>
        public bool Contains(CPoint3 p)
        {
            // A null point is reported as outside rather than throwing.
            if (p == null) return false;
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            // dx, dy, dz is the offset from the centre; the three sums below multiply it by the
            // transpose of R, which undoes the rotation and gives the offset along the local axes.
            float dx = p.X - Center.X, dy = p.Y - Center.Y, dz = p.Z - Center.Z;
            // 转到筒局部坐标（沿轴为 Z）
            double lx = R[0, 0] * dx + R[1, 0] * dy + R[2, 0] * dz;
            double ly = R[0, 1] * dx + R[1, 1] * dy + R[2, 1] * dz;
            double lz = R[0, 2] * dx + R[1, 2] * dy + R[2, 2] * dz;
            // Points beyond HalfHeight along the axis are outside; the 1e-12 tolerance keeps
            // points lying exactly on an end face inside despite rounding.
            if (Math.Abs(lz) > HalfHeight + 1e-12) return false;
            // Compares squared distances, so no square root is needed, and points on the curved
            // side count as inside. Example: unrotated, radius 3, offset (3,0,0) gives 9 <=
            // (3+1e-12)², so true.
            return lx * lx + ly * ly <= (Radius + 1e-12) * (Radius + 1e-12);
        }

        /// <summary>
        /// 获取包含当前圆筒的轴对齐包围盒 AABB
        /// </summary>
        /// <returns>[minX, maxX, minY, maxY, minZ, maxZ]</returns>
        public double[] GetAabb()
        {
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            // Each world extent adds the end disk's reach, Radius times the length of that row's
            // first two entries, to the axis's reach, HalfHeight times the absolute third entry.
            // Unrotated, spanX = Radius, spanY = Radius and spanZ = HalfHeight.
            double spanX = Radius * Math.Sqrt(R[0, 0] * R[0, 0] + R[0, 1] * R[0, 1]) + HalfHeight * Math.Abs(R[0, 2]);
            double spanY = Radius * Math.Sqrt(R[1, 0] * R[1, 0] + R[1, 1] * R[1, 1]) + HalfHeight * Math.Abs(R[1, 2]);
            double spanZ = Radius * Math.Sqrt(R[2, 0] * R[2, 0] + R[2, 1] * R[2, 1]) + HalfHeight * Math.Abs(R[2, 2]);
            // Order is min then max for each axis, X first.
            return new[]
            {
                Center.X - spanX, Center.X + spanX,
                Center.Y - spanY, Center.Y + spanY,
                Center.Z - spanZ, Center.Z + spanZ
            };
        }

        private static void Normalize(double[] v)
        {
            double norm = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            // Near-zero vectors are returned unchanged instead of being divided by a tiny norm.
            if (norm < 1e-15) return;
            v[0] /= norm; v[1] /= norm; v[2] /= norm;
        }

        /// <summary>
        /// Rz(RotZ)*Ry(RotY)*Rx(RotX) 展开形式（无矩阵/向量类型）
        /// </summary>
        private static MatrixAccessor GetRotationMatrixRzRyRx(double rxDeg, double ryDeg, double rzDeg)
        {
            // Angles arrive in degrees and are converted to radians once.
            double degToRad = Math.PI / 180.0;
            double sx = Math.Sin(rxDeg * degToRad), cx = Math.Cos(rxDeg * degToRad);
            double sy = Math.Sin(ryDeg * degToRad), cy = Math.Cos(ryDeg * degToRad);
            double sz = Math.Sin(rzDeg * degToRad), cz = Math.Cos(rzDeg * degToRad);
            // The first block is Rx, the second is Ry times it, and the third is Rz times that, so
            // a vector is turned about X first, then Y, then Z, each about a fixed world axis.
            double R00a = 1, R01a = 0, R02a = 0;
            double R10a = 0, R11a = cx, R12a = -sx;
            double R20a = 0, R21a = sx, R22a = cx;
            // Terms multiplied by 0 or 1 are the literal entries of Ry and Rz written out; they
            // add nothing but keep each line readable as one row-column product.
            double R00b = cy * R00a + 0 * R10a + sy * R20a;
            double R01b = cy * R01a + 0 * R11a + sy * R21a;
            double R02b = cy * R02a + 0 * R12a + sy * R22a;
            double R10b = 0 * R00a + 1 * R10a + 0 * R20a;
            double R11b = 0 * R01a + 1 * R11a + 0 * R21a;
            double R12b = 0 * R02a + 1 * R12a + 0 * R22a;
            double R20b = -sy * R00a + 0 * R10a + cy * R20a;
            double R21b = -sy * R01a + 0 * R11a + cy * R21a;
            double R22b = -sy * R02a + 0 * R12a + cy * R22a;
            double R00 = cz * R00b + -sz * R10b + 0 * R20b;
            double R01 = cz * R01b + -sz * R11b + 0 * R21b;
            double R02 = cz * R02b + -sz * R12b + 0 * R22b;
            double R10 = sz * R00b + cz * R10b + 0 * R20b;
            double R11 = sz * R01b + cz * R11b + 0 * R21b;
            double R12 = sz * R02b + cz * R12b + 0 * R22b;
            double R20 = 0 * R00b + 0 * R10b + 1 * R20b;
            double R21 = 0 * R01b + 0 * R11b + 1 * R21b;
            double R22 = 0 * R02b + 0 * R12b + 1 * R22b;
            return new MatrixAccessor(R00, R01, R02, R10, R11, R12, R20, R21, R22);
        }

        /// <summary>
        /// Holds the nine entries as readonly fields of a struct, so returning it needs no array
        /// and callers cannot alter it.
        /// </summary>
        private readonly struct MatrixAccessor
        {
            private readonly double _R00, _R01, _R02, _R10, _R11, _R12, _R20, _R21, _R22;
            public MatrixAccessor(double R00, double R01, double R02, double R10, double R11, double R12, double R20, double R21, double R22)
            {
                _R00 = R00; _R01 = R01; _R02 = R02; _R10 = R10; _R11 = R11; _R12 = R12; _R20 = R20; _R21 = R21; _R22 = R22;
            }
            public double this[int r, int c]
            {
                get
                {
                    // Only indices 0 to 2 are valid; anything else falls through to
                    // IndexOutOfRangeException, the same exception an array would raise.
                    if (r == 0 && c == 0) return _R00;
                    if (r == 0 && c == 1) return _R01;
                    if (r == 0 && c == 2) return _R02;
                    if (r == 1 && c == 0) return _R10;
                    if (r == 1 && c == 1) return _R11;
                    if (r == 1 && c == 2) return _R12;
                    if (r == 2 && c == 0) return _R20;
                    if (r == 2 && c == 1) return _R21;
                    if (r == 2 && c == 2) return _R22;
                    throw new IndexOutOfRangeException();
                }
            }
        }
    }
}
