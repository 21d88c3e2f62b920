using System;

namespace AT.Librarys.Container
{
    /// <summary>
    /// 类型或属性的别名特性
    /// </summary>
    public class TypeAliasAttribute : Attribute
    {
        /// <summary>
        /// 属性的别名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 当前类或属性的别名
        /// </summary>
        /// <param name="name">别名</param>
        public TypeAliasAttribute(string name)
        {
            // Without AttributeUsage the attribute takes the defaults: any target, once per
            // target, and inherited by derived classes.
            this.Name = name;
        }
    }
}
