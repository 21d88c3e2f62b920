/*
 * Declares the contract for a profile chart window. Each UpdateInsert overload takes a series name
 * with one kind of item: a contour of nullable floats, a text at a CPoint, a single point, or a
 * line given by a ChartLineCategory and an offset. ShowAdd takes no arguments, and Clear comes
 * with and without a name.
 */
using System.Collections.Generic;
using System.Drawing;
using AT.Librarys.Container.Toolkit.Vision;

namespace AT.Librarys.Container.Toolkit.Data
{
    /// <summary>
    /// 轮廓图表窗口接口
    /// </summary>
    public interface IWindowChartProfile : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// Contour entries are float?, so a single sample can be null; size defaults to 1, and
        /// color may be left as null.
        /// </summary>
        void UpdateInsert(string name, List<float?> contour, int size = 1, Color? color = null);

        void UpdateInsert(string name, string text, CPoint position, Color? color = null);

        void UpdateInsert(string name, CPoint point, int size = 1, Color? color = null);

        /// <summary>
        /// line defaults to null and text to an empty string, so a caller can pass only the name,
        /// category and offset.
        /// </summary>
        void UpdateInsert(string name, ChartLineCategory category, double lineOffset, CLine line = null, string text = "", int size = 1, Color? color = null);

        void ShowAdd();

        void Clear();

        void Clear(string name);
    }
}
