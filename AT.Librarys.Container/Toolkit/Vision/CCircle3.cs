/*
 * Represents a 3D circle as a centre, a radius and an orientation given as three Euler angles in
 * degrees. Every query rebuilds R = Rz·Ry·Rx through GetRotationMatrixRzRyRx. Column 0 and column
 * 1 of R span the circle's plane, and column 2 is its normal. GetPolyline, IsOnCircle,
 * ProjectToPerimeter and GetAabb all derive their results from these columns. ToCircle3 goes the
 * other way: from a centre, a normal and a radius it builds a right-handed frame and extracts
 * angles that reproduce that frame.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 三维圆（中心 + 姿态 R + 半径）
    /// 姿态含义：
    ///  - 法向 n = R * [0,0,1]
    ///  - 圆所在平面有两条基轴 u = R * [1,0,0], v = R * [0,1,0]
    ///  - 圆方程：P(θ) = C + r * (cosθ * u + sinθ * v)
    /// </summary>
    public sealed class CCircle3
    {
        public CPoint3 Center { get; set; }
        public double Radius { get; set; }

        // 若从平面拟合得到 (nx,ny,nz,d) 时不一定需要；但保留字段以便扩展
        public double RotX { get; set; }
        /// <summary>
        /// All three angles are read in degrees by GetRotationMatrixRzRyRx. ToCircle3 is the code
        /// here that fills them from a normal.
        /// </summary>
        public double RotY { get; set; }
        public double RotZ { get; set; }

        /// <summary>
        /// Leaves Center null and Radius 0 until the properties are set.
        /// </summary>
        public CCircle3() { }

        public CCircle3(CPoint3 center, double rotXDeg, double rotYDeg, double rotZDeg, double radius)
        {
            // On a null centre or a non-positive radius, it reports through DS.NotifyG.Error and
            // returns early. The object then keeps its defaults: Center null, Radius 0 and all
            // angles 0.
            if (center == null)
            {
                DS.NotifyG.Error("构造圆,中心为空"); return;
            }
            if (radius <= 0)
            {
                DS.NotifyG.Error("构造圆,半径<=0"); return;
            }
            Center = center;
            RotX = rotXDeg;
            RotY = rotYDeg;
            RotZ = rotZDeg;
            Radius = radius;
        }

        #region 派生属性 / 查询

        /// <summary>
        /// 平面法向（单位）
        /// </summary>
        public (double X, double Y, double Z) GetNormal()
        {
            // The normal is the rotated local Z axis, which is column 2 of R. With all angles 0 it
            // is (0, 0, 1).
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            return (R[0, 2], R[1, 2], R[2, 2]);
        }

        /// <summary>
        /// 获取圆所在平面两个基向量 (u, v) 单位化
        /// 使得圆参数：C + r*(cosθ*u + sinθ*v)
        /// </summary>
        public (double[] u, double[] v) GetPlaneBasis()
        {
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            // u and v are columns 0 and 1 of R. Normalize rescales each one to unit length, and
            // leaves it unchanged if its length is below 1e-15.
            double[] u = { R[0, 0], R[1, 0], R[2, 0] };
            Normalize(u);
            double[] v = { R[0, 1], R[1, 1], R[2, 1] };
            Normalize(v);
            return (u, v);
        }

        /// <summary>
        /// 按分辨率采样圆上的折线点 (等角度 θ)
        /// </summary>
        public CPoint3[] GetPolyline(int resolution = 64)
        {
            // Fewer than three samples cannot outline a circle, so smaller values are raised to 3.
            if (resolution < 3) resolution = 3;
            var (u, v) = GetPlaneBasis();
            var c = Center;
            double r = Radius;
            CPoint3[] pts = new CPoint3[resolution];
            for (int k = 0; k < resolution; k++)
            {
                // k runs from 0 to resolution − 1, so the first point is not repeated at the end.
                // Example: resolution 4 gives θ = 0°, 90°, 180° and 270°, which are C + r·u, C +
                // r·v, C − r·u and C − r·v.
                double t = 2.0 * Math.PI * k / resolution;
                double ct = Math.Cos(t);
                double st = Math.Sin(t);
                double x = c.X + r * (ct * u[0] + st * v[0]);
                double y = c.Y + r * (ct * u[1] + st * v[1]);
                double z = c.Z + r * (ct * u[2] + st * v[2]);
                pts[k] = new CPoint3(x, y, z);
            }
            return pts;
        }

        /// <summary>
        /// 判断点是否位于圆周上（投影到平面后判距）
        /// </summary>
        public bool IsOnCircle(CPoint3 p, double tol = 1e-3)
        {
            if (p == null) return false;
            var (nx, ny, nz) = GetNormal();
            // d is the plane offset n·C, so sd is the signed distance of p from the circle's
            // plane, measured along the unit normal.
            double d = nx * Center.X + ny * Center.Y + nz * Center.Z;
            double sd = nx * p.X + ny * p.Y + nz * p.Z - d;
            // The out-of-plane test uses tol as an absolute distance.
            if (Math.Abs(sd) > tol) return false;
            // 投影到平面后测距
            double px = p.X - sd * nx;
            double py = p.Y - sd * ny;
            double pz = p.Z - sd * nz;
            double dx = px - Center.X;
            double dy = py - Center.Y;
            double dz = pz - Center.Z;
            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // The radial test scales tol by the radius once the radius is over 1. Example: Radius
            // 50 and tol 1e-3 allow 0.05, while Radius 0.5 allows 0.001.
            return Math.Abs(dist - Radius) <= tol * Math.Max(1.0, Radius);
        }

        /// <summary>
        /// 将任意平面点投影到圆周（沿平面内最近方向，径向缩放）
        /// </summary>
        public CPoint3 ProjectToPerimeter(CPoint3 p)
        {
            if (p == null) return null;
            var (nx, ny, nz) = GetNormal();
            double d = nx * Center.X + ny * Center.Y + nz * Center.Z;
            // First removes the component of p along the normal. Then it scales the in-plane
            // offset from the centre to length Radius.
            double sd = nx * p.X + ny * p.Y + nz * p.Z - d;
            double px = p.X - sd * nx;
            double py = p.Y - sd * ny;
            double pz = p.Z - sd * nz;
            double dx = px - Center.X;
            double dy = py - Center.Y;
            double dz = pz - Center.Z;
            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // For a point projecting onto the centre, the offset is zero, so even the large scale
            // leaves it at the centre and the centre itself is returned.
            if (dist < 1e-12) dist = 1e-12;
            double scale = Radius / dist;
            return new CPoint3(Center.X + (float)(dx * scale), Center.Y + (float)(dy * scale), Center.Z + (float)(dz * scale));
        }

        /// <summary>
        /// 计算包围盒（粗略：外接长方体）允许 3D 碰撞检测或剪枝
        /// </summary>
        public double[] GetAabb()
        {
            // Along x, the circle's offset r·(cosθ·R00 + sinθ·R01) reaches at most r·√(R00² +
            // R01²). The y and z extents use rows 1 and 2 in the same way. Example: no rotation, r
            // = 2 gives ex = ey = 2 and ez = 0.
            var R = GetRotationMatrixRzRyRx(RotX, RotY, RotZ);
            // 包围盒最大半径可以按 | r * |R| | 计算
            // 将 R * [1,1,0] 对圆心扩张：保守估计
            double ex = Radius * Math.Sqrt(R[0, 0] * R[0, 0] + R[0, 1] * R[0, 1]);
            double ey = Radius * Math.Sqrt(R[1, 0] * R[1, 0] + R[1, 1] * R[1, 1]);
            double ez = Radius * Math.Sqrt(R[2, 0] * R[2, 0] + R[2, 1] * R[2, 1]);
            // Layout: [minX, maxX, minY, maxY, minZ, maxZ].
            return new[]
            {
                Center.X - ex, Center.X + ex,
                Center.Y - ey, Center.Y + ey,
                Center.Z - ez, Center.Z + ez
            };
        }
        #endregion

        #region 从平面拟合构建圆

        /// <summary>
        /// 从拟合圆心、半径、法向(px,py,pz;nx,ny,nz;radius) 构建 CCircle3
        /// 输入：圆心点、法向、半径（法向自动归一）
        /// 输出：圆对象（RotX, RotY, RotZ 为由平面局部坐标系反推的欧拉角）
        ///
        /// 注意：圆心直接使用传入值，不做修改。
        /// </summary>
        public static CCircle3 ToCircle3(double px, double py, double pz,
                                         double nx, double ny, double nz,
                                         double radius,
                                         double parallelThreshold = 0.97)
        {
            // normalize normal
            double L = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            // A near-zero normal is replaced by +Z, so the division below never divides by zero.
            if (L < 1e-12) { nx = 0; ny = 0; nz = 1; L = 1; }
            nx /= L; ny /= L; nz /= L;

            // 构造平面局部坐标系： uPlanar (局部 X 方向)， vAxis (局部 Y 方向)
            double[] reference1 = { 1.0, 0.0, 0.0 };
            double[] reference2 = { 0.0, 1.0, 0.0 };

            // Uses the world X axis as the in-plane direction unless the normal is nearly parallel
            // to it (|n·X| > parallelThreshold), in which case it uses Y. This keeps the
            // projection below from shrinking to almost nothing.
            var referenceAxis = Math.Abs(reference1[0] * nx + reference1[1] * ny + reference1[2] * nz) > parallelThreshold
                ? reference2
                : reference1;

            // 把 referenceAxis 投影到平面
            double dot = referenceAxis[0] * nx + referenceAxis[1] * ny + referenceAxis[2] * nz;
            double uPlanarX = referenceAxis[0] - dot * nx;
            double uPlanarY = referenceAxis[1] - dot * ny;
            double uPlanarZ = referenceAxis[2] - dot * nz;
            double uNorm = Math.Sqrt(uPlanarX * uPlanarX + uPlanarY * uPlanarY + uPlanarZ * uPlanarZ);
            // If the projection still has almost no length, it falls back to world X.
            if (uNorm < 1e-12)
            {
                uPlanarX = 1.0; uPlanarY = 0.0; uPlanarZ = 0.0; uNorm = 1.0;
            }
            uPlanarX /= uNorm; uPlanarY /= uNorm; uPlanarZ /= uNorm;

            // 计算平面第二轴 vAxis = n x uPlanar （局部 Y）
            double vAxisX = ny * uPlanarZ - nz * uPlanarY;
            // v = n × u. With u and n unit and perpendicular, u × v = n, so (u, v, n) is
            // right-handed and forms a proper rotation.
            double vAxisY = nz * uPlanarX - nx * uPlanarZ;
            double vAxisZ = nx * uPlanarY - ny * uPlanarX;
            double vNorm = Math.Sqrt(vAxisX * vAxisX + vAxisY * vAxisY + vAxisZ * vAxisZ);
            if (vNorm < 1e-12)
            {
                vAxisX = 0.0; vAxisY = 1.0; vAxisZ = 0.0; vNorm = 1.0;
            }
            vAxisX /= vNorm; vAxisY /= vNorm; vAxisZ /= vNorm;


            // 构造旋转矩阵列：列0 = uPlanar (局部X), 列1 = vAxis (局部Y), 列2 = n (局部Z)
            double n00 = uPlanarX;
            // Columns 0, 1 and 2 of the target R are u, v and n, matching what GetPlaneBasis and
            // GetNormal read back.
            double n10 = uPlanarY;
            double n20 = uPlanarZ;

            double n01 = vAxisX;
            double n11 = vAxisY;
            double n21 = vAxisZ;

            double n02 = nx;
            double n12 = ny;
            double n22 = nz;

            // 从旋转矩阵反推欧拉角：
            // pitch = -asin(R[2, 0])
            // yaw = atan2(R[2, 1], R[2, 2])
            // roll = atan2(R[1, 0], R[0, 0])
            // 当 cos(pitch) ~ 0 时采用退化公式
            double pitchRad = -Math.Asin(n20);
            double cosPitch = Math.Cos(pitchRad);

            double yawRad;  // Rz
            double rollRad; // Rx
            if (Math.Abs(cosPitch) > 1e-9)
            {
                // R21 = cos β·sin α and R22 = cos β·cos α, so this atan2 recovers the X angle,
                // which is passed on as RotX. R10 and R00 give the Z angle the same way, passed on
                // as RotZ.
                yawRad = Math.Atan2(n21, n22); // 等价于 atan2(R[2, 1], R[2, 2])
                rollRad = Math.Atan2(n10, n00); // 等价于 atan2(R[1, 0], R[0, 0])
            }
            else
            {
                // 退化情况：pitch ~ ±90°，yaw&roll 不可分离，给出稳定退化解
                yawRad = 0;
                // When cos β ≈ 0, the X and Z angles cannot be separated, so the X angle is fixed
                // at 0. With α = 0, R01 = −sin γ and R11 = cos γ, and the Z angle is recovered
                // from them.
                rollRad = Math.Atan2(-n01, n11);
            }

            double toDeg = 180.0 / Math.PI;

            // Example: normal (1,0,0) exceeds the threshold, so u = (0,1,0) and v = (0,0,1). That
            // gives RotX = 90, RotY = 0 and RotZ = 90. The radius is passed on unchecked, so a
            // non-positive value takes the constructor's early-return path.
            return new CCircle3(
                new CPoint3(px, py, pz),   // 圆心直接使用传入值（px,py,pz）
                rotXDeg: yawRad * toDeg,   // RotX
                rotYDeg: pitchRad * toDeg, // RotY
                rotZDeg: rollRad * toDeg,  // RotZ
                radius: radius);
        }
        #endregion

        #region 旋转矩阵 数学工具
        private static void Normalize(double[] v)
        {
            double L = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            // Vectors shorter than 1e-15 are left as they are rather than divided.
            if (L < 1e-15) return;
            v[0] /= L; v[1] /= L; v[2] /= L;
        }
        /// <summary>
        /// 构建旋转矩阵： R = Rz * Ry * Rx  （应用时右乘列向量）
        /// 与 GetNormal / GetPlaneBasis 保持同一约定。
        /// </summary>
        private static MatrixAccessor GetRotationMatrixRzRyRx(double rxDeg, double ryDeg, double rzDeg)
        {
            // Builds the same product as CPlane3.GetRotationMatrix, but term by term, returning a
            // struct instead of a double[,].
            double d2r = Math.PI / 180.0;
            double sx = Math.Sin(rxDeg * d2r), cx = Math.Cos(rxDeg * d2r);
            double sy = Math.Sin(ryDeg * d2r), cy = Math.Cos(ryDeg * d2r);
            double sz = Math.Sin(rzDeg * d2r), cz = Math.Cos(rzDeg * d2r);

            double Rx00 = 1, Rx01 = 0, Rx02 = 0;
            double Rx10 = 0, Rx11 = cx, Rx12 = -sx;
            double Rx20 = 0, Rx21 = sx, Rx22 = cx;

            double Ry00 = cy, Ry01 = 0, Ry02 = sy;
            double Ry10 = 0, Ry11 = 1, Ry12 = 0;
            double Ry20 = -sy, Ry21 = 0, Ry22 = cy;

            double Rz00 = cz, Rz01 = -sz, Rz02 = 0;
            double Rz10 = sz, Rz11 = cz, Rz12 = 0;
            double Rz20 = 0, Rz21 = 0, Rz22 = 1;

            // R = Rz * Ry * Rx
            double RyRx00 = Ry00 * Rx00 + Ry01 * Rx10 + Ry02 * Rx20;
            double RyRx01 = Ry00 * Rx01 + Ry01 * Rx11 + Ry02 * Rx21;
            double RyRx02 = Ry00 * Rx02 + Ry01 * Rx12 + Ry02 * Rx22;

            double RyRx10 = Ry10 * Rx00 + Ry11 * Rx10 + Ry12 * Rx20;
            double RyRx11 = Ry10 * Rx01 + Ry11 * Rx11 + Ry12 * Rx21;
            double RyRx12 = Ry10 * Rx02 + Ry11 * Rx12 + Ry12 * Rx22;

            double RyRx20 = Ry20 * Rx00 + Ry21 * Rx10 + Ry22 * Rx20;
            double RyRx21 = Ry20 * Rx01 + Ry21 * Rx11 + Ry22 * Rx21;
            double RyRx22 = Ry20 * Rx02 + Ry21 * Rx12 + Ry22 * Rx22;
            // Ry * Rx 已完成；下面再乘 Rz

            double R00 = Rz00 * RyRx00 + Rz01 * RyRx10 + Rz02 * RyRx20;
            double R01 = Rz00 * RyRx01 + Rz01 * RyRx11 + Rz02 * RyRx21;
            double R02 = Rz00 * RyRx02 + Rz01 * RyRx12 + Rz02 * RyRx22;

            double R10 = Rz10 * RyRx00 + Rz11 * RyRx10 + Rz12 * RyRx20;
            double R11 = Rz10 * RyRx01 + Rz11 * RyRx11 + Rz12 * RyRx21;
            double R12 = Rz10 * RyRx02 + Rz11 * RyRx12 + Rz12 * RyRx22;

            double R20 = Rz20 * RyRx00 + Rz21 * RyRx10 + Rz22 * RyRx20;
            double R21 = Rz20 * RyRx01 + Rz21 * RyRx11 + Rz22 * RyRx21;
            double R22 = Rz20 * RyRx02 + Rz21 * RyRx12 + Rz22 * RyRx22;

            // Entries are stored row-major: R01 is row 0, column 1.
            return new MatrixAccessor(R00, R01, R02, R10, R11, R12, R20, R21, R22);
        }

        /// <summary>
        /// 简易矩阵访问器（避免多数组创建）
        /// </summary>
        private readonly struct MatrixAccessor
        {
            /// <summary>
            /// Nine scalars hold the 3×3 matrix by value.
            /// </summary>
            private readonly double _R00, _R01, _R02, _R10, _R11, _R12, _R20, _R21, _R22;
            public MatrixAccessor(double R00, double R01, double R02, double R10, double R11, double R12, double R20, double R21, double R22)
            {
                _R00 = R00; _R01 = R01; _R02 = R02;
                _R10 = R10; _R11 = R11; _R12 = R12;
                _R20 = R20; _R21 = R21; _R22 = R22;
            }
            public double this[int r, int c]
            {
                get
                {
                    if (r == 0 && c == 0) return _R00;
                    if (r == 0 && c == 1) return _R01;
                    if (r == 0 && c == 2) return _R02;
                    if (r == 1 && c == 0) return _R10;
                    if (r == 1 && c == 1) return _R11;
                    if (r == 1 && c == 2) return _R12;
                    if (r == 2 && c == 0) return _R20;
                    if (r == 2 && c == 1) return _R21;
                    if (r == 2 && c == 2) return _R22;
                    // Any index outside 0–2 ends here.
                    throw new IndexOutOfRangeException();
                }
            }
        }
        #endregion
    }
}
