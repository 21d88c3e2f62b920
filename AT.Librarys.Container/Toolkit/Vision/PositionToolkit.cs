/*
 * Base for position-finding toolkits, with three Execute overloads taking a serial number,
 * optionally an image, and optionally a parameter string. Each base version returns null rather
 * than a list, so a caller must check for null.
 */
using System.Collections.Generic;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;

namespace AT.Librarys.Container.Toolkit.Vision
{
    public class PositionToolkit<T> : ToolkitBase<T> where T : ConfigBase, new()
    {
        public virtual List<PositionResult> Execute(string sn)
        {
            return null;
        }
        public virtual List<PositionResult> Execute(string sn, object image)
        {
            return null;
        }
        public virtual List<PositionResult> Execute(string sn, object image, string para)
        {
            return null;
        }
    }
}
