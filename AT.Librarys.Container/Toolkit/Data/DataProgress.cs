using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using AT.Librarys.Container.Module;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Data.DataProgressClass;
using DevExpress.XtraEditors;

namespace AT.Librarys.Container.Toolkit.Data
{
    /// <summary>
    /// DataProgress界面接口
    /// </summary>
    public interface IWindowData : IToolkitBase, IModuleBase
    {
        #region Method

        /// <summary>
        /// 写入
        /// </summary>
        void WriteValue(string stationName, string value, string separator1, string separator2);

        /// <summary>
        /// 写入
        /// </summary>
        void WriteValue(string stationName, string stationItemName, string value);

        /// <summary>
        /// 设置阈值
        /// </summary>
        void SetLimit(string stationItemName, double limitLU, double limitLL);

        /// <summary>
        /// 读取值
        /// </summary>
        string ReadValue(string stationName, string stationItemName);

        /// <summary>
        /// 读取值
        /// </summary>
        string ReadValue(string stationName);

        /// <summary>
        /// 读取表头
        /// </summary>
        string ReadTitle();

        /// <summary>
        /// 计算阈值
        /// </summary>
        void CalLimit(string stationName, string stationItemName);

        /// <summary>
        /// This overload takes only a station name, with no item name.
        /// </summary>
        void CalLimit(string stationName);

        /// <summary>
        /// 计算
        /// </summary>
        void StationItemCountOne(string stationItemName, bool isPass);

        /// <summary>
        /// 计算表头
        /// </summary>
        bool CountOneOK();

        /// <summary>
        /// 计算表头
        /// </summary>
        bool CountOneNG();

        /// <summary>
        /// 设置背景颜色
        /// </summary>
        /// <param name="columnName">null 表示整行</param>
        void SetBackColor(int rowIndex, string columnName, Color color);

        /// <summary>
        /// 设置背景颜色
        /// </summary>
        void SetBackColor(int rowIndex, Color color);

        /// <summary>
        /// 清除工站计数
        /// </summary>
        void ClearCount(string station);

        /// <summary>
        /// 清除计数
        /// </summary>
        void ClearCount();

        #endregion Method

        #region Event

        /// <summary>
        /// 配置发生改变事件
        /// </summary>
        event EventHandler EventConfigChange;

        /// <summary>
        /// Handlers get plain EventArgs, so no count value arrives through the event argument.
        /// </summary>
        event EventHandler<EventArgs> ProcueCountChange;
        /// <summary>
        /// Declaring the raiser on the interface lets any holder of an IWindowData fire
        /// EventConfigChange.
        /// </summary>
        void OnEventConfigChange();
        #endregion
    }

    /// <summary>
    /// DataBind窗口接口
    /// </summary>
    public interface IWindowDataBind : IToolkitBase, IModuleBase
    {

        #region Method

        /// <summary>
        /// 更新数据
        /// </summary>
        void Udpate(ScanCodeResult data);

        /// <summary>
        /// 更新数据
        /// </summary>
        void Udpate(PositionResult data);

        /// <summary>
        /// 更新数据
        /// </summary>
        void Udpate(MeasureResult data);

        /// <summary>
        /// 更新数据
        /// </summary>
        void Udpate(InstrumentResult data);


        /// <summary>
        /// 写入数据
        /// </summary>
        void WriteValue(string stationName, string stationItemName, string sn, string value, bool isOk, string message);

        /// <summary>
        /// 写入参数
        /// </summary>
        bool WritePara(string stationName, string stationItemName, string value);

        /// <summary>
        /// 获取站位上下限
        /// </summary>
        void GetStationLimit();

        /// <summary>
        /// 显示限差
        /// </summary>
        bool ShowLimitValue();

        /// <summary>
        /// 清除某个工站的数据
        /// </summary>
        void ClearCount(string station);

        /// <summary>
        /// 清除所有工站数据
        /// </summary>
        void ClearCount();

        #endregion Method

        #region Event

        /// <summary>
        /// IWindowData also declares this event name. A class that implements both interfaces
        /// shares one event unless it implements one of them explicitly.
        /// </summary>
        event EventHandler EventConfigChange;
        /// <summary>
        /// Handlers get plain EventArgs, so no buffer content arrives through the event argument.
        /// </summary>
        event EventHandler<EventArgs> DataBufferChange;
        /// <summary>
        /// This is the only event here that carries its own argument type, DataOutputArgs.
        /// </summary>
        event EventHandler<DataOutputArgs> DataOutputEvent;

        /// <summary>
        /// As in IWindowData, any holder of the interface can call this raiser.
        /// </summary>
        void OnEventConfigChange();

        #endregion Event
    }
}
