/*
 * Treats two stations as equal when their runtime types share a full name, so separate instances
 * of one class match.
 */
using AT.Librarys.Container.Station;
using System.Collections.Generic;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 工位比较
    /// </summary>
    public class StationBaseCompare : IEqualityComparer<IStationBase>
    {

        /// <summary>
        /// 确定两个工站类型是否相同
        /// </summary>
        /// <param name="x">第一个比较工站</param>
        /// <param name="y">第二个比较工站</param>
        public bool Equals(IStationBase x, IStationBase y)
        {
            // Returns false even when both are null.
            if (x == null || y == null)
            {
                return false;
            }
            if (x.GetType().FullName == y.GetType().FullName)
            {
                return true;
            }
            return false;
        }
        public int GetHashCode(IStationBase station)
        {
            if (station == null)
            {
                return 0;
            }
            // This is the comparer's own hash, so every non-null station shares one value and
            // hashed lookups rely on Equals.
            return GetHashCode();
        }
    }
}
