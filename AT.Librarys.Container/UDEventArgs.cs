/*
 * Event data pairing a module with a user control, as raised through ModuleBase.OnLoadUD and its
 * LoadUD event.
 */
using System;
using System.Windows.Forms;

namespace AT.Librarys.Container
{
    public class UDEventArgs : EventArgs
    {
        public UDEventArgs() { }

        public UDEventArgs(IModuleBase module, UserControl control)
        {
            this.Module = module;
            this.Control = control;
        }

        public IModuleBase Module { get; set; }
        public UserControl Control { get; set; }
    }
}
