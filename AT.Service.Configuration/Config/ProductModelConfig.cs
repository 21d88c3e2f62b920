/*
 * Holds product model settings: the selected type name, a standard type string, and a list of type
 * names.
 */
using AT.Librarys.Container.Service;
using System.Collections.Generic;

namespace AT.Service.Configuration.Config
{
    public class ProductModelConfig : ConfigBase
    {
        /// <summary>
        /// 产品型号的类型名称
        /// </summary>
        public string CurrentProductType { get; set; } = "默认产品型号";

        public string StandardType { get; set; } = string.Empty;
        public ProductModelConfig()
        {

            ProductTypes = new List<string>();
            // Seeds the list with the same name as the initial CurrentProductType, so the default
            // selection starts out listed.
            ProductTypes.Add("默认产品型号");
        }
        public List<string> ProductTypes { get; set; }
    }
}
