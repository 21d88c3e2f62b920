/*
 * Configuration base for instruments, adding lower limit LL and upper limit LU on top of
 * ConfigBase.
 */
using AT.Librarys.Container.Service;
using MongoDB.Bson.Serialization.Attributes;

namespace AT.Librarys.Container.Toolkit.Instrument
{
    public class InstrumentConfigBase: ConfigBase
    {
        /// <summary>
        /// 下限
        /// </summary>
        public double LL { get; set; }
        /// <summary>
        /// 上限
        /// </summary>
        public double LU { get; set; }
    }
}
