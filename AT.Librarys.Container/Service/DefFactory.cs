/*
 * Defines two event-argument types that carry a module name or a language name. It also defines a
 * key/value record with an enable flag; the record derives from the library's data-save base so it
 * can be stored like the other saved records.
 */
using System;

namespace AT.Librarys.Container.Service
{
    public class PermissionChangeArgs : EventArgs
    {
        public string ModuleName { get; set; }
    }

    /// <summary>
    /// 键值对基类
    /// </summary>
    public class CKeyValue : Toolkit.Data.DataSaveBase
    {
        public CKeyValue()
        {
        }

        public CKeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public CKeyValue(string id, string key, string value)
        {
            // The id goes into the inherited SN field, so this overload sets the record's serial
            // identifier together with the pair.
            SN = id;
            Key = key;
            Value = value;
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enable { get; set; } = true;

        /// <summary>
        /// 键
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }

    public class LanguageChangeArgs : EventArgs
    {
        public string LanguageName { get; set; }
    }
}
