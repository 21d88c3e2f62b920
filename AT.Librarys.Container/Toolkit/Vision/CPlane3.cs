/*
 * Models a rectangle lying in a 3D plane: a centre, three Euler angles in degrees, and two side
 * lengths along the local X and Y axes. A non-positive length marks the plane as unbounded.
 * GetRotationMatrix builds R = Rz·Ry·Rx. Its first two columns span the rectangle, and its third
 * column is the normal used by GetHessian, SignedDistance and Project. GetCorners caches its four
 * points under a key of all the inputs. The factories ToPlane3, FromHessian and FromCorners derive
 * a frame, extents and angles from a plane equation or from points. FromHessian calls ToPlane3 to
 * obtain its angles.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 三维平面（基于中心点和旋转的矩形平面）
    /// </summary>
    public class CPlane3
    {
        public CPoint3 Center { get; set; } = new CPoint3();
        /// <summary>
        /// 绕 X 轴旋转角（度）
        /// </summary>
        public double RotX { get; set; }
        /// <summary>
        /// 绕 Y 轴旋转角（度）
        /// </summary>
        public double RotY { get; set; }
        /// <summary>
        /// 绕 Z 轴旋转角（度）
        /// </summary>
        public double RotZ { get; set; }
        /// <summary>
        /// 矩形在局部 X 方向的边长
        /// </summary>
        public double LengthX { get; set; }
        /// <summary>
        /// 矩形在局部 Y 方向的边长
        /// </summary>
        public double LengthY { get; set; }

        /// <summary>
        /// _cornerCache holds the last four corners, and _cornerValid allows them to be reused.
        /// </summary>
        private CPoint3[] _cornerCache;
        private bool _cornerValid;
        /// <summary>
        /// 角点缓存对应的中心、旋转与边长
        /// </summary>
        private (double, double, double, double, double, double, double, double) _cornerKey;

        public CPlane3() { }
        public CPlane3(CPoint3 center, double rotXDeg, double rotYDeg, double rotZDeg, double lengthX, double lengthY)
        {
            // A null centre becomes a default CPoint3.
            Center = center ?? new CPoint3();
            RotX = rotXDeg;
            RotY = rotYDeg;
            RotZ = rotZDeg;
            LengthX = lengthX;
            LengthY = lengthY;
            // Clears any cached corners.
            InvalidateCorners();
        }
        /// <summary>
        /// 是否是无限平面（长度≤0）
        /// </summary>
        public bool IsInfinite => (LengthX <= 0 || LengthY <= 0);

        /// <summary>
        /// Forces the next GetCorners call to recompute. Without it, reuse still depends on the key
        /// comparison in GetCorners.
        /// </summary>
        public void InvalidateCorners()
        {
            _cornerValid = false;
            _cornerCache = null;
        }

        /// <summary>
        /// 获取四个角点（矩形）。顺序：
        /// (+,+) → (+,-) → (-,-) → (-,+) 在局部坐标下再旋转。
        /// </summary>
        public CPoint3[] GetCorners()
        {
            // A plane with no finite extent has no corners, so the caller gets an empty array,
            // never null.
            if (IsInfinite)
                return System.Array.Empty<CPoint3>();

            // The key captures the centre coordinates, the rotations and the lengths. Changing any
            // of these, including the coordinates of the same Center object, makes the cached
            // corners stale automatically.
            var key = ((double)Center.X, (double)Center.Y, (double)Center.Z, RotX, RotY, RotZ, LengthX, LengthY);
            // A cache hit returns the same array instance, so later calls see any changes made to
            // its elements.
            if (_cornerValid && _cornerCache != null && _cornerKey.Equals(key))
                return _cornerCache;

            // 构建旋转矩阵（R = Rz · Ry · Rx）
            double[,] R = GetRotationMatrix();
            // 列向量
            double Rx00 = R[0, 0], Rx10 = R[1, 0], Rx20 = R[2, 0];
            // Column 0 of R is the local X direction and column 1 is the local Y direction. Only
            // these two are needed to place points in the plane.
            double Ry00 = R[0, 1], Ry10 = R[1, 1], Ry20 = R[2, 1];
            // (Z 基轴不需要)

            double halfX = LengthX * 0.5;
            double halfY = LengthY * 0.5;

            CPoint3 c = Center;
            // Order: (+x,+y), (+x,−y), (−x,−y), (−x,+y) in local terms, which walks around the
            // rectangle. Example: centre origin, no rotation, lengths 4 and 2: (2,1,0), (2,−1,0),
            // (−2,−1,0), (−2,1,0).
            _cornerCache = new[]
            {
                new CPoint3(
                    c.X + halfX * Rx00 + halfY * Ry00,
                    c.Y + halfX * Rx10 + halfY * Ry10,
                    c.Z + halfX * Rx20 + halfY * Ry20),
                new CPoint3(
                    c.X + halfX * Rx00 - halfY * Ry00,
                    c.Y + halfX * Rx10 - halfY * Ry10,
                    c.Z + halfX * Rx20 - halfY * Ry20),
                new CPoint3(
                    c.X - halfX * Rx00 - halfY * Ry00,
                    c.Y - halfX * Rx10 - halfY * Ry10,
                    c.Z - halfX * Rx20 - halfY * Ry20),
                new CPoint3(
                    c.X - halfX * Rx00 + halfY * Ry00,
                    c.Y - halfX * Rx10 + halfY * Ry10,
                    c.Z - halfX * Rx20 + halfY * Ry20),
            };
            // The key is stored only after the array is fully built.
            _cornerKey = key;
            _cornerValid = true;
            return _cornerCache;
        }

        /// <summary>
        /// 传统顺序：Point1->2->3->4 从 GetCorners() 的 (+,+)(+,-)(-,-)(-,+) 中选择
        /// </summary>
        public CPoint3[] GetQuadVerticesLegacyOrder()
        {
            // Returns a new array, so changes to it do not reach the cache. For an unbounded plane
            // it returns the empty array unchanged.
            var corners = GetCorners();
            if (corners.Length == 0) return corners;
            return new[] { corners[0], corners[1], corners[2], corners[3] };
        }

        /// <summary>
        /// Point3 takes index 3, the (−,+) corner, and Point4 takes index 2, the (−,−) corner. So
        /// Point1..Point4 are (+,+), (+,−), (−,+), (−,−), not the walking order of GetCorners. Each
        /// property is null when the plane is unbounded.
        /// </summary>
        public CPoint3 Point1 => GetCorners().Length == 4 ? GetCorners()[0] : null;
        public CPoint3 Point2 => GetCorners().Length == 4 ? GetCorners()[1] : null;
        public CPoint3 Point3 => GetCorners().Length == 4 ? GetCorners()[3] : null;
        public CPoint3 Point4 => GetCorners().Length == 4 ? GetCorners()[2] : null;

        /// <summary>
        /// 平面法向（局部坐标 Z 轴经过旋转后的向量）
        /// </summary>
        public (double nx, double ny, double nz) GetNormal()
        {
            // Column 2 of R is the rotated local Z axis. It has unit length because R is a
            // rotation.
            double[,] R = GetRotationMatrix();
            return (R[0, 2], R[1, 2], R[2, 2]);
        }

        /// <summary>
        /// 获取平面 Hessian 形式：返回 (nx, ny, nz, d)，满足 n·P - d = 0
        /// </summary>
        public (double nx, double ny, double nz, double d) GetHessian()
        {
            var (nx, ny, nz) = GetNormal();
            // d = n·Center, so every point P on the plane satisfies n·P = d.
            double d = nx * Center.X + ny * Center.Y + nz * Center.Z;
            return (nx, ny, nz, d);
        }

        /// <summary>
        /// 点到平面（Hessian）带符号距离；> 0 表示在一侧
        /// </summary>
        public double SignedDistance(CPoint3 p)
        {
            // A null point gives 0, the same value as a point lying exactly on the plane.
            if (p == null) return 0;
            var (nx, ny, nz, d) = GetHessian();
            return nx * p.X + ny * p.Y + nz * p.Z - d;
        }

        /// <summary>
        /// 将点投影到平面（返回新点）
        /// </summary>
        public CPoint3 Project(CPoint3 p)
        {
            if (p == null) return null;
            // Moving back along the normal by the signed distance places the point on the plane.
            // Example: an unrotated plane through the origin maps (3,4,5) to (3,4,0).
            double sd = SignedDistance(p);
            var (nx, ny, nz) = GetNormal();
            return new CPoint3(
                p.X - sd * nx,
                p.Y - sd * ny,
                p.Z - sd * nz);
        }

        /// <summary>
        /// 增大尺寸（按绝对值膨胀）
        /// </summary>
        public CPlane3 Expand(double margin)
        {
            // Returns this same instance when nothing grows. Otherwise it builds a new plane with
            // each side longer by 2·margin, for example 4 with margin 1 becomes 6. The centre is
            // copied into a new CPoint3.
            if (margin <= 0 || IsInfinite) return this;
            return new CPlane3(
                new CPoint3(Center.X, Center.Y, Center.Z),
                RotX, RotY, RotZ,
                LengthX + 2 * margin,
                LengthY + 2 * margin);
        }

        public override string ToString()
        {
            var (nx, ny, nz) = GetNormal();
            return $"Plane Center=({Center.X:F3},{Center.Y:F3},{Center.Z:F3}) Rot=({RotX:F2},{RotY:F2},{RotZ:F2}) Size=({LengthX:F3},{LengthY:F3}) N=({nx:F3},{ny:F3},{nz:F3})";
        }

        /// <summary>
        /// 旋转矩阵（R = Rz · Ry · Rx），返回 3x3 数组
        /// </summary>
        private double[,] GetRotationMatrix()
        {
            // The same Rz·Ry·Rx convention as CBox3 and CCircle3, so an X rotation is applied to a
            // vector first.
            double rx = RotX * Math.PI / 180.0;
            double ry = RotY * Math.PI / 180.0;
            double rz = RotZ * Math.PI / 180.0;

            double cx = Math.Cos(rx), sx = Math.Sin(rx);
            double cy = Math.Cos(ry), sy = Math.Sin(ry);
            double cz = Math.Cos(rz), sz = Math.Sin(rz);

            double[,] Rx = new double[,]
            {
                { 1, 0, 0 },
                { 0, cx, -sx },
                { 0, sx, cx }
            };
            double[,] Ry = new double[,]
            {
                { cy, 0, sy },
                { 0, 1, 0 },
                { -sy, 0, cy }
            };
            double[,] Rz = new double[,]
            {
                { cz, -sz, 0 },
                { sz, cz, 0 },
                { 0, 0, 1 }
            };

            // Rz · (Ry · Rx)
            return Mult(Rz, Mult(Ry, Rx));
        }

        /// <summary>
        /// 3x3 矩阵乘法 A * B
        /// </summary>
        private static double[,] Mult(double[,] A, double[,] B)
        {
            // Entry (i, j) is row i of A dotted with column j of B.
            double[,] result = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < 3; k++)
                    {
                        sum += A[i, k] * B[k, j];
                    }
                    result[i, j] = sum;
                }
            }
            return result;
        }

        /// <summary>
        /// Fits a bounded rectangle to the plane n·P = d: its extent is the span of the point cloud
        /// projected into the plane, or defaultSize when there are too few points.
        /// </summary>
        public static CPlane3 ToPlane3(double nx, double ny, double nz, double d, CPointCloud pts,
            bool forceNormalUp = true, double parallelThreshold = 0.97, double defaultSize = 2.0,
            double[] reference1 = null, double[] reference2 = null)
        {
            // Null reference axes default to world X and world Y.
            reference1 ??= new[] { 1.0, 0.0, 0.0 };
            reference2 ??= new[] { 0.0, 1.0, 0.0 };
            double length = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (length < 1e-12)
            {
                nx = 0;
                ny = 0;
                nz = 1.0;
                length = 1.0;
            }
            nx /= length;
            ny /= length;
            nz /= length;
            // d is divided together with the normal, so n·P = d still describes the same plane.
            d /= length;

            // Flipping n and d together keeps the plane the same while making the normal point
            // toward +Z.
            if (forceNormalUp && nz < 0)
            {
                nx = -nx;
                ny = -ny;
                nz = -nz;
                d = -d;
            }

            // p = n·d satisfies n·p = d and lies along the normal from the origin, so it is the
            // plane's closest point to the origin. Bounds are measured from here.
            double px = nx * d;
            double py = ny * d;
            double pz = nz * d;

            // The in-plane direction u starts from reference1 unless the normal is nearly parallel
            // to it (|n·reference1| > parallelThreshold). It is then projected into the plane and
            // normalized.
            var referenceAxis = Math.Abs(reference1[0] * nx + reference1[1] * ny + reference1[2] * nz) > parallelThreshold
                ? reference2
                : reference1;

            double dot = referenceAxis[0] * nx + referenceAxis[1] * ny + referenceAxis[2] * nz;
            double uxPlanar = referenceAxis[0] - dot * nx;
            double uyPlanar = referenceAxis[1] - dot * ny;
            double uzPlanar = referenceAxis[2] - dot * nz;
            double unorm = Math.Sqrt(uxPlanar * uxPlanar + uyPlanar * uyPlanar + uzPlanar * uzPlanar);
            if (unorm < 1e-12)
            {
                uxPlanar = 1.0;
                uyPlanar = 0.0;
                uzPlanar = 0.0;
                unorm = 1.0;
            }
            uxPlanar /= unorm;
            uyPlanar /= unorm;
            uzPlanar /= unorm;

            // v = n × u, so (u, v, n) is right-handed and can be stored as the columns of a
            // rotation.
            double vx = ny * uzPlanar - nz * uyPlanar;
            double vy = nz * uxPlanar - nx * uzPlanar;
            double vz = nx * uyPlanar - ny * uxPlanar;
            double vnorm = Math.Sqrt(vx * vx + vy * vy + vz * vz);
            if (vnorm < 1e-12)
            {
                vx = 0;
                vy = 1.0;
                vz = 0;
                vnorm = 1.0;
            }
            vx /= vnorm;
            vy /= vnorm;
            vz /= vnorm;

            double minU = double.PositiveInfinity, maxU = double.NegativeInfinity;
            double minV = double.PositiveInfinity, maxV = double.NegativeInfinity;

            // Uses the shortest of XS, YS and ZS, so mismatched arrays are never read past their
            // end. Fewer than three points leaves the bounds at infinity.
            int n = pts == null ? 0 : Math.Min(pts.XS?.Length ?? 0, Math.Min(pts.YS?.Length ?? 0, pts.ZS?.Length ?? 0));
            if (n >= 3)
            {
                for (int i = 0; i < n; i++)
                {
                    double rx = pts.XS[i] - px;
                    double ry = pts.YS[i] - py;
                    double rz = pts.ZS[i] - pz;

                    double proj = rx * nx + ry * ny + rz * nz;
                    double rxPlanar = rx - proj * nx;
                    double ryPlanar = ry - proj * ny;
                    double rzPlanar = rz - proj * nz;

                    double ti = rxPlanar * uxPlanar + ryPlanar * uyPlanar + rzPlanar * uzPlanar;
                    double sj = rxPlanar * vx + ryPlanar * vy + rzPlanar * vz;

                    if (ti < minU) minU = ti;
                    if (ti > maxU) maxU = ti;
                    if (sj < minV) minV = sj;
                    if (sj > maxV) maxV = sj;
                }
            }

            // With no usable points, each side falls back to defaultSize centred on p. Example:
            // defaultSize 2 gives −1 to 1.
            if (double.IsInfinity(minU))
            {
                minU = -defaultSize * 0.5;
                maxU = defaultSize * 0.5;
            }
            if (double.IsInfinity(minV))
            {
                minV = -defaultSize * 0.5;
                maxV = defaultSize * 0.5;
            }

            // Sides are at least 1e-6, so points with no spread along an axis still give a
            // positive length.
            double lengthX = Math.Max(1e-6, maxU - minU);
            double lengthY = Math.Max(1e-6, maxV - minV);

            // The centre is moved to the middle of the bounds. Example: plane z = 5 with points
            // (0,0,5), (4,0,5) and (0,2,5) gives lengths 4 and 2, centre (2,1,5) and all angles 0.
            double uc = 0.5 * (minU + maxU);
            double vc = 0.5 * (minV + maxV);
            double cx = px + uc * uxPlanar + vc * vx;
            double cy = py + uc * uyPlanar + vc * vy;
            double cz = pz + uc * uzPlanar + vc * vz;

            // nnx..nnz are u (column 0), sx..sz are v (column 1) and tz is the normal's z
            // component. The extraction below therefore reads the same entries as
            // CCircle3.ToCircle3: R20, R21, R22, R10 and R00.
            double nnx = uxPlanar;
            double nny = uyPlanar;
            double nnz = uzPlanar;

            double sx = vx;
            double sy = vy;
            double sz = vz;

            double tz = nz;

            double pitchRad = -Math.Asin(nnz);
            double cosPitch = Math.Cos(pitchRad);

            double yawRad, rollRad;
            if (Math.Abs(cosPitch) > 1e-9)
            {
                // atan2(R21, R22) is the X angle and atan2(R10, R00) is the Z angle. They are
                // passed as RotX and RotZ.
                yawRad = Math.Atan2(sz, tz);
                rollRad = Math.Atan2(nny, nnx);
            }
            else
            {
                // Near pitch ±90° the X angle is fixed at 0, and the Z angle is recovered from R01
                // and R11.
                yawRad = 0;
                rollRad = Math.Atan2(-sx, sy);
            }

            double toDeg = 180.0 / Math.PI;
            return new CPlane3(
                new CPoint3(cx, cy, cz),
                rotXDeg: yawRad * toDeg,
                rotYDeg: pitchRad * toDeg,
                rotZDeg: rollRad * toDeg,
                lengthX, lengthY);
        }

        /// <summary>
        /// Builds a plane with the given lengths. The default 0 makes it unbounded, so it has no
        /// corners.
        /// </summary>
        public static CPlane3 FromHessian(double nx, double ny, double nz, double d, double lengthX = 0, double lengthY = 0)
        {
            double L = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (L < 1e-12) { nx = 0; ny = 0; nz = 1; L = 1; }
            nx /= L; ny /= L; nz /= L; d /= L;

            // The centre is the point of the plane closest to the origin, n·d.
            var center = new CPoint3(nx * d, ny * d, nz * d);
            // Passing no points and forceNormalUp false keeps the normal's direction. Only the
            // angles of the returned plane are used.
            var plane = ToPlane3(nx, ny, nz, d, null, false);

            return new CPlane3(center,
                rotXDeg: plane.RotX,
                rotYDeg: plane.RotY,
                rotZDeg: plane.RotZ,
                lengthX: lengthX,
                lengthY: lengthY);
        }

        /// <summary>
        /// Builds a rectangle from three or more points. The first three non-null points fix the
        /// normal, and all of them fix the centre and the extents.
        /// </summary>
        public static CPlane3 FromCorners(params CPoint3[] corners)
        {
            if (corners == null) return null;
            var pts = new List<CPoint3>();
            foreach (var c in corners)
                if (c != null) pts.Add(c);
            // Null entries are skipped. Fewer than three remaining points give null.
            if (pts.Count < 3) return null;

            // The centre is the average of all the points. For the four corners of a rectangle,
            // this is also the middle of the extents computed below.
            double cx = 0, cy = 0, cz = 0;
            foreach (var p in pts)
            {
                cx += p.X; cy += p.Y; cz += p.Z;
            }
            cx /= pts.Count; cy /= pts.Count; cz /= pts.Count;

            double ax = pts[1].X - pts[0].X;
            double ay = pts[1].Y - pts[0].Y;
            double az = pts[1].Z - pts[0].Z;
            double bx = pts[2].X - pts[0].X;
            double by = pts[2].Y - pts[0].Y;
            double bz = pts[2].Z - pts[0].Z;
            // n = (p1 − p0) × (p2 − p0). Collinear first points give a zero vector, which is
            // replaced by +Z.
            double nx_ = ay * bz - az * by;
            double ny_ = az * bx - ax * bz;
            double nz_ = ax * by - ay * bx;
            double L = Math.Sqrt(nx_ * nx_ + ny_ * ny_ + nz_ * nz_);
            if (L < 1e-12) { nx_ = 0; ny_ = 0; nz_ = 1; L = 1; }
            nx_ /= L; ny_ /= L; nz_ /= L;

            // The in-plane axis is n × Z unless |nz| ≥ 0.9, in which case it is n × X. This keeps
            // the cross product from shrinking toward zero.
            double[] tmp = Math.Abs(nz_) < 0.9 ? new[] { 0.0, 0, 1.0 } : new[] { 1.0, 0, 0 };
            double px_ = ny_ * tmp[2] - nz_ * tmp[1];
            double py_ = nz_ * tmp[0] - nx_ * tmp[2];
            double pz_ = nx_ * tmp[1] - ny_ * tmp[0];
            double pL = Math.Sqrt(px_ * px_ + py_ * py_ + pz_ * pz_);
            if (pL < 1e-12) { px_ = 1; py_ = 0; pz_ = 0; pL = 1; }
            px_ /= pL; py_ /= pL; pz_ /= pL;

            // s = n × p, so (p, s, n) is right-handed, matching the column layout expected by
            // GetRotationMatrix.
            double sx_ = ny_ * pz_ - nz_ * py_;
            double sy_ = nz_ * px_ - nx_ * pz_;
            double sz_ = nx_ * py_ - ny_ * px_;
            double sL = Math.Sqrt(sx_ * sx_ + sy_ * sy_ + sz_ * sz_);
            if (sL < 1e-12) { sx_ = 0; sy_ = 1; sz_ = 0; sL = 1; }
            sx_ /= sL; sy_ /= sL; sz_ /= sL;

            double minU = double.PositiveInfinity, maxU = double.NegativeInfinity;
            double minV = double.PositiveInfinity, maxV = double.NegativeInfinity;
            // p and s are both perpendicular to n, so any offset of a point out of the plane does
            // not affect these coordinates.
            foreach (var p in pts)
            {
                double rx = p.X - cx, ry = p.Y - cy, rz = p.Z - cz;
                double ti = rx * px_ + ry * py_ + rz * pz_;
                double sj = rx * sx_ + ry * sy_ + rz * sz_;
                if (ti < minU) minU = ti;
                if (ti > maxU) maxU = ti;
                if (sj < minV) minV = sj;
                if (sj > maxV) maxV = sj;
            }

            double lengthX = Math.Max(1e-6, maxU - minU);
            double lengthY = Math.Max(1e-6, maxV - minV);

            // These read R20, atan2(R10, R00) and atan2(R21, R22) from the columns (p, s, n).
            // There is no branch for pitch ±90°.
            double pitch = Math.Asin(-pz_);
            double yaw = Math.Atan2(py_, px_);
            double roll = Math.Atan2(sz_, nz_);

            // Example: corners (0,0,0), (2,0,0), (2,2,0), (0,2,0) give n = (0,0,1), p = (0,1,0), s
            // = (−1,0,0), centre (1,1,0), lengths 2 and 2, and RotZ = 90.
            return new CPlane3(new CPoint3(cx, cy, cz),
                rotXDeg: roll * 180.0 / Math.PI,
                rotYDeg: pitch * 180.0 / Math.PI,
                rotZDeg: yaw * 180.0 / Math.PI,
                lengthX: lengthX,
                lengthY: lengthY);
        }
    }
}
