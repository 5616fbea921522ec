using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBanner: the table's columns as BSeniorBanner.BatchTasks's workers name them (BSeniorBanner.Db.X), which no piece
    /// declares: the key as its name (the where and parameter calls take a name), Tag and LastUpdateTime as columns
    /// (the workers read their ColumnName), and every column of the table (CSeniorBanner's names).
    /// </summary>
    public partial class BSeniorBanner
    {
        public static class Db
        {
            public const string UUID = CSeniorBanner.UUID;

            public static SqlColumn Tag { get { return new SqlColumn { ColumnName = CSeniorBanner.Tag, TableName = JW_SeniorBanner.TableName }; } }

            public static SqlColumn LastUpdateTime { get { return new SqlColumn { ColumnName = CSeniorBanner.LastUpdateTime, TableName = JW_SeniorBanner.TableName }; } }

            public static List<SqlColumn> Columns
            {
                get
                {
                    return typeof(CSeniorBanner).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral)
                        .Select(f => new SqlColumn { ColumnName = (string)f.GetValue(null), TableName = JW_SeniorBanner.TableName }).ToList();
                }
            }
        }
    }
}
