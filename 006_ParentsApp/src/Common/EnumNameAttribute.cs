using System;

namespace ParentsApp.Common
{
    /// <summary>
    /// 列挙型の値に表示名を付ける。EnumExtension.GetEnumDisplayName で読み出す。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumNameAttribute : Attribute
    {
        public EnumNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
