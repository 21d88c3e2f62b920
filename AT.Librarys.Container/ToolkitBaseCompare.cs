/*
 * Treats two toolkits as equal when their runtime types share a full name, so separate instances
 * of one class match.
 */
using AT.Librarys.Container.Toolkit;
using System.Collections.Generic;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 工具比较
    /// </summary>
    public class ToolkitBaseCompare : IEqualityComparer<IToolkitBase>
    {
        /// <summary>
        /// 确定两个工具是否类型相同
        /// </summary>
        /// <param name="x">第一个比较工具</param>
        /// <param name="y">第二个比较工具</param>
        public bool Equals(IToolkitBase x, IToolkitBase y)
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
        public int GetHashCode(IToolkitBase toolkit)
        {
            if (toolkit == null)
            {
                return 0;
            }
            // This is the comparer's own hash, so every non-null toolkit shares one value and
            // hashed lookups rely on Equals.
            return GetHashCode();
        }
    }
}
