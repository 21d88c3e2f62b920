using System.Collections.Generic;

namespace AT.Librarys.Container.Station
{
    /// <summary>
    /// 工位基础接口
    /// </summary>
    public interface IStationBase : IModuleBase
    {
    }

    /// <summary>
    /// 测量工位接口
    /// </summary>
    public interface IMeasureStation : IStationBase
    {
    }

    /// <summary>
    /// 仪表工位接口
    /// </summary>
    public interface IInstrumentStation : IStationBase
    {
    }

    /// <summary>
    /// 基准坐标系种类
    /// </summary>
    public enum DatumType
    {
        /// <summary>
        /// 机械坐标系
        /// </summary>
        机械坐标系,
        /// <summary>
        /// 相机坐标系
        /// </summary>
        相机坐标系,
    }

    /// <summary>
    /// 定位结果列名类型(名称作为列名后缀)
    /// </summary>
    public enum PositionColumnNameType
    {
        /// <summary>
        /// Each member's name is appended to a column name as its suffix, so renaming a member
        /// changes the column names produced. Members have implicit values 0 to 9 in declaration
        /// order, so inserting or reordering members shifts those values.
        /// </summary>
        行,
        列,
        角度,
        差X,
        差Y,
        差A,
        X,
        Y,
        A,
        测量值,
    }

    /// <summary>
    /// 测量整体结果
    /// </summary>
    public class MeasureResult : Station.ReturnValueBase
    {
    }

    /// <summary>
    /// 仪表整体结果
    /// </summary>
    public class InstrumentResult : Station.ReturnValueBase
    {
        /// <summary>
        /// 每个项目的仪表结果
        /// </summary>
        public List<InstrumentItemResult> Items { get; set; } = new List<InstrumentItemResult>();
    }

    /// <summary>
    /// 仪表每一个项目的结果
    /// </summary>
    public class InstrumentItemResult : Station.ReturnValueBase
    {
    }

    /// <summary>
    /// 仪表项目参数
    /// </summary>
    public class InstrumentItemPara
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; } = "";
    }
}
