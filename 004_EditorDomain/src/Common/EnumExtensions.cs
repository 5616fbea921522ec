/*
 * Extension helpers for enums: a bit-flag containment test, enumeration of the values of an enum's
 * type, and lookups of two custom attributes placed on enum fields. Display text from
 * AttachBinderDataAttribute is cached in dicBinderData by type and value name, so reflection runs
 * once per value, while the search-column attribute is read through reflection on every call.
 */
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Editor.Domain.Common
{
    public static class EnumExtensions
    {
        /// <summary>
        /// 枚举值作为 流 翻译汉字 使用这个作为缓存容器
        /// （不要用枚举反射）这个影响非常大（比较耗时健）
        /// </summary>
        public static ConcurrentDictionary<string, string> dicBinderData
            = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// 枚举描述 汉字 反过来查询 枚举值
        /// </summary>
        public static ConcurrentDictionary<string, string> dicBBinderDataValue
            = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// 枚举值  流判断
        /// </summary>
        public static bool Contains(this Enum parent, Enum ele)
        {
            // True when every bit of ele is also set in parent: with parent 5 (binary 101), ele 4
            // gives 5|4 = 5, true, and ele 2 gives 7, false; ele 0 is always contained. Unboxing
            // to int throws InvalidCastException for enums whose underlying type is not int.
            return (((int)(object)parent) | ((int)(object)ele))
                == ((int)(object)parent);
        }
        /// <summary>
        /// 枚举值遍历
        /// </summary>
        public static IEnumerable<object> GetValues(this Enum data)
        {
            // Yields each value defined on the runtime type of data, boxed as object; data only
            // selects the type.
            foreach (Enum en in Enum.GetValues(data.GetType()))
            {
                yield return en;
            }
        }
        /// <summary>
        /// 附属在枚举值上面的显示文字（AttachBinderData），按 类型.值 缓存在 dicBinderData 中；
        /// 没有标注的值返回其名称
        /// </summary>
        public static string GetAttachBinderData(this Enum data)
        {
            if (data == null) { return string.Empty; }
            string key = data.GetType().FullName + "." + data.ToString();
            return dicBinderData.GetOrAdd(key, k =>
            {
                // A combined flags value or an undefined number has no matching field, so fi is
                // null and the ToString text is cached and returned.
                FieldInfo fi = data.GetType().GetField(data.ToString());
                AttachBinderDataAttribute attr = fi == null ? null : fi.GetCustomAttributes(typeof(AttachBinderDataAttribute),
                    false).OfType<AttachBinderDataAttribute>().FirstOrDefault();
                return attr == null ? data.ToString() : attr.Data;
            });
        }
        /// <summary>
        /// 附属在枚举值上面的搜索对应列属性
        /// </summary>
        public static AttachSearchColumnDataAttributes
            AttachSearchColumnData(this Enum data)
        {
            FieldInfo fi = data.GetType().GetField(data.ToString());
            if (null == fi) { return null; }

            return fi.GetCustomAttributes(typeof(AttachSearchColumnDataAttributes),
               false).OfType<AttachSearchColumnDataAttributes>().FirstOrDefault();
        }
    }
}
