/*
 * Event arguments carrying a name and a dictionary of named output values.
 */
using System.Collections.Generic;

namespace AT.Librarys.Container.Toolkit.Data
{
    public class DataOutputArgs : System.EventArgs
    {    
     public string Name { get; set; }
         public Dictionary<string, object> Data { get; set; }
     }
}
