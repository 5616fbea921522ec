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
    /// SeniorNavigationSupremacy数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorNavigationSupremacy
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorNavigationSupremacy hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorNavigationSupremacy : Basic.DBasic, ISeniorNavigationSupremacy
    {
        public void SetParameter(DbCommand aComm, JW_SeniorNavigationSupremacy aModel)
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
            SetParameter(aComm, @"PicImg1Title", aModel.SqlGetPicImg1Title());
            SetParameter(aComm, @"PicImg1TitleBak", aModel.SqlGetPicImg1TitleBak());
            SetParameter(aComm, @"PicImg2Title", aModel.SqlGetPicImg2Title());
            SetParameter(aComm, @"PicImg2TitleBak", aModel.SqlGetPicImg2TitleBak());
            SetParameter(aComm, @"PicImg3Title", aModel.SqlGetPicImg3Title());
            SetParameter(aComm, @"PicImg3TitleBak", aModel.SqlGetPicImg3TitleBak());
            SetParameter(aComm, @"H11", aModel.SqlGetH11());
            SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
            SetParameter(aComm, @"H12", aModel.SqlGetH12());
            SetParameter(aComm, @"H12Bak", aModel.SqlGetH12Bak());
            SetParameter(aComm, @"H13", aModel.SqlGetH13());
            SetParameter(aComm, @"H13Bak", aModel.SqlGetH13Bak());
            SetParameter(aComm, @"H14", aModel.SqlGetH14());
            SetParameter(aComm, @"H14Bak", aModel.SqlGetH14Bak());
            SetParameter(aComm, @"TargetUrl1", aModel.SqlGetTargetUrl1());
            SetParameter(aComm, @"TargetUrl1Bak", aModel.SqlGetTargetUrl1Bak());
            SetParameter(aComm, @"H21", aModel.SqlGetH21());
            SetParameter(aComm, @"H21Bak", aModel.SqlGetH21Bak());
            SetParameter(aComm, @"H22", aModel.SqlGetH22());
            SetParameter(aComm, @"H22Bak", aModel.SqlGetH22Bak());
            SetParameter(aComm, @"H23", aModel.SqlGetH23());
            SetParameter(aComm, @"H23Bak", aModel.SqlGetH23Bak());
            SetParameter(aComm, @"H24", aModel.SqlGetH24());
            SetParameter(aComm, @"H24Bak", aModel.SqlGetH24Bak());
            SetParameter(aComm, @"TargetUrl2", aModel.SqlGetTargetUrl2());
            SetParameter(aComm, @"TargetUrl2Bak", aModel.SqlGetTargetUrl2Bak());
            SetParameter(aComm, @"More", aModel.SqlGetMore());
            SetParameter(aComm, @"MoreBak", aModel.SqlGetMoreBak());
            SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
            SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
            SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
            SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
            SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
            SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
            SetParameter(aComm, @"Pic4Img", aModel.SqlGetPic4Img());
            SetParameter(aComm, @"Pic4ImgBak", aModel.SqlGetPic4ImgBak());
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
        public void SetParameter(DbCommand aComm, JW_SeniorNavigationSupremacy aModel, params string[] aColumns)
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
                    case @"PicImg1Title":
                        SetParameter(aComm, @"PicImg1Title", aModel.SqlGetPicImg1Title());
                        break;
                    case @"PicImg1TitleBak":
                        SetParameter(aComm, @"PicImg1TitleBak", aModel.SqlGetPicImg1TitleBak());
                        break;
                    case @"PicImg2Title":
                        SetParameter(aComm, @"PicImg2Title", aModel.SqlGetPicImg2Title());
                        break;
                    case @"PicImg2TitleBak":
                        SetParameter(aComm, @"PicImg2TitleBak", aModel.SqlGetPicImg2TitleBak());
                        break;
                    case @"PicImg3Title":
                        SetParameter(aComm, @"PicImg3Title", aModel.SqlGetPicImg3Title());
                        break;
                    case @"PicImg3TitleBak":
                        SetParameter(aComm, @"PicImg3TitleBak", aModel.SqlGetPicImg3TitleBak());
                        break;
                    case @"H11":
                        SetParameter(aComm, @"H11", aModel.SqlGetH11());
                        break;
                    case @"H11Bak":
                        SetParameter(aComm, @"H11Bak", aModel.SqlGetH11Bak());
                        break;
                    case @"H12":
                        SetParameter(aComm, @"H12", aModel.SqlGetH12());
                        break;
                    case @"H12Bak":
                        SetParameter(aComm, @"H12Bak", aModel.SqlGetH12Bak());
                        break;
                    case @"H13":
                        SetParameter(aComm, @"H13", aModel.SqlGetH13());
                        break;
                    case @"H13Bak":
                        SetParameter(aComm, @"H13Bak", aModel.SqlGetH13Bak());
                        break;
                    case @"H14":
                        SetParameter(aComm, @"H14", aModel.SqlGetH14());
                        break;
                    case @"H14Bak":
                        SetParameter(aComm, @"H14Bak", aModel.SqlGetH14Bak());
                        break;
                    case @"TargetUrl1":
                        SetParameter(aComm, @"TargetUrl1", aModel.SqlGetTargetUrl1());
                        break;
                    case @"TargetUrl1Bak":
                        SetParameter(aComm, @"TargetUrl1Bak", aModel.SqlGetTargetUrl1Bak());
                        break;
                    case @"H21":
                        SetParameter(aComm, @"H21", aModel.SqlGetH21());
                        break;
                    case @"H21Bak":
                        SetParameter(aComm, @"H21Bak", aModel.SqlGetH21Bak());
                        break;
                    case @"H22":
                        SetParameter(aComm, @"H22", aModel.SqlGetH22());
                        break;
                    case @"H22Bak":
                        SetParameter(aComm, @"H22Bak", aModel.SqlGetH22Bak());
                        break;
                    case @"H23":
                        SetParameter(aComm, @"H23", aModel.SqlGetH23());
                        break;
                    case @"H23Bak":
                        SetParameter(aComm, @"H23Bak", aModel.SqlGetH23Bak());
                        break;
                    case @"H24":
                        SetParameter(aComm, @"H24", aModel.SqlGetH24());
                        break;
                    case @"H24Bak":
                        SetParameter(aComm, @"H24Bak", aModel.SqlGetH24Bak());
                        break;
                    case @"TargetUrl2":
                        SetParameter(aComm, @"TargetUrl2", aModel.SqlGetTargetUrl2());
                        break;
                    case @"TargetUrl2Bak":
                        SetParameter(aComm, @"TargetUrl2Bak", aModel.SqlGetTargetUrl2Bak());
                        break;
                    case @"More":
                        SetParameter(aComm, @"More", aModel.SqlGetMore());
                        break;
                    case @"MoreBak":
                        SetParameter(aComm, @"MoreBak", aModel.SqlGetMoreBak());
                        break;
                    case @"Pic1Img":
                        SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
                        break;
                    case @"Pic1ImgBak":
                        SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
                        break;
                    case @"Pic2Img":
                        SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
                        break;
                    case @"Pic2ImgBak":
                        SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
                        break;
                    case @"Pic3Img":
                        SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
                        break;
                    case @"Pic3ImgBak":
                        SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
                        break;
                    case @"Pic4Img":
                        SetParameter(aComm, @"Pic4Img", aModel.SqlGetPic4Img());
                        break;
                    case @"Pic4ImgBak":
                        SetParameter(aComm, @"Pic4ImgBak", aModel.SqlGetPic4ImgBak());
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
            return GetWhere(JW_SeniorNavigationSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorNavigationSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorNavigationSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorNavigationSupremacy.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        #region 表命令 (standard commands that no first-commit piece of DSeniorNavigationSupremacy holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "DescText", "DescTextBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "PicImg1Title", "PicImg1TitleBak", "PicImg2Title", "PicImg2TitleBak", "PicImg3Title", "PicImg3TitleBak", "H11", "H11Bak", "H12", "H12Bak", "H13", "H13Bak", "H14", "H14Bak", "TargetUrl1", "TargetUrl1Bak", "H21", "H21Bak", "H22", "H22Bak", "H23", "H23Bak", "H24", "H24Bak", "TargetUrl2", "TargetUrl2Bak", "More", "MoreBak", "Pic1Img", "Pic1ImgBak", "Pic2Img", "Pic2ImgBak", "Pic3Img", "Pic3ImgBak", "Pic4Img", "Pic4ImgBak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "DescText", "ShowUrl", "TargetUrl", "PicImg1Title", "PicImg2Title", "PicImg3Title", "H11", "H12", "H13", "H14", "TargetUrl1", "H21", "H22", "H23", "H24", "TargetUrl2", "More", "Pic1Img", "Pic2Img", "Pic3Img", "Pic4Img", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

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
                return JW_SeniorNavigationSupremacy.TableName + ".*";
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
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorNavigationSupremacy.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorNavigationSupremacy.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            return TableCommand(aConn, "INSERT INTO " + JW_SeniorNavigationSupremacy.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            return TableCommand(aConn, "REPLACE INTO " + JW_SeniorNavigationSupremacy.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorNavigationSupremacy.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            return TableCommand(aConn, "DELETE FROM " + JW_SeniorNavigationSupremacy.TableName + " WHERE UUID=@UUID;",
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
            return TableCommand(aConn, "UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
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
            string text = "INSERT INTO " + JW_SeniorNavigationSupremacy.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorNavigationSupremacy.TableName + " WHERE UUID=@SUUID;";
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

        /// <summary>
        /// 还原: the rows' tag back to Default and each edited column back to its backup (BSeniorNavigationSupremacy.TrackParaAddRestore's
        /// restore).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder(TableRestoreSet() + " ");
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            return TableCommand(aConn, sbCmd.Append(";").ToString(), oPars);
        }

        /// <summary>
        /// The same for the row of aUuid (the UUID can also be set later through the parameter "UUID").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            return TableCommand(aConn, TableRestoreSet() + " WHERE UUID=@UUID;", new List<SQLiteParameter>
            {
                new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
                new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
            });
        }

        private static string TableRestoreSet()
        {
            return "UPDATE " + JW_SeniorNavigationSupremacy.TableName + " SET Tag=@DefaultTag" + string.Concat(mTableEditColumns.Select(c => "," + TableQ(c) + "=" + TableQ(c + "Bak")));
        }
        #endregion

        /// <summary>
        /// The rows joined with their plan and group (PName … GGroupOnlineStatus) and the report table's sums
        /// over the date range (RClick, RCost, RImpression, RCtr, RCpc), in the form of the tag text's; the first
        /// commit's, in DSeniorNavigationSupremacy.ChecksAndQueries, reads another product's report columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            List<SqlWhere> rptWheres = new List<SqlWhere>
            {
                GetWhere(JW_SeniorNavigationSupremacyRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_SeniorNavigationSupremacyRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns() + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_SeniorNavigationSupremacy.TableName + TableParentJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_SeniorNavigationSupremacy.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }
    }
}
