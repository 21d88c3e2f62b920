using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Data.DataSaveClass;
using AT.Librarys.Container.Toolkit.Vision;
using LiteDB;

namespace AT.Librarys.Container.Toolkit.Data
{
    /// <summary>
    /// 生产数据库接口
    /// </summary>
    public interface IDataSave : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// 查询所有的表名
        /// </summary>
        List<string> QueryTableName();

        /// <summary>
        /// 根据类型查询对应的表名
        /// </summary>
        List<string> QueryTableName<T>();

        /// <summary>
        /// 连接数据库
        /// </summary>
        bool Connect();

        /// <summary>
        /// 创建指定表的索引
        /// </summary>
        bool CreateIndex<T>(Expression<Func<T, object>> predicate);

        #region 保存
        /// <summary>
        /// 保存一条数据
        /// </summary>
        bool Save<T>(T data) where T : DataSaveBase, new();

        /// <summary>
        /// 保存多条数据
        /// </summary>
        int Save<T>(IEnumerable<T> data) where T : DataSaveBase, new();

        /// <summary>
        /// 保存一条数据
        /// </summary>
        void SaveAsync<T>(T data) where T : DataSaveBase, new();

        /// <summary>
        /// 保存多条数据
        /// </summary>
        void SaveAsync<T>(IEnumerable<T> data) where T : DataSaveBase, new();

        #endregion

        #region 修改
        /// <summary>
        /// 修改一条数据
        /// </summary>
        bool Update<T>(T data) where T : DataSaveBase, new();

        /// <summary>
        /// 修改符合条件的数据
        /// </summary>
        bool Update<T>(T data, Expression<Func<T, bool>> predicate) where T : DataSaveBase, new();

        /// <summary>
        /// 修改一条数据
        /// </summary>
        void UpdateAsync<T>(T data) where T : DataSaveBase, new();

        /// <summary>
        /// 修改符合条件的数据
        /// </summary>
        void UpdateAsync<T>(T data, Expression<Func<T, bool>> predicate) where T : DataSaveBase, new();

        #endregion

        #region 查询

        /// <summary>
        /// 查询符合条件的数据
        /// </summary>
        List<T> Query<T>(Expression<Func<T, bool>> predicate) where T : DataSaveBase, new();

        /// <summary>
        /// 查询所有数据
        /// </summary>
        List<T> Query<T>() where T : DataSaveBase, new();

        /// <summary>
        /// 根据条码查询
        /// </summary>
        List<T> Query<T>(string sn) where T : DataSaveBase, new();

        /// <summary>
        /// 根据时间查询
        /// </summary>
        List<T> Query<T>(string startDateTime, string endDateTime) where T : DataSaveBase, new();

        /// <summary>
        /// 根据表名和时间查询
        /// </summary>
        List<T> Query<T>(string tableName, string startDateTime, string endDateTime) where T : DataSaveBase, new();
        #endregion

        #region 删除
        /// <summary>
        /// 清空对象指向的表
        /// </summary>
        bool DeleteAll();

        /// <summary>
        /// 删除符合条件的对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="predicate">筛选条件</param>
        /// <returns>返回删除的行数</returns>
        long Delete<T>(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// 清空指定表的数据
        /// </summary>
        /// <returns>null表示删除表不存在</returns>
        bool? Delete(string tableName);

        /// <summary>
        /// 删除超过设定天数的历史数据
        /// </summary>
        bool DeleteOutdate();

        /// <summary>
        /// 删除超过设定天数的历史数据
        /// </summary>
        /// <param name="indate">设定天数</param>
        bool DeleteOutdate(int indate);
        #endregion
    }
}
