using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using DevExpress.LookAndFeel;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// Position, Measure, Instrument and Message start null and IsPass starts false, so a result
    /// that is never filled in reads as not passed.
    /// </summary>
    public class CheckResult
    {
        /// <summary>
        /// 位置度
        /// </summary>
        public PositionResult Position { get; set; }
        /// <summary>
        /// 间隙差
        /// </summary>
        public MeasureResult Measure { get; set; }
        /// <summary>
        /// 点检信息
        /// </summary>
        public InstrumentResult Instrument { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// OK判定
        /// </summary>
        public bool IsPass { set; get; }
    }
}
