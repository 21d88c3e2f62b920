/*
 * Base class for script modules, whose defaults let a thread start, run and stop a script.
 * Constructor returns false, Execute returns null, Dispose returns true, and Stop hands this
 * script's Name to ProjectService. MonitorVariables reads every field of the instance by
 * reflection, stores the result in a static list shared by all instances, and raises a static
 * event. CompareProperties compares the public instance properties of two objects: it compares
 * value types and strings directly, compares dictionaries, lists and arrays element by element,
 * and recurses into other reference types. Exceptions are reported through NotifyG.Error instead
 * of being thrown.
 */
using static AT.Librarys.Container.DS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 自定义脚本基类,本项目中所有自定义脚本模块都必须继承这个基类
    /// </summary>
    public class ScriptBase
    {
        /// <summary>
        /// 脚本强制的入口函数,线程初始化的时候会首先执行这个函数
        /// 如果返回 false 则立即退出当前线程,如果是 true 则继续执行
        /// 本项目中所有自定义脚本模块都必须继承这个基类
        /// </summary>

        public virtual bool Constructor()
        {
            // The summary says a false result makes the thread exit at once, so a script runs only
            // if a subclass overrides this.
            return false;
        }


        /// <summary>
        /// Execute 和 Stop 相互逻辑依赖 的两个函数,决定本脚本线程的运行和停止以及资源的导出和释放
        /// 这三个导出函数 Constructor(强制线程入口),Execute(逻辑执行函数),Stop(强制资源释放函数),
        /// 本项目中所有自定义脚本模块都必须继承这个基类 
        /// </summary>

        public virtual bool? Execute()
        {
            // The default gives neither true nor false; subclasses override it to return their own
            // result.
            return null;
        }


        /// <summary>
        /// 用于检测参数是否更改的函数,可以被继承覆盖
        /// </summary>
        public virtual void MonitorVariables()
        {
            try
            {
                //获取对应的信息
                var items = GetVariableValue(this);
                // variableValueItems is static, so every instance overwrites the same list and the
                // last caller's snapshot is the one kept.
                variableValueItems = items;
                //发送反馈消息(本脚本的值,不是其他线程中的脚本刚写入的)
                VariablesChangeEvent?.Invoke(this, new MonitorVariablesEventArgs(this.Name, items));

            }
            catch (Exception e)
            {
                // Errors are reported and swallowed, so a repeated monitoring call keeps running
                // after one failure.
                NotifyG.Error(e.ToString());
            }
        }

        /// <summary>
        ///  本函数主要是以属性为单位检测两个类 变量  是否相同(是否包含相同的值),该方法主要 逐个检测其变量的 变化 
        ///  请注意,这是浅层的检测方式, 比如一个类的某个列表中包含一组 类变量 ,那么 该种检测方式  并不支持 这种针对元素的检测方式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>

        public static bool CompareProperties<T>(T obj1, T obj2)
        {
            try
            {
                // 首先检查对象是否相同，支持object类型
                if (obj1 == null && obj2 == null)
                    return true;
                // Exactly one null argument means the objects differ.
                if (obj1 == null || obj2 == null)
                    return false;

                // 检查类型是否相同
                Type type1 = obj1.GetType();
                Type type2 = obj2.GetType();
                // Runtime types are compared, not T, so a derived object and a base object differ
                // even when T is object.
                if (type1 != type2)
                    return false;

                // 获取所有公共属性
                PropertyInfo[] properties1 = type1.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
                // Both arrays come from the same type, so index i refers to the same property in
                // each.
                PropertyInfo[] properties2 = type2.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

                // 检查属性数量是否相同
                if (properties1.Length != properties2.Length)
                    return false;

                // 逐个比较属性值
                for (int i = 0; i < properties1.Length; i++)
                {
                    // Value types and strings go through static object.Equals, which boxes and
                    // uses the overridden Equals; for example, two properties holding 5 are equal.
                    if (IsCanCompare(properties1[i].PropertyType))
                    {
                        if (!Equals(properties1[i].GetValue(obj1), properties2[i].GetValue(obj2)))
                        {
                            return false;
                        }
                        continue;
                    }


                    //列表，队列，数组比较,遍历列表检查是否包含相同的数值
                    dynamic list = properties1[i].GetValue(obj1);
                    dynamic list2 = properties2[i].GetValue(obj2);
                    if (list == null || list2 == null)
                    {
                        // The object casts make this a reference test, which is true only when
                        // exactly one side is null; two nulls pass.
                        if ((object)list != (object)list2)
                            return false;
                        continue;
                    }

                    // **检查浅层复杂类型的内部是否有差异**
                    if (properties1[i].PropertyType.Name == "ConcurrentDictionary`2")
                    {
                        // Only the type's Name is checked, so any type named
                        // ConcurrentDictionary`2 takes this path. Counts are compared first, then
                        // each key is looked up in the other object. Values are compared with
                        // dynamic !=, which for reference types is reference equality unless the
                        // type overloads the operator.
                        if (list.Count != list2.Count)
                        {
                            return false; // 数量不同
                        }
                        foreach (var key in list.Keys)
                            if (!list2.ContainsKey(key) || list[key] != list2[key])
                            {
                                return false;
                            }
                    }
                    else if (properties1[i].PropertyType.Name == "List`1")
                    {

                        if (list.Count != list2.Count)
                        {
                            return false; //List队列数量不同
                        }

                        // Elements are compared by position with dynamic !=; for example, [1,2]
                        // against [1,3] returns false when z is 1.
                        for (int z = 0; z < list.Count; z++)
                        {
                            if (list[z] != list2[z])
                            {
                                return false;
                            }
                        }
                    }
                    else if (properties1[i].PropertyType.BaseType?.Name == "Array")
                    {
                        // Arrays are recognised by the base type name Array and compared element
                        // by element, like lists.
                        if (list.Length != list2.Length)
                        {
                            return false; //Array队列数量不同
                        }
                        for (int a = 0; a < list.Length; a++)
                        {
                            if (list[a] != list2[a])
                            {
                                return false;
                            }
                        }
                    }
                    else if (!CompareProperties(list, list2))
                    {
                        // Any other non-null reference type is compared property by property
                        // through a recursive call.
                        return false;
                    }

                }
            }
            catch (Exception e)
            {
                NotifyG.Error(e.ToString());
                // Any exception during the comparison counts as a difference.
                return false;
            }
            return true;
        }

        private static bool IsCanCompare(Type t)
        {
            if (t.IsValueType)
            {
                return true;
            }

            // string is the only reference type treated as directly comparable.
            if (t.FullName == typeof(string).FullName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 请务必修改自己的唯一名称
        /// </summary>
        public string Name { set; get; } = "请设置脚本基类名称";


        public virtual bool? Stop()
        {

            // This returns null when ProjectService is null; otherwise the script is stopped by
            // Name, which is why each script needs its own unique Name.
            return ProjectService?.Stop(this.Name);

        }

        public virtual bool Dispose()
        {
            // The base class has nothing to release.
            return true;
        }


        /// <summary>
        /// 增加本模块的普通通知消息并显示
        /// </summary>
        /// <param name="message"></param>
        public void NotifyGAdd(string message)
        {
            NotifyG.Add(Name, message);
        }
        /// <summary>
        /// 增加本模块的异常通知并显示
        /// </summary>
        /// <param name="message"></param>
        public void NotifyGError(string message)
        {
            // The message is prefixed with the script name and a colon; NotifyGAlarm uses a space
            // instead.
            NotifyG.Error(Name + ":" + message);
        }
        /// <summary>
        /// 增加本模块的报警通知并显示
        /// </summary>
        /// <param name="message"></param>
        public void NotifyGAlarm(string message)
        {
            NotifyG.Alarm(Name + " " + message);
        }

        #region 实现检测变量定义的事件,方便UI及其他类型调用
        /// <summary>
        /// 向客户端发送参数是否改变的消息
        /// </summary>
        public static event EventHandler<MonitorVariablesEventArgs> VariablesChangeEvent;

        /// <summary>
        /// 最近一次检测得到的变量值列表
        /// </summary>
        public static List<VariableValue> variableValueItems = new List<VariableValue>();

        /// <summary>
        /// 获取实例所有字段的当前值
        /// </summary>
        /// <returns></returns>
        private List<VariableValue> GetVariableValue(object instance)
        {
            var ret = new List<VariableValue>();
            try
            {

                // A null instance yields an empty list.
                if (instance == null) return ret;

                // GetRuntimeFields also returns non-public and static fields declared on the
                // runtime type, not only public ones.
                var fields = instance.GetType().GetRuntimeFields();
                foreach (var item in fields)
                {
                    dynamic value = item.GetValue(instance);
                    ret.Add(new VariableValue(item.Name, value));
                }

            }
            catch (Exception ex)
            {
                // On an exception, the fields read so far are still returned.
                NotifyG.Error("配置修改检测记录异常:" + ex.ToString());
            }
            return ret;
        }

        #endregion
    }
}
