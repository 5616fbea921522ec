using System;
using System.Data;
using System.Reflection;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 读取器到模型: IDataReader.GetSource, the row read by DBHelper.Get made into its model
    /// </summary>
    public static class DataReaderSource
    {
        /// <summary>
        /// A new T with each column of the current row set on the property of the same name
        /// (DBNull leaves the property as it is).
        /// </summary>
        public static T GetSource<T>(this IDataReader aReader) where T : new()
        {
            T tModel = new T();
            for (int i = 0; i < aReader.FieldCount; i++)
            {
                PropertyInfo tProperty = typeof(T).GetProperty(aReader.GetName(i));
                object tValue = aReader.GetValue(i);
                if (tProperty == null || !tProperty.CanWrite || tValue == DBNull.Value)
                {
                    continue;
                }
                Type tType = Nullable.GetUnderlyingType(tProperty.PropertyType) ?? tProperty.PropertyType;
                tProperty.SetValue(tModel, tType.IsEnum ? Enum.ToObject(tType, tValue) : Convert.ChangeType(tValue, tType));
            }
            return tModel;
        }
    }
}
