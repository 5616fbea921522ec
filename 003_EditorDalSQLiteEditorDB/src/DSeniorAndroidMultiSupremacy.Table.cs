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
    /// SeniorAndroidMultiSupremacy数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorAndroidMultiSupremacy
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorAndroidMultiSupremacy hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorAndroidMultiSupremacy : Basic.DBasic, ISeniorAndroidMultiSupremacy
    {
        public void SetParameter(DbCommand aComm, JW_SeniorAndroidMultiSupremacy aModel)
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
            SetParameter(aComm, @"App1Desc", aModel.SqlGetApp1Desc());
            SetParameter(aComm, @"App1DescBak", aModel.SqlGetApp1DescBak());
            SetParameter(aComm, @"App2Desc", aModel.SqlGetApp2Desc());
            SetParameter(aComm, @"App2DescBak", aModel.SqlGetApp2DescBak());
            SetParameter(aComm, @"App3Desc", aModel.SqlGetApp3Desc());
            SetParameter(aComm, @"App3DescBak", aModel.SqlGetApp3DescBak());
            SetParameter(aComm, @"More", aModel.SqlGetMore());
            SetParameter(aComm, @"MoreBak", aModel.SqlGetMoreBak());
            SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
            SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
            SetParameter(aComm, @"App1Name", aModel.SqlGetApp1Name());
            SetParameter(aComm, @"App1NameBak", aModel.SqlGetApp1NameBak());
            SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
            SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
            SetParameter(aComm, @"App1DownloadUrl", aModel.SqlGetApp1DownloadUrl());
            SetParameter(aComm, @"App1DownloadUrlBak", aModel.SqlGetApp1DownloadUrlBak());
            SetParameter(aComm, @"App2Name", aModel.SqlGetApp2Name());
            SetParameter(aComm, @"App2NameBak", aModel.SqlGetApp2NameBak());
            SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
            SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
            SetParameter(aComm, @"App2DownloadUrl", aModel.SqlGetApp2DownloadUrl());
            SetParameter(aComm, @"App2DownloadUrlBak", aModel.SqlGetApp2DownloadUrlBak());
            SetParameter(aComm, @"App3Name", aModel.SqlGetApp3Name());
            SetParameter(aComm, @"App3NameBak", aModel.SqlGetApp3NameBak());
            SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
            SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
            SetParameter(aComm, @"App3DownloadUrl", aModel.SqlGetApp3DownloadUrl());
            SetParameter(aComm, @"App3DownloadUrlBak", aModel.SqlGetApp3DownloadUrlBak());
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
        public void SetParameter(DbCommand aComm, JW_SeniorAndroidMultiSupremacy aModel, params string[] aColumns)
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
                    case @"App1Desc":
                        SetParameter(aComm, @"App1Desc", aModel.SqlGetApp1Desc());
                        break;
                    case @"App1DescBak":
                        SetParameter(aComm, @"App1DescBak", aModel.SqlGetApp1DescBak());
                        break;
                    case @"App2Desc":
                        SetParameter(aComm, @"App2Desc", aModel.SqlGetApp2Desc());
                        break;
                    case @"App2DescBak":
                        SetParameter(aComm, @"App2DescBak", aModel.SqlGetApp2DescBak());
                        break;
                    case @"App3Desc":
                        SetParameter(aComm, @"App3Desc", aModel.SqlGetApp3Desc());
                        break;
                    case @"App3DescBak":
                        SetParameter(aComm, @"App3DescBak", aModel.SqlGetApp3DescBak());
                        break;
                    case @"More":
                        SetParameter(aComm, @"More", aModel.SqlGetMore());
                        break;
                    case @"MoreBak":
                        SetParameter(aComm, @"MoreBak", aModel.SqlGetMoreBak());
                        break;
                    case @"PicImg":
                        SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
                        break;
                    case @"PicImgBak":
                        SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
                        break;
                    case @"App1Name":
                        SetParameter(aComm, @"App1Name", aModel.SqlGetApp1Name());
                        break;
                    case @"App1NameBak":
                        SetParameter(aComm, @"App1NameBak", aModel.SqlGetApp1NameBak());
                        break;
                    case @"Pic1Img":
                        SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
                        break;
                    case @"Pic1ImgBak":
                        SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
                        break;
                    case @"App1DownloadUrl":
                        SetParameter(aComm, @"App1DownloadUrl", aModel.SqlGetApp1DownloadUrl());
                        break;
                    case @"App1DownloadUrlBak":
                        SetParameter(aComm, @"App1DownloadUrlBak", aModel.SqlGetApp1DownloadUrlBak());
                        break;
                    case @"App2Name":
                        SetParameter(aComm, @"App2Name", aModel.SqlGetApp2Name());
                        break;
                    case @"App2NameBak":
                        SetParameter(aComm, @"App2NameBak", aModel.SqlGetApp2NameBak());
                        break;
                    case @"Pic2Img":
                        SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
                        break;
                    case @"Pic2ImgBak":
                        SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
                        break;
                    case @"App2DownloadUrl":
                        SetParameter(aComm, @"App2DownloadUrl", aModel.SqlGetApp2DownloadUrl());
                        break;
                    case @"App2DownloadUrlBak":
                        SetParameter(aComm, @"App2DownloadUrlBak", aModel.SqlGetApp2DownloadUrlBak());
                        break;
                    case @"App3Name":
                        SetParameter(aComm, @"App3Name", aModel.SqlGetApp3Name());
                        break;
                    case @"App3NameBak":
                        SetParameter(aComm, @"App3NameBak", aModel.SqlGetApp3NameBak());
                        break;
                    case @"Pic3Img":
                        SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
                        break;
                    case @"Pic3ImgBak":
                        SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
                        break;
                    case @"App3DownloadUrl":
                        SetParameter(aComm, @"App3DownloadUrl", aModel.SqlGetApp3DownloadUrl());
                        break;
                    case @"App3DownloadUrlBak":
                        SetParameter(aComm, @"App3DownloadUrlBak", aModel.SqlGetApp3DownloadUrlBak());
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

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_SeniorAndroidMultiSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorAndroidMultiSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorAndroidMultiSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorAndroidMultiSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    

        #region 表命令 (standard commands that no first-commit piece of DSeniorAndroidMultiSupremacy holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "DescText", "DescTextBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "App1Desc", "App1DescBak", "App2Desc", "App2DescBak", "App3Desc", "App3DescBak", "More", "MoreBak", "PicImg", "PicImgBak", "App1Name", "App1NameBak", "Pic1Img", "Pic1ImgBak", "App1DownloadUrl", "App1DownloadUrlBak", "App2Name", "App2NameBak", "Pic2Img", "Pic2ImgBak", "App2DownloadUrl", "App2DownloadUrlBak", "App3Name", "App3NameBak", "Pic3Img", "Pic3ImgBak", "App3DownloadUrl", "App3DownloadUrlBak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "DescText", "ShowUrl", "TargetUrl", "App1Desc", "App2Desc", "App3Desc", "More", "PicImg", "App1Name", "Pic1Img", "App1DownloadUrl", "App2Name", "Pic2Img", "App2DownloadUrl", "App3Name", "Pic3Img", "App3DownloadUrl", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            return TableCommand(aConn, "REPLACE INTO " + JW_SeniorAndroidMultiSupremacy.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorAndroidMultiSupremacy.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            return TableCommand(aConn, "DELETE FROM " + JW_SeniorAndroidMultiSupremacy.TableName + " WHERE UUID=@UUID;",
                new List<SQLiteParameter> { new SQLiteParameter { ParameterName = "UUID", Value = aUuid } });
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
            return TableCommand(aConn, "UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorAndroidMultiSupremacy.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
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
            string text = "INSERT INTO " + JW_SeniorAndroidMultiSupremacy.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorAndroidMultiSupremacy.TableName + " WHERE UUID=@SUUID;";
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
        // The union and full selects that BSeniorAndroidMultiSupremacy's grid and list reads call (PName, PPause,
        // PPlanOnlineStatus, GName, GPause, GGroupOnlineStatus and the R* sums); DSeniorAndroidMultiSupremacy.ChecksAndQueries's join other columns and stay under #if.
        private static string TableColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_SeniorAndroidMultiSupremacy.TableName + ".*";
            }
            return string.Join(",", aColumns.Select(c => string.IsNullOrEmpty(c.TableName) ? TableQ(c.ColumnName) : c.TableName + "." + TableQ(c.ColumnName)));
        }

        private static string TableParentColumns()
        {
            return JW_Plan.TableName + ".Name AS PName," + JW_Plan.TableName + ".Pause AS PPause," + JW_Plan.TableName + ".OnlineStatus AS PPlanOnlineStatus,"
                + JW_Group.TableName + ".Name AS GName," + JW_Group.TableName + ".Pause AS GPause," + JW_Group.TableName + ".OnlineStatus AS GGroupOnlineStatus";
        }

        private static string TableParentJoins()
        {
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns());
            sbCmd.Append(" FROM " + JW_SeniorAndroidMultiSupremacy.TableName + TableParentJoins());
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<SqlWhere> rptWheres = new List<SqlWhere>
            {
                GetWhere(JW_SeniorAndroidMultiSupremacyRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_SeniorAndroidMultiSupremacyRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns() + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_SeniorAndroidMultiSupremacy.TableName + TableParentJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_SeniorAndroidMultiSupremacy.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }
        #endregion
    }
}
