using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace Tests
{
    /// <summary>
    /// A model's row written straight into its table: every column the model hands to SQL (its
    /// parameterless SqlGet methods, as the schema is made from them), enums as numbers and a null as
    /// aNullValue.
    /// </summary>
    internal static class ModelRows
    {
        public static int Insert(DbConnection aConn, string aTable, object aModel, object aNullValue = null)
        {
            var getters = aModel.GetType().GetMethods().Where(m => m.Name.StartsWith("SqlGet") && m.GetParameters().Length == 0).ToList();
            using (DbCommand insert = aConn.CreateCommand())
            {
                insert.CommandText = "INSERT INTO " + aTable + " (" + string.Join(",", getters.Select(m => m.Name.Substring(6)))
                    + ") VALUES (" + string.Join(",", getters.Select(m => "@" + m.Name.Substring(6))) + ")";
                foreach (var getter in getters)
                {
                    object value = getter.Invoke(aModel, null) ?? aNullValue;
                    insert.Parameters.Add(new SQLiteParameter(getter.Name.Substring(6), value is Enum ? Convert.ToInt32(value) : value));
                }
                return insert.ExecuteNonQuery();
            }
        }
    }
}
