using System.Collections.Generic;
using System.Xml.Serialization;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Vision;

namespace AT.Librarys.Container.Toolkit.Data
{
    /// <summary>
    /// CSV接口
    /// </summary>
    public interface ICSV : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// CSV文档路径
        /// </summary>
        string FolderPath { get; set; }

        /// <summary>
        /// 读取文档，如果文档不存在，则自动新建文档
        /// </summary>
        T Read<T>() where T : new();

        /// <summary>
        /// 读取文档
        /// </summary>
        T Read<T>(string fileName) where T : new();

        /// <summary>
        /// 读取文档
        /// </summary>
        IEnumerable<T> Reads<T>() where T : new();

        /// <summary>
        /// 读取文档
        /// </summary>
        IEnumerable<T> Reads<T>(string fileName) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        bool Write<T>(T data) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        void WriteAsync<T>(string fileName, T data) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        bool Write<T>(string fileName, T data) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        bool Writes<T>(List<T> data) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        bool Writes<T>(string fileName, List<T> data) where T : new();

        /// <summary>
        /// 保存文档
        /// </summary>
        void WritesAsync<T>(string fileName, List<T> data) where T : new();

        /// <summary>
        /// 删除过时数据
        /// </summary>
        void DeleteOverFile();
    }
}
