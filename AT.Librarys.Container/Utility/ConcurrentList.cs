/*
 * A list wrapper where every member takes one shared lock around the inner List, so each call runs
 * alone against other callers. Enumeration copies the items into an array under that lock and
 * walks the copy. Callers may therefore add or remove items while iterating, and items added after
 * the copy are not seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AT.Librarys.Container.Utility
{
    /// <summary>
    /// 线程安全列表(枚举时使用快照)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ConcurrentList<T> : IEnumerable<T>
    {
        /// <summary>
        /// Touched only inside lock(lockObj) and never returned itself, so outside code cannot
        /// change it without the lock.
        /// </summary>
        private readonly List<T> items = new List<T>();
        private readonly object lockObj = new object();

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { lock (lockObj) { return items.Count; } }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public void Add(T item)
        {
            lock (lockObj) { items.Add(item); }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Remove(T item)
        {
            lock (lockObj) { return items.Remove(item); }
        }

        /// <summary>
        /// 删除所有满足条件的项
        /// </summary>
        public int RemoveAll(Predicate<T> match)
        {
            lock (lockObj) { return items.RemoveAll(match); }
        }

        /// <summary>
        /// 查找第一个满足条件的项
        /// </summary>
        public T Find(Predicate<T> match)
        {
            lock (lockObj) { return items.Find(match); }
        }

        /// <summary>
        /// 查找所有满足条件的项
        /// </summary>
        public List<T> FindAll(Predicate<T> match)
        {
            lock (lockObj) { return items.FindAll(match); }
        }

        /// <summary>
        /// 转为数组
        /// </summary>
        public T[] ToArray()
        {
            lock (lockObj) { return items.ToArray(); }
        }

        /// <inheritdoc/>
        public IEnumerator<T> GetEnumerator()
        {
            // Walks the array that ToArray copied; an empty list gives an empty enumeration.
            return ((IEnumerable<T>)ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
