/*
 * Declares contracts for a measuring instrument tied to an instrument station, for a micrometer
 * with force and go-back calls, and two unit enums. The instrument has connect, execute, trigger
 * and disconnect calls, plus per-item upper and lower limits that are set by value and read back
 * through out parameters.
 */
using System.Collections.Generic;
using AT.Librarys.Container.Station;

namespace AT.Librarys.Container.Toolkit.Instrument
{
    /// <summary>
    /// 仪器接口
    /// </summary>
    public interface IInstrument : IToolkitBase, IModuleBase
    {
        IInstrumentStation Station { get; set; }

        bool Connected { get; }

        bool Connect();

        /// <summary>
        /// Execute takes a serial number and item parameters and returns a list, so one call can
        /// yield several item results.
        /// </summary>
        List<InstrumentItemResult> Execute(string sn, InstrumentItemPara para);

        string Trigger(string cmd);

        bool Disconnect();

        List<string> GetResultValueName();

        bool SetLimit(string itemName, double lu, double ll);

        /// <summary>
        /// lu and ll are out parameters, so any implementation that returns normally must assign
        /// them; read them only after checking the bool result.
        /// </summary>
        bool GetLimit(string itemName, out double lu, out double ll);
    }

    /// <summary>
    /// 千分尺接口
    /// </summary>
    public interface IMicrometer : IToolkitBase, IModuleBase
    {
        bool Connect();

        bool Disconnect();

        object GetState();

        bool SetForce(double forceValue);

        bool GoBack();

        bool GoBack(bool waitFinish, int timeout);

        List<string> Test();

        void ShowDebugWindow();

        void Uninit();
    }

    /// <summary>
    /// 电阻单位
    /// </summary>
    public enum ResUnitType
    {
        /// <summary>
        /// Ω is 0, the default of an unset ResUnitType field, just as V is the default of
        /// VolUnitType.
        /// </summary>
        Ω = 0,
        mΩ = 1,
    }

    /// <summary>
    /// 电压单位
    /// </summary>
    public enum VolUnitType
    {
        V = 0,
        mV = 1,
    }
}
