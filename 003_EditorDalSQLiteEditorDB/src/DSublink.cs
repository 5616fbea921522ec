using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Sublink数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.Sublink
    /// and that the first commit does not hold. Written in the form of the other D* classes: each
    /// method only builds a command on the given connection; values travel as parameters. Columns:
    /// the values JW_Sublink hands to SQL (SqlGetX); the names are quoted, as Desc is an SQL word.
    /// </summary>
    public class DSublink : Basic.DBasic, ISublink
    {
        /// <summary>
        /// JW_Sublink 的列, in the order of the model.
        /// </summary>
        private static readonly string[] mColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "DescUrl", "DescUrlBak", "Desc", "DescBak", "Position", "PositionBak", "DeviceType", "DeviceTypeBak", "Pause", "PauseBak", "Repeat", "RepeatBak", "SublinkCreateTime", "LastUpdateTime" };

        /// <summary>
        /// 可编辑的列: each has a Bak twin that holds the online value.
        /// </summary>
        private static readonly string[] mEditColumns = { "DescUrl", "Desc", "Position", "DeviceType", "Pause", "Repeat" };

        private static string Q(string aColumn)
        {
            return SqlClauseBuilder.QuoteIdentifier(aColumn);
        }

        private static DbCommand Command(DbConnection aConn, string aText, List<SQLiteParameter> aPars)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = aText;
            if (aPars != null)
            {
                oRst.Parameters.AddRange(aPars.ToArray());
            }
            return oRst;
        }

        #region 增
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            return Command(aConn, "INSERT INTO " + JW_Sublink.TableName + "(" + string.Join(",", mColumns.Select(Q)) + ") VALUES (" + string.Join(",", mColumns.Select(c => "@" + c)) + ");", null);
        }

        /// <summary>
        /// 获取新增修改命令: a row with the same UUID is replaced whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            return Command(aConn, "REPLACE INTO " + JW_Sublink.TableName + "(" + string.Join(",", mColumns.Select(Q)) + ") VALUES (" + string.Join(",", mColumns.Select(c => "@" + c)) + ");", null);
        }
        #endregion

        #region 删
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_Sublink.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            return Command(aConn, sbCmd.ToString(), oPars);
        }

        /// <summary>
        /// 获取删除命令(按UUID); the UUID can also be set later through the parameter "UUID".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            return Command(aConn, "DELETE FROM " + JW_Sublink.TableName + " WHERE UUID=@UUID;",
                new List<SQLiteParameter> { new SQLiteParameter { ParameterName = "UUID", Value = aUuid } });
        }
        #endregion

        #region 改
        /// <summary>
        /// 获取编辑命令; each column gets a parameter of its own name, set with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return Command(aConn, ";", null);
            }
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_Sublink.TableName + " SET ");
            sbCmd.Append(string.Join(",", aColumns.Select(c => Q(c) + "=@" + c)));
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            return Command(aConn, sbCmd.ToString(), oPars);
        }

        /// <summary>
        /// 获取编辑命令(按UUID)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return Command(aConn, ";", null);
            }
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET " + string.Join(",", aColumns.Select(c => Q(c) + "=@" + c)) + " WHERE UUID=@UUID;",
                new List<SQLiteParameter> { new SQLiteParameter { ParameterName = "UUID", Value = aUuid } });
        }
        #endregion

        #region 查
        /// <summary>
        /// 获取查询命令; no columns selects every column of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + ColumnList(aColumns));
            sbCmd.Append(" FROM " + JW_Sublink.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return Command(aConn, sbCmd.ToString(), oPars);
        }

        private static string ColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_Sublink.TableName + ".*";
            }
            return string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? Q(c.ColumnName) : c.TableName + "." + Q(c.ColumnName)));
        }
        #endregion

        #region 恢复
        /// <summary>
        /// 获取恢复命令: the edited columns go back to their online values (the Bak columns) and the
        /// row is tagged Default again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_Sublink.TableName + " SET Tag=@DefaultTag," + string.Join(",", mEditColumns.Select(c => Q(c) + "=" + Q(c + "Bak"))) + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            return Command(aConn, sbCmd.ToString(), oPars);
        }

        /// <summary>
        /// 获取恢复命令(按UUID)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET Tag=@DefaultTag," + string.Join(",", mEditColumns.Select(c => Q(c) + "=" + Q(c + "Bak"))) + " WHERE UUID=@UUID;",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default },
                    new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
                });
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// 复制任务: an INSERT ... SELECT that copies the row aSUUID into a new row aUUID under the given
        /// plan and group; the copy is new locally (ID 0, tagged Add). A missing source inserts nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            var fixedValues = new Dictionary<string, string>
            {
                { "UUID", "@UUID" }, { "ID", "0" }, { "PlanUUID", "@PlanUUID" }, { "PlanID", "@PlanID" },
                { "GroupUUID", "@GroupUUID" }, { "GroupID", "@GroupID" }, { "Tag", "@AddTag" },
            };
            string text = "INSERT INTO " + JW_Sublink.TableName + "(" + string.Join(",", mColumns.Select(Q)) + ") SELECT "
                + string.Join(",", mColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : Q(c)))
                + " FROM " + JW_Sublink.TableName + " WHERE UUID=@SUUID;";
            return Command(aConn, text, new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "UUID", Value = aUUID },
                new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID },
                new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID },
                new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID },
                new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID },
                new SQLiteParameter { ParameterName = "AddTag", Value = (short)ETagType.Add },
                new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID },
            });
        }

        /// <summary>
        /// 批量删除重加: the re-add half, with the keys of GetCopyCommand (the caller deletes the old
        /// row); the new row is the same copy, new locally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }

        /// <summary>
        /// 获取默认标签命令: rows tagged Update whose every edited column is back at its online value
        /// (the Bak column) are tagged Default again; Add and Delete rows keep their tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<long> lIndexs = aIndexs ?? new List<long>();
            for (int i = 0; i < lIndexs.Count; i++)
            {
                oPars.Add(new SQLiteParameter { ParameterName = "UUID_" + i, Value = lIndexs[i] });
            }
            string inList = lIndexs.Count == 0 ? "NULL" : string.Join(",", oPars.Select(p => "@" + p.ParameterName));
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default });
            oPars.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update });
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + UnchangedCondition() + ";", oPars);
        }

        /// <summary>
        /// 获取默认标签命令(按UUID); the UUID can be set again with SetParameter(aComm, "UUID", uuid).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + UnchangedCondition() + ";",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "UUID", Value = aIndex },
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default },
                    new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)ETagType.Update },
                });
        }

        private static string UnchangedCondition()
        {
            return string.Join(" AND ", mEditColumns.Select(c => Q(c) + " IS " + Q(c + "Bak")));
        }

        /// <summary>
        /// 数据上传(新增): the row gets the IDs the platform gave it (its own, its plan's and its
        /// group's), its online values become the local ones, and it is tagged Default. The values can
        /// be set again per row with SetParameter(aComm, "UUID"/"ID"/"PlanID"/"GroupID", ...).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID, long aGroupID)
        {
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET ID=@ID,PlanID=@PlanID,GroupID=@GroupID,Tag=@DefaultTag," + BakFromLocal() + " WHERE UUID=@UUID;",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "ID", Value = aID },
                    new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID },
                    new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID },
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default },
                    new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
                });
        }

        /// <summary>
        /// 数据上传(修改): the online values become the local ones and the row is tagged Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUploadUpdateCommand(DbConnection aConn, long aUuid)
        {
            return Command(aConn, "UPDATE " + JW_Sublink.TableName + " SET Tag=@DefaultTag," + BakFromLocal() + " WHERE UUID=@UUID;",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)ETagType.Default },
                    new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
                });
        }

        private static string BakFromLocal()
        {
            return string.Join(",", mEditColumns.Select(c => Q(c + "Bak") + "=" + Q(c)));
        }
        #endregion

        #region 辅助实体
        /// <summary>
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + Q(aColumn) + ") FROM " + JW_Sublink.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_Sublink aModel)
        {
            SetParameter(aComm, mColumns, aModel);
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Sublink aModel, params string[] aColumns)
        {
            SetParameter(aComm, (IEnumerable<string>)aColumns ?? new string[0], aModel);
        }

        private void SetParameter(DbCommand aComm, IEnumerable<string> aColumns, JW_Sublink aModel)
        {
            foreach (string sColumn in aColumns)
            {
                switch (sColumn)
                {
                    case @"UUID": SetParameter(aComm, @"UUID", aModel.SqlGetUUID()); break;
                    case @"ID": SetParameter(aComm, @"ID", aModel.SqlGetID()); break;
                    case @"PlanUUID": SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID()); break;
                    case @"PlanID": SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID()); break;
                    case @"GroupUUID": SetParameter(aComm, @"GroupUUID", aModel.SqlGetGroupUUID()); break;
                    case @"GroupID": SetParameter(aComm, @"GroupID", aModel.SqlGetGroupID()); break;
                    case @"ConflictsStatus": SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus()); break;
                    case @"RepeatStatus": SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus()); break;
                    case @"OnlineStatus": SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus()); break;
                    case @"LocalStatus": SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus()); break;
                    case @"Tag": SetParameter(aComm, @"Tag", aModel.SqlGetTag()); break;
                    case @"TagBak": SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak()); break;
                    case @"DescUrl": SetParameter(aComm, @"DescUrl", aModel.SqlGetDescUrl()); break;
                    case @"DescUrlBak": SetParameter(aComm, @"DescUrlBak", aModel.SqlGetDescUrlBak()); break;
                    case @"Desc": SetParameter(aComm, @"Desc", aModel.SqlGetDesc()); break;
                    case @"DescBak": SetParameter(aComm, @"DescBak", aModel.SqlGetDescBak()); break;
                    case @"Position": SetParameter(aComm, @"Position", aModel.SqlGetPosition()); break;
                    case @"PositionBak": SetParameter(aComm, @"PositionBak", aModel.SqlGetPositionBak()); break;
                    case @"DeviceType": SetParameter(aComm, @"DeviceType", aModel.SqlGetDeviceType()); break;
                    case @"DeviceTypeBak": SetParameter(aComm, @"DeviceTypeBak", aModel.SqlGetDeviceTypeBak()); break;
                    case @"Pause": SetParameter(aComm, @"Pause", aModel.SqlGetPause()); break;
                    case @"PauseBak": SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak()); break;
                    case @"Repeat": SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat()); break;
                    case @"RepeatBak": SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak()); break;
                    case @"SublinkCreateTime": SetParameter(aComm, @"SublinkCreateTime", aModel.SqlGetSublinkCreateTime()); break;
                    case @"LastUpdateTime": SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime()); break;
                }
            }
        }
        #endregion

        #region 辅助where
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// aTag is a sub-select written into the statement as given (NOT IN (aTag)).
        /// </summary>
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
        }

        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, aValue, false, "");
        }

        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValue, false, "");
        }

        /// <summary>
        /// where Between And; dates go in as the text the other D* classes write.
        /// </summary>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new string[2] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new long[2] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new int[2] { aLeft, aRight }, false, "");
        }

        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, new double[2] { aLeft, aRight }, false, "");
        }

        /// <summary>
        /// aTag is written into the statement as given.
        /// </summary>
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(JW_Sublink.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        /// <summary>
        /// aTag is written into the statement as given (a condition with no column).
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(JW_Sublink.TableName, string.Empty, aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
        #endregion

        #region 辅助sort / Group / 列
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            return GetSort(JW_Sublink.TableName, aColumnName, aOrder);
        }

        public SqlGroup GetGroup(string aColumnName)
        {
            return GetGroup(JW_Sublink.TableName, aColumnName);
        }

        /// <summary>
        /// null for no names, which GetSelectCommand reads as "every column".
        /// </summary>
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            if (aColumnName == null || aColumnName.Length == 0)
            {
                return null;
            }
            return aColumnName.Select(c => GetColumn(JW_Sublink.TableName, c)).ToArray();
        }
        #endregion

        #region 连接表重复/冲突处理用
        /// <summary>
        /// Sublinks are not checked for repeats under their parent, as the other sublink tables
        /// (DPCShortSublinks, DMobileShortSublinks): no command, callers test for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// No conflict check either (null), as the other sublink tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
        #endregion

        #region 单个联合表使用的查询内容
        /// <summary>
        /// 联合查询: every column of the sublink with its plan's and group's name, pause and online
        /// status (PName, PPause, PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus, the names the
        /// readers use).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            return GetSelectUnionCommand(aConn, aWhere, aSorts, aGroups);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + ColumnList(aColumns) + "," + ParentColumns());
            sbCmd.Append(" FROM " + JW_Sublink.TableName + ParentJoins());
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return Command(aConn, sbCmd.ToString(), oPars);
        }

        private static string ParentColumns()
        {
            return JW_Plan.TableName + ".Name AS PName," + JW_Plan.TableName + ".Pause AS PPause," + JW_Plan.TableName + ".OnlineStatus AS PPlanOnlineStatus,"
                + JW_Group.TableName + ".Name AS GName," + JW_Group.TableName + ".Pause AS GPause," + JW_Group.TableName + ".OnlineStatus AS GGroupOnlineStatus";
        }

        private static string ParentJoins()
        {
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_Sublink.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_Sublink.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }
        #endregion

        #region 全量下载引申接口
        /// <summary>
        /// 联合查询 with the report: the union columns plus the sublink's report totals between the two
        /// dates (RClick, RCost, RImpression; RCtr is clicks times MyTools.CtrMultiples over
        /// impressions, RCpc cost over clicks, as the report classes compute them), for one device
        /// type unless All. Sublinks with no report rows get NULL totals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<SqlWhere> rptWheres = new List<SqlWhere>
            {
                GetWhere(JW_SublinkRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            if (aDeviceType != EDeviceType.All)
            {
                rptWheres.Add(GetWhere(JW_SublinkRpt.TableName, "DeviceType", ESqlConnectionSign.And, ESqlSearchSign.Equal, (int)aDeviceType, false, ""));
            }
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_SublinkRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");

            sbCmd.Append("SELECT " + ColumnList(aColumns) + "," + ParentColumns() + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_Sublink.TableName + ParentJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_Sublink.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return Command(aConn, sbCmd.ToString(), oPars);
        }
        #endregion
    }
}
