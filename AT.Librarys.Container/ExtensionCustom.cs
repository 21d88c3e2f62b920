/*
 * Small extension helpers: turning escape-sequence text into the matching control characters,
 * reading an enum member's DescriptionAttribute, and wrapping any object in CObject.
 */
using AT.Librarys.Container.Toolkit.Vision;
using System;
using System.ComponentModel;
using System.Reflection;

namespace AT.Librarys.Container
{
    public static class ExtensionCustom
    {
        /// <summary>
        /// 转换换行
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToNewLine(this string value)
        {
            // Only an exact match is converted. The four-character text \r\n becomes the two
            // characters CR and LF, while strings that merely contain such text are returned
            // unchanged.
            if (value == @"\r")
            {
                return "\r";
            }
            else if (value == @"\r\n")
            {
                return "\r\n";
            }
            else if (value == @"\n")
            {
                return "\n";
            }
            else if (value == @"\0")
            {
                return "\0";
            }
            return value;
        }

        /// <summary>
        /// 解析枚举描述
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription(this Enum value)
        {
            // The value must be a single named member, because GetField looks the field up by
            // ToString(). For a combination or an undefined number no field is found and the call
            // throws.
            DescriptionAttribute DescriptionAttribute = value.GetType().GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>();
            if (DescriptionAttribute == null)
            {
                // Falls back to the member name when no description is declared.
                return value.ToString();
            }
            return DescriptionAttribute.Description;
        }

        /// <summary>
        /// object转换为CObject
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static CObject ToCObject(this Object value)
        {
            return new CObject(value);
        }

    }
}
