using System;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 我模块项变更事件参数
    /// <para>一个模块(或工位)中,项:对象实例(或属性),可以理解成实例名对实例本身的映射</para>
    /// <para>注意项发生改变</para>
    /// </summary>
    public class ItemChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The instance is kept in a private field and exposed only through a getter, so the name,
        /// category and value are all fixed once the constructor runs.
        /// </summary>
        private object instance;
        /// <summary>
        /// 初始化我的模块项变更事件参数的新实例
        /// <para>当前模块项的名称</para>
        /// <para>模块项改变的类型</para>
        /// <para>模块项的值</para>
        /// </summary>
        public ItemChangeEventArgs(string name, ItemChangeCategory category, object instance)
        {
            Name = name;
            Category = category;
            this.instance = instance;
        }
        /// <summary>
        /// 当前模块项的名称
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// 模块项改变的类型
        /// </summary>
        public ItemChangeCategory Category { get; }
        /// <summary>
        /// 模块项的值
        /// </summary>
        public object Instance { get { return this.instance; } }
    }
}
