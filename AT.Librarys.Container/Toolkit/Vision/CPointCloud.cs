/*
 * Holds a point cloud as three parallel coordinate arrays plus a list of stitched blocks. Concat
 * runs both clouds through Clean, which drops points with any NaN or infinite coordinate. It then
 * copies the surviving points end to end into a new cloud and appends a copy of the added cloud to
 * the block list. GetBlock hands back either the whole cloud or one stored block by index. CPoint3
 * and CLine3 are plain holders for a float point and a two-point line.
 */
using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 点云
    /// </summary>
    public class CPointCloud
    {
        /// <summary>
        /// 采集块
        /// </summary>
        public List<CPointCloud> Blocks { get; set; } = new List<CPointCloud>();
        public CPointCloud()
        { 
        }
        public CPointCloud(double[] xS, double[] yS, double[] zS)
        {
            XS = xS;
            YS = yS;
            ZS = zS;
        }

        public double[] XS { get; set; }
        public double[] YS { get; set; }
        public double[] ZS { get; set; }

        /// <summary>
        /// 拼图
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        public CPointCloud Concat(CPointCloud pts)
        {
            // Missing arrays on this cloud count as empty, so Clean and the copies below never
            // meet null.
            var x0 = XS ?? Array.Empty<double>();
            var y0 = YS ?? Array.Empty<double>();
            var z0 = ZS ?? Array.Empty<double>();

            // If the added cloud or any of its arrays is null, the result is this cloud unchanged.
            // Its arrays are cloned, uncleaned, and the block list is a new list sharing the same
            // block objects; no block is appended.
            if (pts == null || pts.XS == null || pts.YS == null || pts.ZS == null)
            {
                return new CPointCloud((double[])x0.Clone(), (double[])y0.Clone(), (double[])z0.Clone()) { Blocks = new List<CPointCloud>(Blocks) };
            }

            var x1 = pts.XS ?? Array.Empty<double>();
            var y1 = pts.YS ?? Array.Empty<double>();
            var z1 = pts.ZS ?? Array.Empty<double>();

            // This cloud is cleaned as well, so the merged result drops bad points from both
            // sides, not just the added ones.
            Clean(x0, y0, z0, out double[] outX0, out double[] outY0, out double[] outZ0);
            Clean(x1, y1, z1, out double[] outX1, out double[] outY1, out double[] outZ1);

            // Example: this cloud has 3 valid points and the added cloud has 4 points, one with a
            // NaN. Then total is 6: the first three go to indices 0 to 2, k becomes 3, and the
            // other three fill indices 3 to 5.
            int total = (outX0?.Length ?? 0) + (outX1?.Length ?? 0);
            double[] xx = new double[total];
            double[] yy = new double[total];
            double[] zz = new double[total];

            int k = 0;
            if (outX0 != null)
            {
                Array.Copy(outX0, 0, xx, k, outX0.Length);
                Array.Copy(outY0, 0, yy, k, outY0.Length);
                Array.Copy(outZ0, 0, zz, k, outZ0.Length);
                k += outX0.Length;
            }
            if (outX1 != null)
            {
                Array.Copy(outX1, 0, xx, k, outX1.Length);
                Array.Copy(outY1, 0, yy, k, outY1.Length);
                Array.Copy(outZ1, 0, zz, k, outZ1.Length);
            }
            // Only the added cloud is recorded as a block, and from its raw, uncleaned arrays.
            // Starting from an empty cloud, concatenating A then B gives the blocks [A, B].
            // Earlier blocks are shared by reference with this cloud's list.
            var blocks = new List<CPointCloud>(Blocks) { new CPointCloud((double[])pts.XS.Clone(), (double[])pts.YS.Clone(), (double[])pts.ZS.Clone()) };
            return new CPointCloud(xx, yy, zz) { Blocks= blocks};
        }
        /// <summary>
        /// 获取块数据
        /// </summary>
        /// <param name="index">拼接索引 -1:全部</param>
        /// <returns></returns>
        public CPointCloud GetBlock(int index)
        {
            try
            {
                if (index < 0)
                {
                    // A negative index wraps the same arrays, without copying them, in a new cloud
                    // whose block list is empty.
                    return new CPointCloud(XS, YS, ZS);
                }
                else
                {
                    if (Blocks == null)
                    {
                        DS.NotifyG.Error("拼接块为空");
                        return null;
                    }

                    // With 2 blocks, index 2 reports an error and returns null. Index 1 returns
                    // the stored block object itself, not a copy.
                    if (index >= Blocks.Count)
                    {
                        DS.NotifyG.Error("拼接块索引超出范围");
                        return null;
                    }
                    return Blocks[index];
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Two passes: the first counts valid points so the output arrays can be allocated at their
        /// exact size, and the second fills them in order.
        /// </summary>
        internal static void Clean(double[] x, double[] y, double[] z, out double[] outX, out double[] outY, out double[] outZ)
        {
            // Only the first n points are considered, so with array lengths 5, 4 and 6 the extra
            // entries past index 3 are dropped.
            int n = Math.Min(x.Length, Math.Min(y.Length, z.Length));
            if (n <= 0) { outX = Array.Empty<double>(); outY = Array.Empty<double>(); outZ = Array.Empty<double>(); return; }

            int count = 0;
            for (int i = 0; i < n; i++)
            {
                double xv = x[i], yv = y[i], zv = z[i];
                // The point (1, NaN, 2) is rejected, as is any point with an infinity. The
                // non-short-circuit | checks all six values but gives the same answer as ||.
                if (!(double.IsNaN(xv) | double.IsNaN(yv) | double.IsNaN(zv) |
                      double.IsInfinity(xv) | double.IsInfinity(yv) | double.IsInfinity(zv)))
                    count++;
            }
            // When every point is invalid, empty arrays are returned, so the outputs are never
            // null.
            if (count == 0)
            {
                outX = Array.Empty<double>(); outY = Array.Empty<double>(); outZ = Array.Empty<double>();
                return;
            }

            outX = new double[count];
            outY = new double[count];
            outZ = new double[count];

            int k = 0;
            for (int i = 0; i < n; i++)
            {
                double xv = x[i], yv = y[i], zv = z[i];
                // The same test as in the counting pass, so k ends exactly at count.
                if (!(double.IsNaN(xv) | double.IsNaN(yv) | double.IsNaN(zv) |
                      double.IsInfinity(xv) | double.IsInfinity(yv) | double.IsInfinity(zv)))
                {
                    outX[k] = xv;
                    outY[k] = yv;
                    outZ[k] = zv;
                    k++;
                }
            }
        }
    }
    /// <summary>
    /// 三维中的一个点
    /// </summary>
    public class CPoint3
    {
        public CPoint3() { }
        public CPoint3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public CPoint3(double x, double y, double z)
        {
            // Doubles are narrowed to float, so precision beyond float is lost.
            X = (float)x;
            Y = (float)y;
            Z = (float)z;
        }
        /// <summary>
        /// X轴坐标
        /// </summary>
        public float X { set; get; }
        /// <summary>
        /// Y轴坐标
        /// </summary>
        public float Y { set; get; }
        /// <summary>
        /// Z轴坐标
        /// </summary>
        public float Z { set; get; }

    }
    /// <summary>
    /// 线三维
    /// </summary>
    public class CLine3
    {
        public CLine3() { }
        /// <summary>
        /// Stores the two point references as given; they are not copied.
        /// </summary>
        public CLine3(CPoint3 point1, CPoint3 point2)
        {
            Point1 = point1;
            Point2 = point2;
        }
        public CPoint3 Point1 { set; get; }
        public CPoint3 Point2 { set; get; }
    }
}
