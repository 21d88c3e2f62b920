/*
 * Maps ModuleCategory values to the Chinese labels 空, 服务, 工具 and 工位 and back again. The reverse
 * mapping also accepts the English member names, so either form converts to the same category.
 */
namespace AT.Librarys.Container
{
    public static class Extension
    {
        /// <summary>
        /// 将模块类型转换为中文
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToChinese(this ModuleCategory value)
        {
            switch (value)
            {
                case ModuleCategory.NULL:
                    return "空";
                case ModuleCategory.Service:
                    return "服务";
                case ModuleCategory.Toolkit:
                    return "工具";
                case ModuleCategory.Station:
                    return "工位";
                default:
                    // Any value outside the four named members yields null.
                    return null;
            }
        }

        /// <summary>
        /// 中文转换为模块类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ModuleCategory ToModuleCategory(this string value)
        {
            // Matching is exact and case-sensitive. Any other text, including null, falls to
            // ModuleCategory.NULL, so an unrecognised label cannot be told apart from 空.
            switch (value)
            {
                case "空":
                    return ModuleCategory.NULL;
                case "服务":
                    return ModuleCategory.Service;
                case "工具":
                    return ModuleCategory.Toolkit;
                case "工位":
                    return ModuleCategory.Station;
                case "NULL":
                    return ModuleCategory.NULL;
                case "Service":
                    return ModuleCategory.Service;
                case "Toolkit":
                    return ModuleCategory.Toolkit;
                case "Station":
                    return ModuleCategory.Station;
                default:
                    return ModuleCategory.NULL;
            }
        }
    }
}
