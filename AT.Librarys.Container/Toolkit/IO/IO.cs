/*
 * Declares a digital IO toolkit as a settable list of cards. Each card can set an input filter,
 * read or write one bit by number, or read the whole input or output bank as a list of bools.
 */
using System.Collections.Generic;

namespace AT.Librarys.Container.Toolkit.IO
{
    /// <summary>
    /// IO接口
    /// </summary>
    public interface IIO : IToolkitBase, IModuleBase
    {
        List<IIOCard> Cards { get; set; }
    }

    /// <summary>
    /// IO卡接口
    /// </summary>
    public interface IIOCard
    {
        bool SetFilter(double filter);

        /// <summary>
        /// Single-bit reads return bool?, so callers must handle null as a third outcome besides
        /// true and false.
        /// </summary>
        bool? ReadInput(ushort bitno);

        List<bool> ReadInput();

        List<bool> ReadOutput();

        bool? ReadOutput(ushort bitno);

        bool WriteOutput(ushort bitno, bool state);
    }
}
