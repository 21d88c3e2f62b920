using AT.Librarys.Container.Utility;
using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 语言服务接口
    /// </summary>
    public interface ILanguageService:IServiceBase, IModuleBase
    {
        /// <summary>
        /// 当前语言名称
        /// </summary>
        string CurrentLanguageName { get; }
        /// <summary>
        /// 获取语言名称列表
        /// </summary>
        /// <returns></returns>
        List<String> GetLanguageNames();
        /// <summary>
        /// 加载语言,不传参表示加载默认语言
        /// </summary>
        /// <returns></returns>
        ConcurrentList<CKeyValue> LoadLanguage(string languageName= "");
        /// <summary>
        /// 翻译可用项
        /// </summary>
        /// <param name="name">module名称</param>
        /// <param name="control">对象</param>
        void Translation(string name, object control);
        /// <summary>
        /// 翻译内容项
        /// </summary>
        /// <param name="content">翻译内容</param>
        /// <returns></returns>
        string Translation(string content);
        /// <summary>
        /// 语言改变
        /// </summary>
        event EventHandler<LanguageChangeArgs> LanguageChange;
    }
}
