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
    /// SeniorAndroidMulti数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorAndroidMulti
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorAndroidMulti hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorAndroidMulti : Basic.DBasic, ISeniorAndroidMulti
    {
        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorAndroidMulti.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_SeniorAndroidMulti.TableName + " WHERE UUID=@UUID;";
            oRst.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            return oRst;
        }

        public void SetParameter(DbCommand aComm, JW_SeniorAndroidMulti aModel)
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
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"Appname1H1", aModel.SqlGetAppname1H1());
            SetParameter(aComm, @"Appname1H1Bak", aModel.SqlGetAppname1H1Bak());
            SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
            SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
            SetParameter(aComm, @"AndroiddownloadUrl1", aModel.SqlGetAndroiddownloadUrl1());
            SetParameter(aComm, @"AndroiddownloadUrl1Bak", aModel.SqlGetAndroiddownloadUrl1Bak());
            SetParameter(aComm, @"PackageName1H1", aModel.SqlGetPackageName1H1());
            SetParameter(aComm, @"PackageName1H1Bak", aModel.SqlGetPackageName1H1Bak());
            SetParameter(aComm, @"PackageVersion1H1", aModel.SqlGetPackageVersion1H1());
            SetParameter(aComm, @"PackageVersion1H1Bak", aModel.SqlGetPackageVersion1H1Bak());
            SetParameter(aComm, @"Appname2H1", aModel.SqlGetAppname2H1());
            SetParameter(aComm, @"Appname2H1Bak", aModel.SqlGetAppname2H1Bak());
            SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
            SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
            SetParameter(aComm, @"AndroiddownloadUrl2", aModel.SqlGetAndroiddownloadUrl2());
            SetParameter(aComm, @"AndroiddownloadUrl2Bak", aModel.SqlGetAndroiddownloadUrl2Bak());
            SetParameter(aComm, @"PackageName2H1", aModel.SqlGetPackageName2H1());
            SetParameter(aComm, @"PackageName2H1Bak", aModel.SqlGetPackageName2H1Bak());
            SetParameter(aComm, @"PackageVersion2H1", aModel.SqlGetPackageVersion2H1());
            SetParameter(aComm, @"PackageVersion2H1Bak", aModel.SqlGetPackageVersion2H1Bak());
            SetParameter(aComm, @"Appname3H1", aModel.SqlGetAppname3H1());
            SetParameter(aComm, @"Appname3H1Bak", aModel.SqlGetAppname3H1Bak());
            SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
            SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
            SetParameter(aComm, @"AndroiddownloadUrl3", aModel.SqlGetAndroiddownloadUrl3());
            SetParameter(aComm, @"AndroiddownloadUrl3Bak", aModel.SqlGetAndroiddownloadUrl3Bak());
            SetParameter(aComm, @"PackageName3H1", aModel.SqlGetPackageName3H1());
            SetParameter(aComm, @"PackageName3H1Bak", aModel.SqlGetPackageName3H1Bak());
            SetParameter(aComm, @"PackageVersion3H1", aModel.SqlGetPackageVersion3H1());
            SetParameter(aComm, @"PackageVersion3H1Bak", aModel.SqlGetPackageVersion3H1Bak());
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
        public void SetParameter(DbCommand aComm, JW_SeniorAndroidMulti aModel, params string[] aColumns)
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
                    case @"Appname1H1":
                        SetParameter(aComm, @"Appname1H1", aModel.SqlGetAppname1H1());
                        break;
                    case @"Appname1H1Bak":
                        SetParameter(aComm, @"Appname1H1Bak", aModel.SqlGetAppname1H1Bak());
                        break;
                    case @"Pic1Img":
                        SetParameter(aComm, @"Pic1Img", aModel.SqlGetPic1Img());
                        break;
                    case @"Pic1ImgBak":
                        SetParameter(aComm, @"Pic1ImgBak", aModel.SqlGetPic1ImgBak());
                        break;
                    case @"AndroiddownloadUrl1":
                        SetParameter(aComm, @"AndroiddownloadUrl1", aModel.SqlGetAndroiddownloadUrl1());
                        break;
                    case @"AndroiddownloadUrl1Bak":
                        SetParameter(aComm, @"AndroiddownloadUrl1Bak", aModel.SqlGetAndroiddownloadUrl1Bak());
                        break;
                    case @"PackageName1H1":
                        SetParameter(aComm, @"PackageName1H1", aModel.SqlGetPackageName1H1());
                        break;
                    case @"PackageName1H1Bak":
                        SetParameter(aComm, @"PackageName1H1Bak", aModel.SqlGetPackageName1H1Bak());
                        break;
                    case @"PackageVersion1H1":
                        SetParameter(aComm, @"PackageVersion1H1", aModel.SqlGetPackageVersion1H1());
                        break;
                    case @"PackageVersion1H1Bak":
                        SetParameter(aComm, @"PackageVersion1H1Bak", aModel.SqlGetPackageVersion1H1Bak());
                        break;
                    case @"Appname2H1":
                        SetParameter(aComm, @"Appname2H1", aModel.SqlGetAppname2H1());
                        break;
                    case @"Appname2H1Bak":
                        SetParameter(aComm, @"Appname2H1Bak", aModel.SqlGetAppname2H1Bak());
                        break;
                    case @"Pic2Img":
                        SetParameter(aComm, @"Pic2Img", aModel.SqlGetPic2Img());
                        break;
                    case @"Pic2ImgBak":
                        SetParameter(aComm, @"Pic2ImgBak", aModel.SqlGetPic2ImgBak());
                        break;
                    case @"AndroiddownloadUrl2":
                        SetParameter(aComm, @"AndroiddownloadUrl2", aModel.SqlGetAndroiddownloadUrl2());
                        break;
                    case @"AndroiddownloadUrl2Bak":
                        SetParameter(aComm, @"AndroiddownloadUrl2Bak", aModel.SqlGetAndroiddownloadUrl2Bak());
                        break;
                    case @"PackageName2H1":
                        SetParameter(aComm, @"PackageName2H1", aModel.SqlGetPackageName2H1());
                        break;
                    case @"PackageName2H1Bak":
                        SetParameter(aComm, @"PackageName2H1Bak", aModel.SqlGetPackageName2H1Bak());
                        break;
                    case @"PackageVersion2H1":
                        SetParameter(aComm, @"PackageVersion2H1", aModel.SqlGetPackageVersion2H1());
                        break;
                    case @"PackageVersion2H1Bak":
                        SetParameter(aComm, @"PackageVersion2H1Bak", aModel.SqlGetPackageVersion2H1Bak());
                        break;
                    case @"Appname3H1":
                        SetParameter(aComm, @"Appname3H1", aModel.SqlGetAppname3H1());
                        break;
                    case @"Appname3H1Bak":
                        SetParameter(aComm, @"Appname3H1Bak", aModel.SqlGetAppname3H1Bak());
                        break;
                    case @"Pic3Img":
                        SetParameter(aComm, @"Pic3Img", aModel.SqlGetPic3Img());
                        break;
                    case @"Pic3ImgBak":
                        SetParameter(aComm, @"Pic3ImgBak", aModel.SqlGetPic3ImgBak());
                        break;
                    case @"AndroiddownloadUrl3":
                        SetParameter(aComm, @"AndroiddownloadUrl3", aModel.SqlGetAndroiddownloadUrl3());
                        break;
                    case @"AndroiddownloadUrl3Bak":
                        SetParameter(aComm, @"AndroiddownloadUrl3Bak", aModel.SqlGetAndroiddownloadUrl3Bak());
                        break;
                    case @"PackageName3H1":
                        SetParameter(aComm, @"PackageName3H1", aModel.SqlGetPackageName3H1());
                        break;
                    case @"PackageName3H1Bak":
                        SetParameter(aComm, @"PackageName3H1Bak", aModel.SqlGetPackageName3H1Bak());
                        break;
                    case @"PackageVersion3H1":
                        SetParameter(aComm, @"PackageVersion3H1", aModel.SqlGetPackageVersion3H1());
                        break;
                    case @"PackageVersion3H1Bak":
                        SetParameter(aComm, @"PackageVersion3H1Bak", aModel.SqlGetPackageVersion3H1Bak());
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
            return GetWhere(JW_SeniorAndroidMulti.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorAndroidMulti.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorAndroidMulti.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorAndroidMulti.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    

        #region 表命令 (standard commands that no first-commit piece of DSeniorAndroidMulti holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "Appname1H1", "Appname1H1Bak", "Pic1Img", "Pic1ImgBak", "AndroiddownloadUrl1", "AndroiddownloadUrl1Bak", "PackageName1H1", "PackageName1H1Bak", "PackageVersion1H1", "PackageVersion1H1Bak", "Appname2H1", "Appname2H1Bak", "Pic2Img", "Pic2ImgBak", "AndroiddownloadUrl2", "AndroiddownloadUrl2Bak", "PackageName2H1", "PackageName2H1Bak", "PackageVersion2H1", "PackageVersion2H1Bak", "Appname3H1", "Appname3H1Bak", "Pic3Img", "Pic3ImgBak", "AndroiddownloadUrl3", "AndroiddownloadUrl3Bak", "PackageName3H1", "PackageName3H1Bak", "PackageVersion3H1", "PackageVersion3H1Bak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "ShowUrl", "TargetUrl", "Appname1H1", "Pic1Img", "AndroiddownloadUrl1", "PackageName1H1", "PackageVersion1H1", "Appname2H1", "Pic2Img", "AndroiddownloadUrl2", "PackageName2H1", "PackageVersion2H1", "Appname3H1", "Pic3Img", "AndroiddownloadUrl3", "PackageName3H1", "PackageVersion3H1", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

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
            return TableCommand(aConn, "UPDATE " + JW_SeniorAndroidMulti.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorAndroidMulti.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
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
            string text = "INSERT INTO " + JW_SeniorAndroidMulti.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorAndroidMulti.TableName + " WHERE UUID=@SUUID;";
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
        // The union and full selects that BSeniorAndroidMulti's grid and list reads call; the first commit's
        // (DSeniorAndroidMulti.ChecksAndQueries) join other columns (PlanVoice, GroupNumber, PlayCount ...) and stay under #if.
        private static string TableColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_SeniorAndroidMulti.TableName + ".*";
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
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorAndroidMulti.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorAndroidMulti.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns());
            sbCmd.Append(" FROM " + JW_SeniorAndroidMulti.TableName + TableParentJoins());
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
                GetWhere(JW_SeniorAndroidMultiRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_SeniorAndroidMultiRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns() + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_SeniorAndroidMulti.TableName + TableParentJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_SeniorAndroidMulti.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }
        #endregion
    }
}
