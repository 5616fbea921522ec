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
    /// SeniorSupremeGoods数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorSupremeGoods
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorSupremeGoods hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorSupremeGoods : Basic.DBasic, ISeniorSupremeGoods
    {
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorSupremeGoods.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_SeniorSupremeGoods.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_SeniorSupremeGoods.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorSupremeGoods.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorSupremeGoods.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorSupremeGoods.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public void SetParameter(DbCommand aComm, JW_SeniorSupremeGoods aModel)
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
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"PicTitle1", aModel.SqlGetPicTitle1());
            SetParameter(aComm, @"PicTitle1Bak", aModel.SqlGetPicTitle1Bak());
            SetParameter(aComm, @"PicTitle2", aModel.SqlGetPicTitle2());
            SetParameter(aComm, @"PicTitle2Bak", aModel.SqlGetPicTitle2Bak());
            SetParameter(aComm, @"PicTitle3", aModel.SqlGetPicTitle3());
            SetParameter(aComm, @"PicTitle3Bak", aModel.SqlGetPicTitle3Bak());
            SetParameter(aComm, @"ProTitle1", aModel.SqlGetProTitle1());
            SetParameter(aComm, @"ProTitle1Bak", aModel.SqlGetProTitle1Bak());
            SetParameter(aComm, @"ProPrice1", aModel.SqlGetProPrice1());
            SetParameter(aComm, @"ProPrice1Bak", aModel.SqlGetProPrice1Bak());
            SetParameter(aComm, @"ProUrl1", aModel.SqlGetProUrl1());
            SetParameter(aComm, @"ProUrl1Bak", aModel.SqlGetProUrl1Bak());
            SetParameter(aComm, @"ProTitle2", aModel.SqlGetProTitle2());
            SetParameter(aComm, @"ProTitle2Bak", aModel.SqlGetProTitle2Bak());
            SetParameter(aComm, @"ProPrice2", aModel.SqlGetProPrice2());
            SetParameter(aComm, @"ProPrice2Bak", aModel.SqlGetProPrice2Bak());
            SetParameter(aComm, @"ProUrl2", aModel.SqlGetProUrl2());
            SetParameter(aComm, @"ProUrl2Bak", aModel.SqlGetProUrl2Bak());
            SetParameter(aComm, @"CheckMore", aModel.SqlGetCheckMore());
            SetParameter(aComm, @"CheckMoreBak", aModel.SqlGetCheckMoreBak());
            SetParameter(aComm, @"PicImg1", aModel.SqlGetPicImg1());
            SetParameter(aComm, @"PicImg1Bak", aModel.SqlGetPicImg1Bak());
            SetParameter(aComm, @"PicImg2", aModel.SqlGetPicImg2());
            SetParameter(aComm, @"PicImg2Bak", aModel.SqlGetPicImg2Bak());
            SetParameter(aComm, @"PicImg3", aModel.SqlGetPicImg3());
            SetParameter(aComm, @"PicImg3Bak", aModel.SqlGetPicImg3Bak());
            SetParameter(aComm, @"PicImg4", aModel.SqlGetPicImg4());
            SetParameter(aComm, @"PicImg4Bak", aModel.SqlGetPicImg4Bak());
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

        #region 表命令 (standard commands that no first-commit piece of DSeniorSupremeGoods holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "DescText", "DescTextBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "PicTitle1", "PicTitle1Bak", "PicTitle2", "PicTitle2Bak", "PicTitle3", "PicTitle3Bak", "ProTitle1", "ProTitle1Bak", "ProPrice1", "ProPrice1Bak", "ProUrl1", "ProUrl1Bak", "ProTitle2", "ProTitle2Bak", "ProPrice2", "ProPrice2Bak", "ProUrl2", "ProUrl2Bak", "CheckMore", "CheckMoreBak", "PicImg1", "PicImg1Bak", "PicImg2", "PicImg2Bak", "PicImg3", "PicImg3Bak", "PicImg4", "PicImg4Bak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "DescText", "ShowUrl", "TargetUrl", "PicTitle1", "PicTitle2", "PicTitle3", "ProTitle1", "ProPrice1", "ProUrl1", "ProTitle2", "ProPrice2", "ProUrl2", "CheckMore", "PicImg1", "PicImg2", "PicImg3", "PicImg4", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

        private static DbCommand TableCommand(DbConnection aConn, string aText, List<SQLiteParameter> aPars)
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

        private static string TableQ(string aColumn)
        {
            return SqlClauseBuilder.QuoteIdentifier(aColumn);
        }

        /// <summary>
        /// A row counts as unchanged when every edited column equals its backup.
        /// </summary>
        private static string TableUnchangedCondition()
        {
            return mTableEditColumns.Length == 0 ? "1=1" : string.Join(" AND ", mTableEditColumns.Select(c => TableQ(c) + " IS " + TableQ(c + "Bak")));
        }

        private static string TableColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_SeniorSupremeGoods.TableName + ".*";
            }
            return string.Join(",", aColumns.Select(c => c.ColumnName.IndexOfAny(new[] { '(', '*', ' ' }) >= 0 ? c.ColumnName : string.IsNullOrEmpty(c.TableName) ? TableQ(c.ColumnName) : c.TableName + "." + TableQ(c.ColumnName)));
        }

        private static string TableParentColumns()
        {
            return JW_Plan.TableName + ".Name AS PName," + JW_Plan.TableName + ".Pause AS PPause," + JW_Plan.TableName + ".OnlineStatus AS PPlanOnlineStatus,"
                + JW_Group.TableName + ".Name AS GName," + JW_Group.TableName + ".Pause AS GPause," + JW_Group.TableName + ".OnlineStatus AS GGroupOnlineStatus";
        }

        private static string TableParentJoins()
        {
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorSupremeGoods.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorSupremeGoods.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            return TableCommand(aConn, "INSERT INTO " + JW_SeniorSupremeGoods.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
        }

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
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            oPars.Add(new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update });
            return TableCommand(aConn, "UPDATE " + JW_SeniorSupremeGoods.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorSupremeGoods.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "UUID", Value = aIndex },
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
                    new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update },
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            var fixedValues = new Dictionary<string, string>
            {
                { "UUID", "@UUID" }, { "ID", "0" }, { "PlanUUID", "@PlanUUID" }, { "PlanID", "@PlanID" },
                { "GroupUUID", "@GroupUUID" }, { "GroupID", "@GroupID" }, { "Tag", "@AddTag" },
            };
            string text = "INSERT INTO " + JW_SeniorSupremeGoods.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorSupremeGoods.TableName + " WHERE UUID=@SUUID;";
            return TableCommand(aConn, text, new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "UUID", Value = aUUID },
                new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID },
                new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID },
                new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID },
                new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID },
                new SQLiteParameter { ParameterName = "AddTag", Value = (short)Editor.Domain.CommEnum.ETagType.Add },
                new SQLiteParameter { ParameterName = "SUUID", Value = aSUUID },
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns());
            sbCmd.Append(" FROM " + JW_SeniorSupremeGoods.TableName + TableParentJoins());
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // No report table holds this component's statistics: the report columns come back
            // empty, as for a row with no report data in the range.
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns() + ",NULL AS RClick,NULL AS RCost,NULL AS RImpression,NULL AS RCtr,NULL AS RCpc");
            sbCmd.Append(" FROM " + JW_SeniorSupremeGoods.TableName + TableParentJoins());
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }
        #endregion
    }
}

