/*
 * Models a rotated 3D box by its centre, three rotation angles in degrees and three edge lengths,
 * and produces its characteristic points from them. GetVertices scales the eight sign combinations
 * of (±1, ±1, ±1) by the half-lengths. It rotates each one through RotateVector, which builds R =
 * Rz·Ry·Rx via Multiply, and then adds the centre. GetVerticesMidpoints builds on that vertex
 * order to append 12 edge midpoints and 6 face centres.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 三维长方体
    /// </summary>
    public class CBox3
    {
        /// <summary>
        /// The constructor body runs after the property initializers, so a box built this way ends
        /// with all lengths 10 and centre (10, 10, 10), not the initializer value 6.
        /// </summary>
        public CBox3() { Center = new CPoint3(10, 10, 10); LengthX = 10; LengthY = 10; LengthZ = 10; }
        public CBox3(CPoint3 center, double rotXDeg, double rotYDeg, double rotZDeg,
                        double lengthX, double lengthY, double lengthZ)
        {
            // A null centre becomes a default CPoint3. The rotations are stored as degrees and
            // converted only when vertices are computed.
            Center = center ?? new CPoint3();
            RotX = rotXDeg;
            RotY = rotYDeg;
            RotZ = rotZDeg;
            LengthX = lengthX;
            LengthY = lengthY;
            LengthZ = lengthZ;

        }
        public CPoint3 Center { get; set; }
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
        /// 局部 X 方向长度
        /// </summary>
        public double LengthX { get; set; } = 6;
        /// <summary>
        /// 局部 Y 方向长度
        /// </summary>
        public double LengthY { get; set; } = 6;
        /// <summary>
        /// 局部 Z 方向长度
        /// </summary>
        public double LengthZ { get; set; } = 6;

        /// <summary>
        /// Always returns null.
        /// </summary>
        public static CBox3 Null => null;


        /// <summary>
        /// 获取长方体的 8 个顶点
        /// 顺序：
        /// 0: (x+, y+, z+)
        /// 1: (x+, y+, z-)
        /// 2: (x+, y-, z+)
        /// 3: (x+, y-, z-)
        /// 4: (x-, y+, z+)
        /// 5: (x-, y+, z-)
        /// 6: (x-, y-, z+)
        /// 7: (x-, y-, z-)
        /// </summary>
        public CPoint3[] GetVertices()
        {
            // Without a centre there is nothing to offset the rotated corners from, so the caller
            // gets null rather than an empty array.
            if (Center == null) return null;

            double halfX = LengthX * 0.5;
            double halfY = LengthY * 0.5;
            double halfZ = LengthZ * 0.5;

            CPoint3[] vertices = new CPoint3[8];

            // 8个顶点的局部坐标（没有旋转）
            double[] localX = { +1, +1, +1, +1, -1, -1, -1, -1 };
            double[] localY = { +1, +1, -1, -1, +1, +1, -1, -1 };
            double[] localZ = { +1, -1, +1, -1, +1, -1, +1, -1 };

            // Each corner is rotated as an offset from the centre, so the box turns about its own
            // centre. Example: centre (10,10,10), lengths 10, no rotation: vertex 0 is (15,15,15)
            // and vertex 7 is (5,5,5).
            for (int i = 0; i < 8; i++)
            {
                // 将局部坐标缩放到实际大小
                double[] rotated = RotateVector(
                    new[] { localX[i] * halfX, localY[i] * halfY, localZ[i] * halfZ },
                    RotX, RotY, RotZ
                );

                // 加上中心点的偏移
                vertices[i] = new CPoint3(
                    Center.X + rotated[0],
                    Center.Y + rotated[1],
                    Center.Z + rotated[2]
                );
            }

            return vertices;
        }

        /// <summary>
        /// 获取所有顶点和中点（26个点）
        /// 返回包括8个顶点和12个边、6个面的中点
        /// </summary>
        public CPoint3[] GetVerticesMidpoints()
        {
            try
            {
                var points = new List<CPoint3>();
                var vertices = this.GetVertices();
                // A missing vertex array gives an empty result here, while an exception gives null
                // in the catch below, so callers can tell the two apart.
                if (vertices == null || vertices.Length != 8)
                    return Array.Empty<CPoint3>();

                // Both points of each pair come from the vertex array above, so the indices rely
                // on the GetVertices order.
                CPoint3 mid(int a, int b) =>
                    new CPoint3((vertices[a].X + vertices[b].X) * 0.5f, (vertices[a].Y + vertices[b].Y) * 0.5f, (vertices[a].Z + vertices[b].Z) * 0.5f);

                // Averages the listed vertices and narrows the result to float before building the
                // point.
                CPoint3 faceMid(int[] idx)
                {
                    double x = 0, y = 0, zz = 0;
                    foreach (var i in idx) { x += vertices[i].X; y += vertices[i].Y; zz += vertices[i].Z; }
                    double d = 1.0 / idx.Length;
                    return new CPoint3((float)(x * d), (float)(y * d), (float)(zz * d));
                }

                // 8个顶点
                points.AddRange(vertices);

                // 12个边的中点
                points.Add(mid(0, 1)); points.Add(mid(2, 3)); points.Add(mid(4, 5)); points.Add(mid(6, 7));
                // The four pairs above differ only in z. This row pairs vertices that differ only
                // in y, and the next row pairs those that differ only in x, which gives all 12
                // edges.
                points.Add(mid(0, 2)); points.Add(mid(1, 3)); points.Add(mid(4, 6)); points.Add(mid(5, 7));
                points.Add(mid(0, 4)); points.Add(mid(1, 5)); points.Add(mid(2, 6)); points.Add(mid(3, 7));

                // 6个面的中点
                points.Add(faceMid(new[] { 0, 1, 2, 3 })); // X+ 面
                points.Add(faceMid(new[] { 4, 5, 6, 7 })); // X- 面
                points.Add(faceMid(new[] { 0, 1, 4, 5 })); // Y+ 面
                points.Add(faceMid(new[] { 2, 3, 6, 7 })); // Y- 面
                points.Add(faceMid(new[] { 0, 2, 4, 6 })); // Z+ 面
                points.Add(faceMid(new[] { 1, 3, 5, 7 })); // Z- 面

                // Result layout: indices 0–7 are the vertices, 8–19 are the edge midpoints, and
                // 20–25 are the face centres in the order X+, X−, Y+, Y−, Z+, Z−.
                return points?.ToArray();
            }
            catch (System.Exception ex)
            {
                // Passes the full exception text to DS.NotifyG.Error and returns null.
                DS.NotifyG.Error(ex.ToString()); return null;
            }

        }

        /// <summary>
        /// 旋转矩阵计算（R = Rz * Ry * Rx）
        /// </summary>
        private static double[] RotateVector(double[] v, double rotXDeg, double rotYDeg, double rotZDeg)
        {
            // 角度转弧度
            double rx = rotXDeg * Math.PI / 180.0;
            double ry = rotYDeg * Math.PI / 180.0;
            double rz = rotZDeg * Math.PI / 180.0;

            // Because R = Rz·Ry·Rx multiplies a column vector, the X rotation acts first, then Y,
            // then Z, all about fixed axes. Example: RotZ = 90 maps (1,0,0) to (0,1,0).
            double cx = Math.Cos(rx), sx = Math.Sin(rx);
            double cy = Math.Cos(ry), sy = Math.Sin(ry);
            double cz = Math.Cos(rz), sz = Math.Sin(rz);

            // 绕Z轴旋转矩阵
            double[,] Rz = new double[,] {
            { cz, -sz, 0 },
            { sz, cz, 0 },
            { 0, 0, 1 }
        };

            // 绕Y轴旋转矩阵
            double[,] Ry = new double[,] {
            { cy, 0, sy },
            { 0, 1, 0 },
            { -sy, 0, cy }
        };

            // 绕X轴旋转矩阵
            double[,] Rx = new double[,] {
            { 1, 0, 0 },
            { 0, cx, -sx },
            { 0, sx, cx }
        };

            // 组合旋转矩阵: R = Rz * Ry * Rx
            // 注意乘法顺序
            var R = Multiply(Rz, Multiply(Ry, Rx));

            // 应用旋转到向量
            return new[] {
            R[0,0]*v[0] + R[0,1]*v[1] + R[0,2]*v[2],
            R[1,0]*v[0] + R[1,1]*v[1] + R[1,2]*v[2],
            R[2,0]*v[0] + R[2,1]*v[1] + R[2,2]*v[2]
        };
        }

        /// <summary>
        /// 矩阵乘法 A * B
        /// </summary>
        private static double[,] Multiply(double[,] A, double[,] B)
        {
            // Entry (i, j) is row i of A dotted with column j of B. The argument order matters,
            // because swapping A and B changes the composed rotation.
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

        #region 工具方法

        /// <summary>
        /// MemberwiseClone copies field by field, so the clone and the original refer to the same
        /// Center object.
        /// </summary>
        public object Clone() => MemberwiseClone();

        #endregion
    }
}
