using System;
using System.ComponentModel;
using System.Reflection;

namespace Pro.Common
{
    /// <summary>
    /// 枚举说明：an enum value's [Description] text, else its name.
    /// </summary>
    public static class EnumDescriptionExtensions
    {
        public static string ToDescription(this Enum aValue)
        {
            FieldInfo _Field = aValue.GetType().GetField(aValue.ToString());
            if (_Field == null) { return aValue.ToString(); }
            var _Desc = _Field.GetCustomAttribute<DescriptionAttribute>();
            return _Desc != null ? _Desc.Description : aValue.ToString();
        }
    }
}
