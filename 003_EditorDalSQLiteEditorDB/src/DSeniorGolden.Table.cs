using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// SeniorGolden数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorGolden
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorGolden hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorGolden : Basic.DBasic, ISeniorGolden
    {
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorGolden.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取删除命令(按UUID); the UUID can also be set later through the parameter "UUID".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "DELETE FROM " + JW_SeniorGolden.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        /// <summary>
        /// 获取编辑命令; each column gets a parameter of its own name, set with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_SeniorGolden.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取编辑命令(按UUID); each column gets a parameter of its own name, set with SetParameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            }
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_SeniorGolden.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
            sbCmd.Append(" WHERE UUID=@UUID");
            oPars.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        /// <summary>
        /// 获取查询命令; no columns selects every column of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sbCmd.Append(JW_SeniorGolden.TableName + ".*");
            }
            else
            {
                sbCmd.Append(string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? c.ColumnName : c.TableName + "." + c.ColumnName)));
            }
            sbCmd.Append(" FROM " + JW_SeniorGolden.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        public void SetParameter(DbCommand aComm, JW_SeniorGolden aModel)
        {
            SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
            SetParameter(aComm, @"ID", aModel.SqlGetID());
            SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID());
            SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID());
            SetParameter(aComm, @"GroupUUID", aModel.SqlGetGroupUUID());
            SetParameter(aComm, @"GroupID", aModel.SqlGetGroupID());
            SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
            SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
            SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
            SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
            SetParameter(aComm, @"Tag", aModel.SqlGetTag());
            SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
            SetParameter(aComm, @"Title", aModel.SqlGetTitle());
            SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
            SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
            SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
            SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
            SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"H11", aModel.SqlGetH11());
            SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
            SetParameter(aComm, @"SubpathText11", aModel.SqlGetSubpathText11());
            SetParameter(aComm, @"SubpathText11Bak", aModel.SqlGetSubpathText11Bak());
            SetParameter(aComm, @"SubpathUrl11", aModel.SqlGetSubpathUrl11());
            SetParameter(aComm, @"SubpathUrl11Bak", aModel.SqlGetSubpathUrl11Bak());
            SetParameter(aComm, @"SubpathText12", aModel.SqlGetSubpathText12());
            SetParameter(aComm, @"SubpathText12Bak", aModel.SqlGetSubpathText12Bak());
            SetParameter(aComm, @"SubpathUrl12", aModel.SqlGetSubpathUrl12());
            SetParameter(aComm, @"SubpathUrl12Bak", aModel.SqlGetSubpathUrl12Bak());
            SetParameter(aComm, @"SubpathText13", aModel.SqlGetSubpathText13());
            SetParameter(aComm, @"SubpathText13Bak", aModel.SqlGetSubpathText13Bak());
            SetParameter(aComm, @"SubpathUrl13", aModel.SqlGetSubpathUrl13());
            SetParameter(aComm, @"SubpathUrl13Bak", aModel.SqlGetSubpathUrl13Bak());
            SetParameter(aComm, @"H12", aModel.SqlGetH12());
            SetParameter(aComm, @"H12Bak", aModel.SqlGetH12Bak());
            SetParameter(aComm, @"SubpathText21", aModel.SqlGetSubpathText21());
            SetParameter(aComm, @"SubpathText21Bak", aModel.SqlGetSubpathText21Bak());
            SetParameter(aComm, @"SubpathUrl21", aModel.SqlGetSubpathUrl21());
            SetParameter(aComm, @"SubpathUrl21Bak", aModel.SqlGetSubpathUrl21Bak());
            SetParameter(aComm, @"SubpathText22", aModel.SqlGetSubpathText22());
            SetParameter(aComm, @"SubpathText22Bak", aModel.SqlGetSubpathText22Bak());
            SetParameter(aComm, @"SubpathUrl22", aModel.SqlGetSubpathUrl22());
            SetParameter(aComm, @"SubpathUrl22Bak", aModel.SqlGetSubpathUrl22Bak());
            SetParameter(aComm, @"SubpathText23", aModel.SqlGetSubpathText23());
            SetParameter(aComm, @"SubpathText23Bak", aModel.SqlGetSubpathText23Bak());
            SetParameter(aComm, @"SubpathUrl23", aModel.SqlGetSubpathUrl23());
            SetParameter(aComm, @"SubpathUrl23Bak", aModel.SqlGetSubpathUrl23Bak());
            SetParameter(aComm, @"H13", aModel.SqlGetH13());
            SetParameter(aComm, @"H13Bak", aModel.SqlGetH13Bak());
            SetParameter(aComm, @"SubpathText31", aModel.SqlGetSubpathText31());
            SetParameter(aComm, @"SubpathText31Bak", aModel.SqlGetSubpathText31Bak());
            SetParameter(aComm, @"SubpathUrl31", aModel.SqlGetSubpathUrl31());
            SetParameter(aComm, @"SubpathUrl31Bak", aModel.SqlGetSubpathUrl31Bak());
            SetParameter(aComm, @"SubpathText32", aModel.SqlGetSubpathText32());
            SetParameter(aComm, @"SubpathText32Bak", aModel.SqlGetSubpathText32Bak());
            SetParameter(aComm, @"SubpathUrl32", aModel.SqlGetSubpathUrl32());
            SetParameter(aComm, @"SubpathUrl32Bak", aModel.SqlGetSubpathUrl32Bak());
            SetParameter(aComm, @"SubpathText33", aModel.SqlGetSubpathText33());
            SetParameter(aComm, @"SubpathText33Bak", aModel.SqlGetSubpathText33Bak());
            SetParameter(aComm, @"SubpathUrl33", aModel.SqlGetSubpathUrl33());
            SetParameter(aComm, @"SubpathUrl33Bak", aModel.SqlGetSubpathUrl33Bak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"Reason", aModel.SqlGetReason());
            SetParameter(aComm, @"PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
            SetParameter(aComm, @"PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
            SetParameter(aComm, @"AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
            SetParameter(aComm, @"AppLibRelations", aModel.SqlGetAppLibRelations());
            SetParameter(aComm, @"ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
            SetParameter(aComm, @"ImageLibRelations", aModel.SqlGetImageLibRelations());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorGolden aModel, params string[] aColumns)
        {
            foreach (string sColumn in aColumns)
            {
                switch (sColumn)
                {
                    case @"UUID":
                        SetParameter(aComm, @"UUID", aModel.SqlGetUUID());
                        break;
                    case @"ID":
                        SetParameter(aComm, @"ID", aModel.SqlGetID());
                        break;
                    case @"PlanUUID":
                        SetParameter(aComm, @"PlanUUID", aModel.SqlGetPlanUUID());
                        break;
                    case @"PlanID":
                        SetParameter(aComm, @"PlanID", aModel.SqlGetPlanID());
                        break;
                    case @"GroupUUID":
                        SetParameter(aComm, @"GroupUUID", aModel.SqlGetGroupUUID());
                        break;
                    case @"GroupID":
                        SetParameter(aComm, @"GroupID", aModel.SqlGetGroupID());
                        break;
                    case @"ConflictsStatus":
                        SetParameter(aComm, @"ConflictsStatus", aModel.SqlGetConflictsStatus());
                        break;
                    case @"RepeatStatus":
                        SetParameter(aComm, @"RepeatStatus", aModel.SqlGetRepeatStatus());
                        break;
                    case @"OnlineStatus":
                        SetParameter(aComm, @"OnlineStatus", aModel.SqlGetOnlineStatus());
                        break;
                    case @"LocalStatus":
                        SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
                        break;
                    case @"Tag":
                        SetParameter(aComm, @"Tag", aModel.SqlGetTag());
                        break;
                    case @"TagBak":
                        SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
                        break;
                    case @"Title":
                        SetParameter(aComm, @"Title", aModel.SqlGetTitle());
                        break;
                    case @"TitleBak":
                        SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
                        break;
                    case @"DescText":
                        SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
                        break;
                    case @"DescTextBak":
                        SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
                        break;
                    case @"PicImg":
                        SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
                        break;
                    case @"PicImgBak":
                        SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
                        break;
                    case @"ShowUrl":
                        SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
                        break;
                    case @"ShowUrlBak":
                        SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
                        break;
                    case @"TargetUrl":
                        SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
                        break;
                    case @"TargetUrlBak":
                        SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
                        break;
                    case @"H11":
                        SetParameter(aComm, @"H11", aModel.SqlGetH11());
                        break;
                    case @"H11Bak":
                        SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
                        break;
                    case @"SubpathText11":
                        SetParameter(aComm, @"SubpathText11", aModel.SqlGetSubpathText11());
                        break;
                    case @"SubpathText11Bak":
                        SetParameter(aComm, @"SubpathText11Bak", aModel.SqlGetSubpathText11Bak());
                        break;
                    case @"SubpathUrl11":
                        SetParameter(aComm, @"SubpathUrl11", aModel.SqlGetSubpathUrl11());
                        break;
                    case @"SubpathUrl11Bak":
                        SetParameter(aComm, @"SubpathUrl11Bak", aModel.SqlGetSubpathUrl11Bak());
                        break;
                    case @"SubpathText12":
                        SetParameter(aComm, @"SubpathText12", aModel.SqlGetSubpathText12());
                        break;
                    case @"SubpathText12Bak":
                        SetParameter(aComm, @"SubpathText12Bak", aModel.SqlGetSubpathText12Bak());
                        break;
                    case @"SubpathUrl12":
                        SetParameter(aComm, @"SubpathUrl12", aModel.SqlGetSubpathUrl12());
                        break;
                    case @"SubpathUrl12Bak":
                        SetParameter(aComm, @"SubpathUrl12Bak", aModel.SqlGetSubpathUrl12Bak());
                        break;
                    case @"SubpathText13":
                        SetParameter(aComm, @"SubpathText13", aModel.SqlGetSubpathText13());
                        break;
                    case @"SubpathText13Bak":
                        SetParameter(aComm, @"SubpathText13Bak", aModel.SqlGetSubpathText13Bak());
                        break;
                    case @"SubpathUrl13":
                        SetParameter(aComm, @"SubpathUrl13", aModel.SqlGetSubpathUrl13());
                        break;
                    case @"SubpathUrl13Bak":
                        SetParameter(aComm, @"SubpathUrl13Bak", aModel.SqlGetSubpathUrl13Bak());
                        break;
                    case @"H12":
                        SetParameter(aComm, @"H12", aModel.SqlGetH12());
                        break;
                    case @"H12Bak":
                        SetParameter(aComm, @"H12Bak", aModel.SqlGetH12Bak());
                        break;
                    case @"SubpathText21":
                        SetParameter(aComm, @"SubpathText21", aModel.SqlGetSubpathText21());
                        break;
                    case @"SubpathText21Bak":
                        SetParameter(aComm, @"SubpathText21Bak", aModel.SqlGetSubpathText21Bak());
                        break;
                    case @"SubpathUrl21":
                        SetParameter(aComm, @"SubpathUrl21", aModel.SqlGetSubpathUrl21());
                        break;
                    case @"SubpathUrl21Bak":
                        SetParameter(aComm, @"SubpathUrl21Bak", aModel.SqlGetSubpathUrl21Bak());
                        break;
                    case @"SubpathText22":
                        SetParameter(aComm, @"SubpathText22", aModel.SqlGetSubpathText22());
                        break;
                    case @"SubpathText22Bak":
                        SetParameter(aComm, @"SubpathText22Bak", aModel.SqlGetSubpathText22Bak());
                        break;
                    case @"SubpathUrl22":
                        SetParameter(aComm, @"SubpathUrl22", aModel.SqlGetSubpathUrl22());
                        break;
                    case @"SubpathUrl22Bak":
                        SetParameter(aComm, @"SubpathUrl22Bak", aModel.SqlGetSubpathUrl22Bak());
                        break;
                    case @"SubpathText23":
                        SetParameter(aComm, @"SubpathText23", aModel.SqlGetSubpathText23());
                        break;
                    case @"SubpathText23Bak":
                        SetParameter(aComm, @"SubpathText23Bak", aModel.SqlGetSubpathText23Bak());
                        break;
                    case @"SubpathUrl23":
                        SetParameter(aComm, @"SubpathUrl23", aModel.SqlGetSubpathUrl23());
                        break;
                    case @"SubpathUrl23Bak":
                        SetParameter(aComm, @"SubpathUrl23Bak", aModel.SqlGetSubpathUrl23Bak());
                        break;
                    case @"H13":
                        SetParameter(aComm, @"H13", aModel.SqlGetH13());
                        break;
                    case @"H13Bak":
                        SetParameter(aComm, @"H13Bak", aModel.SqlGetH13Bak());
                        break;
                    case @"SubpathText31":
                        SetParameter(aComm, @"SubpathText31", aModel.SqlGetSubpathText31());
                        break;
                    case @"SubpathText31Bak":
                        SetParameter(aComm, @"SubpathText31Bak", aModel.SqlGetSubpathText31Bak());
                        break;
                    case @"SubpathUrl31":
                        SetParameter(aComm, @"SubpathUrl31", aModel.SqlGetSubpathUrl31());
                        break;
                    case @"SubpathUrl31Bak":
                        SetParameter(aComm, @"SubpathUrl31Bak", aModel.SqlGetSubpathUrl31Bak());
                        break;
                    case @"SubpathText32":
                        SetParameter(aComm, @"SubpathText32", aModel.SqlGetSubpathText32());
                        break;
                    case @"SubpathText32Bak":
                        SetParameter(aComm, @"SubpathText32Bak", aModel.SqlGetSubpathText32Bak());
                        break;
                    case @"SubpathUrl32":
                        SetParameter(aComm, @"SubpathUrl32", aModel.SqlGetSubpathUrl32());
                        break;
                    case @"SubpathUrl32Bak":
                        SetParameter(aComm, @"SubpathUrl32Bak", aModel.SqlGetSubpathUrl32Bak());
                        break;
                    case @"SubpathText33":
                        SetParameter(aComm, @"SubpathText33", aModel.SqlGetSubpathText33());
                        break;
                    case @"SubpathText33Bak":
                        SetParameter(aComm, @"SubpathText33Bak", aModel.SqlGetSubpathText33Bak());
                        break;
                    case @"SubpathUrl33":
                        SetParameter(aComm, @"SubpathUrl33", aModel.SqlGetSubpathUrl33());
                        break;
                    case @"SubpathUrl33Bak":
                        SetParameter(aComm, @"SubpathUrl33Bak", aModel.SqlGetSubpathUrl33Bak());
                        break;
                    case @"Pause":
                        SetParameter(aComm, @"Pause", aModel.SqlGetPause());
                        break;
                    case @"PauseBak":
                        SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
                        break;
                    case @"Repeat":
                        SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
                        break;
                    case @"RepeatBak":
                        SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
                        break;
                    case @"Reason":
                        SetParameter(aComm, @"Reason", aModel.SqlGetReason());
                        break;
                    case @"PhoneLibRelationsBak":
                        SetParameter(aComm, @"PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
                        break;
                    case @"PhoneLibRelations":
                        SetParameter(aComm, @"PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
                        break;
                    case @"AppLibRelationsBak":
                        SetParameter(aComm, @"AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
                        break;
                    case @"AppLibRelations":
                        SetParameter(aComm, @"AppLibRelations", aModel.SqlGetAppLibRelations());
                        break;
                    case @"ImageLibRelationsBak":
                        SetParameter(aComm, @"ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
                        break;
                    case @"ImageLibRelations":
                        SetParameter(aComm, @"ImageLibRelations", aModel.SqlGetImageLibRelations());
                        break;
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorGolden.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorGolden.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorGolden.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    }
}

