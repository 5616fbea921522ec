/*
 * Builds, without running them, SQLite commands for the SeniorHunter table: one deletes a single
 * narrowly matched row, and two overloads mark rows for re-sync by UUID. Each method gathers its
 * SQL text in a StringBuilder and its values in a parameter list, then ties both to the caller's
 * connection. The caller executes and disposes the returned command, so it decides on transactions
 * and the order of execution. The methods share no state.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Data.SQLite;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHunter : DBasic, ISeniorHunter
    {
        #region IMyComponent成员
        /// <summary>
        /// 删除再新建命令
        /// </summary>
        /// <param name="aConn">链接</param>
        /// <param name="aSUUID">suuid</param>
        /// <param name="aPlanUUID">试题卷uuid</param>
        /// <param name="aPlanID">试题卷id</param>
        /// <param name="aGroupUUID">试题组uuid</param>
        /// <param name="aGroupID">试题组id</param>
        /// <param name="aUUID">元素</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            var sbSQL = new StringBuilder();

            // These parameters feed only the DELETE filters. EditType is fixed at 0, Count and
            // Index at 1, and DateCreated is the current time, so only rows with exactly these
            // values, and created no later than now, can match.
            var lstPram = new List<SQLiteParameter>()
            {
                new()
                {
                    // Each parameter is named "@" plus the name of an EC enum member, and the
                    // WHERE clause below uses that same member as the column name. Renaming a
                    // member therefore changes both the column and the placeholder together.
                    ParameterName = "@" + JW_SeniorHunter.EC.aUUID.ToString(),
                    Value = aUUID
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aEditType.ToString(),
                    Value = 0L
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aPlanUUID.ToString(),
                    Value = aPlanUUID
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aPlanID.ToString(),
                    Value = aPlanID
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aGroupUUID.ToString(),
                    Value = aGroupUUID
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aGroupID.ToString(),
                    Value = aGroupID
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aCount.ToString(),
                    Value = 1
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aIndex.ToString(),
                    Value = 1 
                },
                new()
                {
                    ParameterName = "@" + JW_SeniorHunter.EC.aDateCreated.ToString(),
                    Value = MyTools.CurrentDateTime()
                }
            };

            // The "1=1" lets every real filter start with "AND", so any line can be added or
            // removed alone.
            sbSQL.Append("DELETE FROM " + JW_SeniorHunter.TableName + "  WHERE 1=1 \n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aUUID + "= @" + JW_SeniorHunter.EC.aUUID + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aEditType + "= @" + JW_SeniorHunter.EC.aEditType + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aPlanUUID + "= @" + JW_SeniorHunter.EC.aPlanUUID + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aPlanID + "= @" + JW_SeniorHunter.EC.aPlanID + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aGroupUUID + "= @" + JW_SeniorHunter.EC.aGroupUUID + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aGroupID + "= @" + JW_SeniorHunter.EC.aGroupID + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aCount + "= @" + JW_SeniorHunter.EC.aCount + "\n");
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aIndex + "= @" + JW_SeniorHunter.EC.aIndex + "\n");
            // DateCreated must not be later than the time captured when this command is
            // built.
            sbSQL.Append("AND " + JW_SeniorHunter.EC.aDateCreated + "<= @" + JW_SeniorHunter.EC.aDateCreated + "\n");
            // The subquery reads from the same table, so its UUID refers to the inner alias ss.
            // The net effect is that only rows whose UUID column matches aSUUID are kept. aSUUID
            // goes into the text as a quoted literal rather than as a parameter, so it has no
            // entry in lstPram.
            sbSQL.Append("AND UUID IN (" +
                         "SELECT" +
                         " ss.UUID" +
                         " FROM " + JW_SeniorHunter.TableName + "  AS ss" +
                         " WHERE" +
                         $" UUID = '{aSUUID}'" +

                         ");");

            // The cast throws InvalidCastException if aConn is not a SQLiteConnection.
            var com = new SQLiteCommand
            {
                Connection = (SQLiteConnection)aConn,
                CommandText = sbSQL.ToString()
            }; 
            // Every parameter is attached even if the SQL text does not use it, so the names in
            // lstPram must match the placeholders above.
            com.Parameters.AddRange(lstPram.ToArray());

            return com;
        }
         

      

        /// <summary>
        /// 重置默认属性命令
        /// </summary>
        /// <param name="aConn">链接</param>
        /// <param name="aIndexs">索引列表</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            var sbSQL = new StringBuilder();
            var lstPram = new List<SQLiteParameter>();

            // Each list value is bound to its own parameter; an empty list yields an empty IN list.
            var lstNames = new List<string>();
            // For the list [5, 9], the loop produces the names "@aIndex0" and "@aIndex1", each
            // holding one value, in list order.
            for (var i = 0; i < aIndexs.Count; i++)
            {
                // The index suffix keeps the names distinct; a duplicate value in the list only
                // repeats an IN entry and matches the same row.
                var name = "@" + JW_SeniorHunter.EC.aIndex + i;
                lstNames.Add(name);
                lstPram.Add(new SQLiteParameter
                {
                    ParameterName = name,
                    Value = aIndexs[i]
                });
            }

            // Every matched row gets IsSync set to 0 and IsUpload set to 2. The values go into the
            // SQL text as literals, while the UUIDs arrive only through the numbered parameters.
            sbSQL.Append("Update " + JW_SeniorHunter.TableName + "" +
                         " SET IsSync  =" + 0 + ", " +
                         " IsUpload  =" + 2 + " " +
                         " WHERE" +
                         " 1=1" +

                         //索引范围
                         " AND UUID in (" + string.Join(",", lstNames) + ")"
            );

            var com = new SQLiteCommand();

            com.Connection = (SQLiteConnection)aConn;
            com.CommandText = sbSQL.ToString();
            com.Parameters.AddRange(lstPram.ToArray());

            return com;
        }
         

        /// <summary>
        /// 重置默认属性命令
        /// </summary>
        /// <param name="aConn">链接</param>
        /// <param name="aIndex">索引</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            var sbSQL = new StringBuilder();
            var lstPram = new List<SQLiteParameter>();

            // This is the single-value form of the list overload. It uses the unsuffixed
            // placeholder "@aIndex", so it always matches at most the rows with that one UUID.
            sbSQL.Append("Update " + JW_SeniorHunter.TableName + "" +
                         " SET IsSync  =" + 0 + ", " +
                         " IsUpload  =" + 2 + " " +
                         " WHERE" +
                         " 1=1" +
                       
                         //索引范围
                         " AND UUID in (@" + JW_SeniorHunter.EC.aIndex + ")"
            );

            // The parameter name must equal the placeholder built above, without a numeric suffix,
            // or the statement would run with an unbound parameter.
            lstPram.Add(new SQLiteParameter
            {
                ParameterName = "@" + JW_SeniorHunter.EC.aIndex,
                Value = aIndex
            });

            var com = new SQLiteCommand();

            // The cast has the same rule as in the other builders: the connection must be a
            // SQLiteConnection, and nothing is opened or executed here.
            com.Connection = (SQLiteConnection)aConn;
            com.CommandText = sbSQL.ToString();
            com.Parameters.AddRange(lstPram.ToArray());

            return com;
        }
        #endregion
    }
}
