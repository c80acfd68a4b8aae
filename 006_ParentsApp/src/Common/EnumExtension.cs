/*
 * Reads the display name attached to an enum member through EnumNameAttribute, finding the
 * member's field by the value's name through reflection.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace ParentsApp.Common
{
    /// <summary>
    /// Enumの拡張メソッドを定義
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// 例）EnumType.Working の値を表示値に変換して返します。
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="enumValue">Valueの列挙型</param>
        /// <returns>列挙型のValue</returns>
        public static string GetEnumDisplayName<T>(this T enumValue)
        {
            var memInfo = typeof(T).GetField(enumValue.ToString());
            var attributeType = typeof(EnumNameAttribute);
            var customAttribute = Attribute.GetCustomAttribute(memInfo, attributeType) as EnumNameAttribute;
            // Returns null when the member has no EnumNameAttribute; a value with no field of that
            // name leaves memInfo null, which GetCustomAttribute rejects.
            return customAttribute?.Name;
        }
    }
}
