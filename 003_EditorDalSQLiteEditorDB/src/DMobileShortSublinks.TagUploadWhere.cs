using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Builds SQLite commands and query conditions for the mobile short sub-link table. The command
    /// builders only prepare a command on the given connection. They never open it, execute, or
    /// attach a transaction, so the caller runs and disposes the command.
    /// </summary>
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks
    {
        #region Property
        //  离线[极简]
        private readonly string mobileShortSublinksTable = JW_MobileShortSublinks.TableName;
        #endregion

        // The default-tag and upload commands below write another product's task-scheduler columns (CN.CustomBackup2,
        // CN.ExecuteTimeNum, CN.BelongToUser, ...), which JW_MobileShortSublinks does not have: they stay out of the build.
        // The default-tag commands of this table are in DMobileShortSublinks.Commands.cs.
#if MOBILESHORTSUBLINKS_TASK_COLUMNS
        #region 离线[默认][极简] --GetDefaultTagCommand--
        /// <summary>
        ///  离线[极简] -  标签数据
        /// </summary>
        /// <param name="aConn">连接方式</param>
        /// <param name="aIndexs">标签序号集合</param>
        /// <returns>Command实例</returns>
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            // Resets the listed records back to their default tag values, matching rows on Index.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            // CustomBackup2 and Status are written into the SQL text as literals, not bound as
            // parameters. Status becomes 2 here, while both upload commands set it to 0.
            sb.Append("UPDATE " + JW_MobileShortSublinks.TableName + $" SET {CN.CustomBackup2} = " + 0.ToString() + ",");
            sb.Append($"{CN.Status} = " + 2.ToString() + ",");
            sb.Append($"{CN.ExecuteTimeNum} = 0,");
            sb.Append($"{CN.ExecuteTime} = 0,");
            sb.Append($"{CN.EstimateTime} = 0,");
            sb.Append($"{CN.GBN} = 0,");
            sb.Append($"{CN.SBN} = 0,");
            sb.Append($"{CN.Content} = '',");
            sb.Append($"{CN.Remark} = '',");
            sb.Append($"{CN.UsedUserID} = 0,");
            sb.Append($"{CN.ExecuteTimeCount} = 0,");
            sb.Append($"{CN.CustomNum1} = 0,");
            sb.Append($"{CN.CustomNum2} = 0,");
            sb.Append($"{CN.CustomString1} = '',");
            sb.Append($"{CN.CustomString2} = '',");
            sb.Append($"{CN.CustomString3} = '',");
            sb.Append($"{CN.CustomString4} = '',");
            sb.Append($"{CN.CustomString5} = '',");
            sb.Append($"{CN.CustomString6} = '',");
            sb.Append($"{CN.CustomBackup1} = '',");
            sb.Append($"{CN.CustomBackup3} = 0,");
            sb.Append($"{CN.CustomBackup4} = 0,");
            sb.Append($"{CN.ReMarks} = '',");
            sb.Append($"{CN.Sort} = 0");
            sb.Append($" WHERE instr(',' || @_id || ',', ',' || {CN.Index} || ',') > 0");
            sb.Append(";");

            SQLiteParameter pIndex = new SQLiteParameter { ParameterName = "@_id", Value = string.Join(",", aIndexs) };

            parameters.Add(pIndex);

            SQLiteCommand command = new SQLiteCommand();
            // This is a cast, not a conversion, so a DbConnection from any other provider throws
            // InvalidCastException here.
            command.Connection = (SQLiteConnection)aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }
        #endregion

        #region 离线[默认][极简] --GetDefaultTagCommand--
        /// <summary>
        ///  离线[极简] -  标签数据
        /// </summary>
        /// <param name="aConn">连接方式</param>
        /// <param name="aIndex">序号</param>
        /// <returns>Command实例</returns>
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            // Same reset as the list overload, but for one Index value. Keep the two SET lists
            // identical when a column is added or removed.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_MobileShortSublinks.TableName + $" SET {CN.CustomBackup2} = " + 0.ToString() + ",");
            sb.Append($"{CN.Status} = " + 2.ToString() + ",");
            sb.Append($"{CN.ExecuteTimeNum} = 0,");
            sb.Append($"{CN.ExecuteTime} = 0,");
            sb.Append($"{CN.EstimateTime} = 0,");
            sb.Append($"{CN.GBN} = 0,");
            sb.Append($"{CN.SBN} = 0,");
            sb.Append($"{CN.Content} = '',");
            sb.Append($"{CN.Remark} = '',");
            sb.Append($"{CN.UsedUserID} = 0,");
            sb.Append($"{CN.ExecuteTimeCount} = 0,");
            sb.Append($"{CN.CustomNum1} = 0,");
            sb.Append($"{CN.CustomNum2} = 0,");
            sb.Append($"{CN.CustomString1} = '',");
            sb.Append($"{CN.CustomString2} = '',");
            sb.Append($"{CN.CustomString3} = '',");
            sb.Append($"{CN.CustomString4} = '',");
            sb.Append($"{CN.CustomString5} = '',");
            sb.Append($"{CN.CustomString6} = '',");
            sb.Append($"{CN.CustomBackup1} = '',");
            sb.Append($"{CN.CustomBackup3} = 0,");
            sb.Append($"{CN.CustomBackup4} = 0,");
            sb.Append($"{CN.ReMarks} = '',");
            sb.Append($"{CN.Sort} = 0");
            // Compared with = against a bound long, so only rows with exactly this Index are
            // touched.
            sb.Append($" WHERE {CN.Index} = @_id");
            sb.Append(";");

            SQLiteParameter pIndex = new SQLiteParameter { ParameterName = "@_id", Value = aIndex };

            parameters.Add(pIndex);

            SQLiteCommand command = new SQLiteCommand();
            command.Connection = (SQLiteConnection)aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }
        #endregion
      
        #region ========== 上传[MobileShortSublinks] ==========

        #region 上传[MobileShortSublinks] --GetUploadAddCommand--
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid,
            long aID, long aPlanID, long aGroupID)
        {
            // Clears the record's content and custom fields, zeroes its ownership columns and
            // stamps UpdateTime. It matches the row by UUID, not by Index as the default-tag reset
            // does.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_MobileShortSublinks.TableName + " SET ");
            sb.Append($"{CN.Sort} = 0,");
            sb.Append($"{CN.ExecuteTimeNum} = 0,");
            sb.Append($"{CN.ExecuteTime} = 0,");
            sb.Append($"{CN.EstimateTime} = 0,");
            sb.Append($"{CN.GBN} = 0,");
            sb.Append($"{CN.SBN} = 0,");
            sb.Append($"{CN.Content} = '',");
            sb.Append($"{CN.Remark} = '',");
            sb.Append($"{CN.UsedUserID} = 0,");
            sb.Append($"{CN.CustomNum1} = 0,");
            sb.Append($"{CN.CustomNum2} = 0,");
            sb.Append($"{CN.CustomString1} = '',");
            sb.Append($"{CN.CustomString2} = '',");
            sb.Append($"{CN.CustomString3} = '',");
            sb.Append($"{CN.CustomString4} = '',");
            sb.Append($"{CN.CustomString5} = '',");
            sb.Append($"{CN.CustomString6} = '',");
            sb.Append($"{CN.CustomBackup1} = '',");
            sb.Append($"{CN.CustomBackup2} = 0,");
            sb.Append($"{CN.CustomBackup3} = 0,");
            sb.Append($"{CN.CustomBackup4} = 0,");
            sb.Append($"{CN.ReMarks} = '',");
            // BelongToUser, BelongTo and Creator are bound as long zero, while Status and
            // ExecuteTimeCount are bound as int zero. SQLite stores all of them as integer 0.
            sb.Append($"{CN.BelongToUser} = @BelongToUser,");
            sb.Append($"{CN.BelongTo} = @BelongTo,");
            sb.Append($"{CN.Creator} = @Creator,");
            sb.Append($"{CN.Status} = @Status,");
            sb.Append($"{CN.ExecuteTimeCount} = @ExecuteTimeCount,");
            sb.Append($"{CN.UpdateTime} = @UpdateTime,");
            // Every assignment above ends with a comma, and this drops the last one so the SET
            // list stays valid before WHERE. New assignments can go anywhere in the list as long
            // as each one ends with a comma.
            sb.Remove(sb.Length - 1, 1);
            sb.Append($" WHERE {CN.UUID} = @_id");
            sb.Append(";");

            SQLiteParameter BelongToUser = new SQLiteParameter { ParameterName = "@BelongToUser", Value = 0L };
            SQLiteParameter BelongTo = new SQLiteParameter { ParameterName = "@BelongTo", Value = 0L };
            SQLiteParameter Creator = new SQLiteParameter { ParameterName = "@Creator", Value = 0L };
            SQLiteParameter Status = new SQLiteParameter { ParameterName = "@Status", Value = 0 };
            SQLiteParameter ExecuteTimeCount = new SQLiteParameter { ParameterName = "@ExecuteTimeCount", Value = 0 };
            // UpdateTime takes the value of MyTools.CurrentDateTime() when the command is built,
            // not when it is executed. A command built early and run later carries the earlier
            // time.
            SQLiteParameter UpdateTime = new SQLiteParameter { ParameterName = "@UpdateTime", Value =    MyTools.CurrentDateTime() };
            SQLiteParameter UUID = new SQLiteParameter { ParameterName = "@_id", Value = aUuid };

            parameters.Add(BelongToUser);
            parameters.Add(BelongTo);
            parameters.Add(Creator);
            parameters.Add(Status);
            parameters.Add(ExecuteTimeCount);
            parameters.Add(UpdateTime);
            parameters.Add(UUID);

            SQLiteCommand command = new SQLiteCommand();
            command.Connection = (SQLiteConnection)aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        #endregion

        #region 上传[MobileShortSublinks] --GetUploadUpdateCommand--
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            // Same clearing as the add command, but BelongToUser, BelongTo and Creator keep their
            // current values. Only Status, ExecuteTimeCount and UpdateTime are bound.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_MobileShortSublinks.TableName + " SET ");
            sb.Append($"{CN.Sort} = 0,");
            sb.Append($"{CN.ExecuteTimeNum} = 0,");
            sb.Append($"{CN.ExecuteTime} = 0,");
            sb.Append($"{CN.EstimateTime} = 0,");
            sb.Append($"{CN.GBN} = 0,");
            sb.Append($"{CN.SBN} = 0,");
            sb.Append($"{CN.Content} = '',");
            sb.Append($"{CN.Remark} = '',");
            sb.Append($"{CN.UsedUserID} = 0,");
            sb.Append($"{CN.CustomNum1} = 0,");
            sb.Append($"{CN.CustomNum2} = 0,");
            sb.Append($"{CN.CustomString1} = '',");
            sb.Append($"{CN.CustomString2} = '',");
            sb.Append($"{CN.CustomString3} = '',");
            sb.Append($"{CN.CustomString4} = '',");
            sb.Append($"{CN.CustomString5} = '',");
            sb.Append($"{CN.CustomString6} = '',");
            sb.Append($"{CN.CustomBackup1} = '',");
            sb.Append($"{CN.CustomBackup2} = 0,");
            sb.Append($"{CN.CustomBackup3} = 0,");
            sb.Append($"{CN.CustomBackup4} = 0,");
            sb.Append($"{CN.ReMarks} = '',");
            sb.Append($"{CN.Status} = @Status,");
            sb.Append($"{CN.ExecuteTimeCount} = @ExecuteTimeCount,");
            sb.Append($"{CN.UpdateTime} = @UpdateTime,");
            // Drops the trailing comma left by the last assignment so WHERE follows a valid SET
            // list.
            sb.Remove(sb.Length - 1, 1);
            sb.Append($" WHERE {CN.UUID} = @_id");
            sb.Append(";");

            SQLiteParameter Status = new SQLiteParameter { ParameterName = "@Status", Value = 0 };
            SQLiteParameter ExecuteTimeCount = new SQLiteParameter { ParameterName = "@ExecuteTimeCount", Value = 0 };
            SQLiteParameter UpdateTime = new SQLiteParameter { ParameterName = "@UpdateTime", Value =    MyTools.CurrentDateTime() };
            SQLiteParameter UUID = new SQLiteParameter { ParameterName = "@_id", Value = aUuid };

            parameters.Add(Status);
            parameters.Add(ExecuteTimeCount);
            parameters.Add(UpdateTime);
            parameters.Add(UUID);

            SQLiteCommand command = new SQLiteCommand();
            command.Connection = (SQLiteConnection)aConn;
            command.CommandText = sb.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        #endregion
        #endregion

#endif

        #region ========== 其他 ==========

        #region 其他 --GetMax--
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // The column name goes straight into the SQL text, so it must be an existing column of
            // this table; only the table name is fixed. On an empty table MAX yields NULL, and
            // MyConvert.ToLong decides what that becomes.
            string sql = String.Format("SELECT MAX({0}) FROM {1} ", aColumn, mobileShortSublinksTable);
            return (MyConvert.ToLong(ExecuteScalar(aConn, sql)));
        }
        #endregion

       

        #region 其他 --WhereEqual b--
        /// <summary>
        /// 获取等于条件 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign,
            string aColumnName, Object aValue)
        {
            // Equal condition on one column of this table; the value is handed to GetWhere as
            // given.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.Equal,
                aValue,
                false,
                "");

            return where;
        }
        #endregion

        #region 获取不等于条件 --WhereNotEqual 
        /// <summary>
        /// 获取不等于条件 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign,
            string aColumnName, Object aValue)
        {
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.UnEqual,
                aValue,
                false,
                "");

            return where;
        }
        #endregion

        #region 获取指定范围 --WhereBetweenAnd 
        /// <summary>
        /// 获取指定范围 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign,
            string aColumnName,  long aLeft, long aRight)
        {
            // The bounds travel as a two-element array with the left value first, so (5, 9)
            // becomes { 5, 9 }. Swapping the arguments swaps the bounds.
            long[] value = new long[] { aLeft, aRight };
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.BetweenAnd,
                value,
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取指定范围 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign,
            string aColumnName, string aLeft, string aRight)
        {
            // String bounds are passed as given, so they are compared by the text stored in the
            // column.
            string[] value = new string[] { aLeft, aRight };
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.BetweenAnd,
                value,
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取指定范围 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign,
            string aColumnName,  int aLeft, int aRight)
        {
            int[] value = new int[] { aLeft, aRight };
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.BetweenAnd,
                value,
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取指定范围 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign,
            string aColumnName, double aLeft, double aRight)
        {
            double[] value = new double[] { aLeft, aRight };
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.BetweenAnd,
                value,
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取指定范围 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aLeft">左边的值</param>
        /// <param name="aRight">右边的值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign,
            string aColumnName, DateTime aLeft, DateTime aRight)
        {
            string[] value = new string[] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.BetweenAnd,
                value,
                false,
                "");

            return where;
        }
        #endregion

        #region 判断列表内的条件(必须同名) --WhereContain 
        /// <summary>
        /// 判断列表内的条件(必须同名) 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<long> aValue)
        {
            // ToArray copies the list, so later changes to the caller's list do not alter this
            // condition. A null list throws NullReferenceException here.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.Contain,
                aValue.ToArray() ,
                false,
                "");

            return where;
        }

        /// <summary>
        /// 判断列表内的条件(必须同名) 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<int> aValue)
        {
            // Same copy and null rule as the long overload, for int values.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                  aColumnName,
                  aConnectionSign,
                  ESqlSearchSign.Contain,
                  aValue.ToArray(),
                  false,
                  "");

            return where;
        }

        /// <summary>
        /// 判断列表内的条件(必须同名) 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<string> aValue)
        {
            // Same copy and null rule as the long overload, for string values.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.Contain,
                aValue.ToArray(),
                false,
                "");

            return where;
        }
        #endregion

        #region 判断列表内的条件(必须同名) --GetWhereNotContain 
        /// <summary>
        /// 获取不包含 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<int> aValue)
        {
            // Same copy and null rule as the contain overloads, but with NotContain.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotContain,
                aValue.ToArray(),
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取不包含 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<long> aValue)
        {
            // Same copy and null rule as the int overload, for long values.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotContain,
                aValue.ToArray(),
                false,
                "");

            return where;
        }

        /// <summary>
        /// 获取不包含 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aValue">列表</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign,
            string aColumnName, List<string> aValue)
        {
            // Same copy and null rule as the int overload, for string values.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotContain,
                aValue.ToArray(),
                false,
                "");

            return where;
        }
        #endregion

        #region 判断是否不存在 --GetWhereNotContain 
        /// <summary>
        /// 判断是否不存在 
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段</param>
        /// <param name="aTag">列表标签  ''_ID_'' </param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign,
           string aColumnName, String aTag)
        {
            // No value is passed; the tag string alone carries the NotContain condition for this
            // column.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotContain,
                null,
                false,
                aTag);

            return where;
        }
        #endregion

        #region 自定义 --WhereCustom 
        /// <summary>
        /// 自定义
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aTag">标签 例如： ''_ID_'' </param>
        /// <returns></returns>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // The column name is empty and the value is null, so the whole condition comes from
            // aTag.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                "", 
                aConnectionSign,
                ESqlSearchSign.Custom,
                null,
                false,
                aTag);

            return where;
        }
        #endregion

        #region 判断字符串内的条件(必须同名) --GetWhereLike
        /// <summary>
        /// 判断字符串内的条件
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">字段值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign,
            string aColumnName, String aValue)
        {
            // Trims the value and wraps it in % so it matches anywhere in the column, e.g. " abc "
            // becomes "%abc%". A blank value gives "%%", which matches every non-null value. Any %
            // or _ inside aValue still acts as a wildcard. A null value throws
            // NullReferenceException at Trim.
            String lValue ="%" + aValue.Trim() + "%";

            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName, 
                aConnectionSign,
                ESqlSearchSign.Like,
                lValue,
                false,
                "");

            return where;
        }

        #endregion

        #region 判断字符串内的条件(必须同名) --WhereNotExists
        /// <summary>
        /// 判断字符串内的条件
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aTag">标签列表 例如： ''_ID_'' </param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign,
            string aColumnName, String aTag)
        {
            // As with the tag-based NotContain, the value is null and only aTag carries the
            // condition.
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotExists,
                null,
                false,
                aTag);

            return where;
        }

        #endregion

        #region 判断字符串内的条件(必须同名) --WhereNotLike
        /// <summary>
        /// 判断字符串内的条件
        /// </summary>
        /// <param name="aConnectionSign">连接符号 And Or</param>
        /// <param name="aColumnName">字段名称</param>
        /// <param name="aValue">字段值</param>
        /// <returns>Where</returns>
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign,
            string aColumnName, String aValue)
        {
            // Same wrapping as GetWhereLike: "abc" becomes "%abc%", and a blank value becomes
            // "%%". A null value throws NullReferenceException at Trim.
            String lValue = "%" + aValue.Trim() + "%";
            
            SqlWhere where = GetWhere(mobileShortSublinksTable,
                aColumnName,
                aConnectionSign,
                ESqlSearchSign.NotLike,
                lValue,
                false,
                "");

            return where;
        }
        #endregion

        #endregion
    }
}
