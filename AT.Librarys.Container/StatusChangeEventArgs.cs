/*
 * Carries a Status and an optional name to status-change handlers. The parameterless constructor
 * leaves Name null and Status at its type's default. Both remain settable after construction, so a
 * handler can change what later handlers see.
 */
using System;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 状态改变事件参数
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 初始化状态改变事件参数的新实例
        /// </summary>
        public StatusChangeEventArgs() { }

        /// <summary>
        /// 初始化状态改变事件参数的新实例
        /// </summary>
        public StatusChangeEventArgs(Status status)
        {
            this.status = status;
        }

        /// <summary>
        /// 初始化状态改变事件参数的新实例
        /// </summary>
        public StatusChangeEventArgs(string name, Status status)
        {
            Name = name;
            this.status = status;
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Backing field written by the constructors and read and written through Status.
        /// </summary>
        private Status status;
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }
}
