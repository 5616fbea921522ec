using System;
using System.Reflection;

namespace Privonex.BaiduBosSdk.Base
{
    /// <summary>
    /// Reads the attribute that stands on an enum member.
    /// </summary>
    public static class MyAttribute
    {
        public static TAttribute GetAttribute<TEnum, TAttribute>(TEnum value) where TAttribute : Attribute
        {
            FieldInfo field = typeof(TEnum).GetField(value.ToString());
            return field == null ? null : field.GetCustomAttribute<TAttribute>();
        }
    }
}
