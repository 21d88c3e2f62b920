/*
 * Record types for saving test results. DataSaveBase is the header, with a pass flag, two
 * identifiers generated per instance, SN, message and a timestamp. DataSaveKeyValue adds a station
 * name and a list of DataSaveItemKeyValue entries, one per item with its value, message, result
 * and sort number. The attributes decide how each type maps to a MongoDB document. Every string
 * starts empty and the list starts empty, so a new record has no null text or list.
 */
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Toolkit.Data
{
    public class DataSaveBase
    {
        public bool IsSucceed { get; set; }
        /// <summary>
        /// Each new instance gets its own Guid, generated separately from the ObjectId in Id.
        /// </summary>
        public Guid ID { get; set; } = Guid.NewGuid();
        /// <summary>
        /// BsonId makes Id the MongoDB document key. LiteDB.BsonIgnore leaves it out of LiteDB
        /// documents.
        /// </summary>
        [BsonId]
        [LiteDB.BsonIgnore]
        public MongoDB.Bson.ObjectId Id { get; set; } = MongoDB.Bson.ObjectId.GenerateNewId();
        /// <summary>
        /// 二维码
        /// </summary>
        public string SN { get; set; } = "";
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; set; } = "";
        /// <summary>
        /// 开始时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime DateTime { get; set; } = DateTime.Now;
    }
    /// <summary>
    /// BsonIgnoreExtraElements lets a stored document that has fields this class lacks still
    /// deserialize, instead of throwing.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class DataSaveKeyValue : DataSaveBase
    {
        /// <summary>
        /// 站位
        /// </summary>
        public string StationName { get; set; } = "";
        /// <summary>
        /// 出站值
        /// </summary>
        public List<DataSaveItemKeyValue> Items { get; set; } = new List<DataSaveItemKeyValue>();
    }
    [BsonIgnoreExtraElements]
    public class DataSaveItemKeyValue
    {
        /// <summary>
        /// 站位
        /// </summary>
        public string StationName { get; set; } = "";
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ItemName { get; set; } = "";

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; } = "";
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; set; } = "";
        public DataSaveItemKeyValue()
        { }
        /// <summary>
        /// Sets only the name and the value. StationName and Message stay empty, IsOK stays false
        /// and SortID stays 0 until they are assigned.
        /// </summary>
        public DataSaveItemKeyValue(string itemName, string value)
        {
            ItemName = itemName;
            Value = value;
        }
        /// <summary>
        /// 检测结果
        /// </summary>
        public bool IsOK { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortID { get; set; }
    }
}
