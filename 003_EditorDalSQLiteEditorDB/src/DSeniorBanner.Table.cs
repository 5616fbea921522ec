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
    /// SeniorBanner数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorBanner
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorBanner hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorBanner : Basic.DBasic, ISeniorBanner
    {
        /// <summary>
        /// 获取新增命令; the values are set afterwards with SetParameter(aComm, aModel).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = "INSERT INTO " + JW_SeniorBanner.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,ShowUrl,ShowUrlBak,TargetUrl,TargetUrlBak,PicImg,PicImgBak,DescText,DescTextBak,SubpathH11,SubpathH11Bak,SubpathUrl1,SubpathUrl1Bak,SubpathH12,SubpathH12Bak,SubpathUrl2,SubpathUrl2Bak,SubpathH13,SubpathH13Bak,SubpathUrl3,SubpathUrl3Bak,Pause,PauseBak,Repeat,RepeatBak,Reason,PhoneLibRelationsBak,PhoneLibRelations,AppLibRelationsBak,AppLibRelations,ImageLibRelationsBak,ImageLibRelations,LastUpdateTime) VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@LocalStatus,@Tag,@TagBak,@Title,@TitleBak,@ShowUrl,@ShowUrlBak,@TargetUrl,@TargetUrlBak,@PicImg,@PicImgBak,@DescText,@DescTextBak,@SubpathH11,@SubpathH11Bak,@SubpathUrl1,@SubpathUrl1Bak,@SubpathH12,@SubpathH12Bak,@SubpathUrl2,@SubpathUrl2Bak,@SubpathH13,@SubpathH13Bak,@SubpathUrl3,@SubpathUrl3Bak,@Pause,@PauseBak,@Repeat,@RepeatBak,@Reason,@PhoneLibRelationsBak,@PhoneLibRelations,@AppLibRelationsBak,@AppLibRelations,@ImageLibRelationsBak,@ImageLibRelations,@LastUpdateTime);";
            return oRst;
        }

        /// <summary>
        /// 获取删除命令; a null or empty filter deletes every row of the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("DELETE FROM " + JW_SeniorBanner.TableName + " ");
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
            oRst.CommandText = "DELETE FROM " + JW_SeniorBanner.TableName + " WHERE UUID=@UUID;";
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
            sbCmd.Append("UPDATE " + JW_SeniorBanner.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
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
            sbCmd.Append("UPDATE " + JW_SeniorBanner.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
            sbCmd.Append(" WHERE UUID=@UUID");
            oPars.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            sbCmd.Append(";");
            DbCommand oRst = new SQLiteCommand();
            oRst.Connection = aConn;
            oRst.CommandText = sbCmd.ToString();
            oRst.Parameters.AddRange(oPars.ToArray());
            return oRst;
        }

        public void SetParameter(DbCommand aComm, JW_SeniorBanner aModel)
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
            SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
            SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
            SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
            SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
            SetParameter(aComm, @"SubpathH11", aModel.SqlGetSubpathH11());
            SetParameter(aComm, @"SubpathH11Bak", aModel.SqlGetSubpathH11Bak());
            SetParameter(aComm, @"SubpathUrl1", aModel.SqlGetSubpathUrl1());
            SetParameter(aComm, @"SubpathUrl1Bak", aModel.SqlGetSubpathUrl1Bak());
            SetParameter(aComm, @"SubpathH12", aModel.SqlGetSubpathH12());
            SetParameter(aComm, @"SubpathH12Bak", aModel.SqlGetSubpathH12Bak());
            SetParameter(aComm, @"SubpathUrl2", aModel.SqlGetSubpathUrl2());
            SetParameter(aComm, @"SubpathUrl2Bak", aModel.SqlGetSubpathUrl2Bak());
            SetParameter(aComm, @"SubpathH13", aModel.SqlGetSubpathH13());
            SetParameter(aComm, @"SubpathH13Bak", aModel.SqlGetSubpathH13Bak());
            SetParameter(aComm, @"SubpathUrl3", aModel.SqlGetSubpathUrl3());
            SetParameter(aComm, @"SubpathUrl3Bak", aModel.SqlGetSubpathUrl3Bak());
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
        public void SetParameter(DbCommand aComm, JW_SeniorBanner aModel, params string[] aColumns)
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
                    case @"PicImg":
                        SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
                        break;
                    case @"PicImgBak":
                        SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
                        break;
                    case @"DescText":
                        SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
                        break;
                    case @"DescTextBak":
                        SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
                        break;
                    case @"SubpathH11":
                        SetParameter(aComm, @"SubpathH11", aModel.SqlGetSubpathH11());
                        break;
                    case @"SubpathH11Bak":
                        SetParameter(aComm, @"SubpathH11Bak", aModel.SqlGetSubpathH11Bak());
                        break;
                    case @"SubpathUrl1":
                        SetParameter(aComm, @"SubpathUrl1", aModel.SqlGetSubpathUrl1());
                        break;
                    case @"SubpathUrl1Bak":
                        SetParameter(aComm, @"SubpathUrl1Bak", aModel.SqlGetSubpathUrl1Bak());
                        break;
                    case @"SubpathH12":
                        SetParameter(aComm, @"SubpathH12", aModel.SqlGetSubpathH12());
                        break;
                    case @"SubpathH12Bak":
                        SetParameter(aComm, @"SubpathH12Bak", aModel.SqlGetSubpathH12Bak());
                        break;
                    case @"SubpathUrl2":
                        SetParameter(aComm, @"SubpathUrl2", aModel.SqlGetSubpathUrl2());
                        break;
                    case @"SubpathUrl2Bak":
                        SetParameter(aComm, @"SubpathUrl2Bak", aModel.SqlGetSubpathUrl2Bak());
                        break;
                    case @"SubpathH13":
                        SetParameter(aComm, @"SubpathH13", aModel.SqlGetSubpathH13());
                        break;
                    case @"SubpathH13Bak":
                        SetParameter(aComm, @"SubpathH13Bak", aModel.SqlGetSubpathH13Bak());
                        break;
                    case @"SubpathUrl3":
                        SetParameter(aComm, @"SubpathUrl3", aModel.SqlGetSubpathUrl3());
                        break;
                    case @"SubpathUrl3Bak":
                        SetParameter(aComm, @"SubpathUrl3Bak", aModel.SqlGetSubpathUrl3Bak());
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
            return GetWhere(JW_SeniorBanner.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorBanner.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorBanner.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorBanner.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    

        #region 表命令 (standard commands that no first-commit piece of DSeniorBanner holds)
        private static readonly string[] mTableColumns = { "UUID", "ID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "ConflictsStatus", "RepeatStatus", "OnlineStatus", "LocalStatus", "Tag", "TagBak", "Title", "TitleBak", "ShowUrl", "ShowUrlBak", "TargetUrl", "TargetUrlBak", "PicImg", "PicImgBak", "DescText", "DescTextBak", "SubpathH11", "SubpathH11Bak", "SubpathUrl1", "SubpathUrl1Bak", "SubpathH12", "SubpathH12Bak", "SubpathUrl2", "SubpathUrl2Bak", "SubpathH13", "SubpathH13Bak", "SubpathUrl3", "SubpathUrl3Bak", "Pause", "PauseBak", "Repeat", "RepeatBak", "Reason", "PhoneLibRelationsBak", "PhoneLibRelations", "AppLibRelationsBak", "AppLibRelations", "ImageLibRelationsBak", "ImageLibRelations", "LastUpdateTime" };
        private static readonly string[] mTableEditColumns = { "Title", "ShowUrl", "TargetUrl", "PicImg", "DescText", "SubpathH11", "SubpathUrl1", "SubpathH12", "SubpathUrl2", "SubpathH13", "SubpathUrl3", "Pause", "Repeat", "PhoneLibRelations", "AppLibRelations", "ImageLibRelations" };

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
            return TableCommand(aConn, "REPLACE INTO " + JW_SeniorBanner.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") VALUES (" + string.Join(",", mTableColumns.Select(c => "@" + c)) + ");", null);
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
            return TableCommand(aConn, "UPDATE " + JW_SeniorBanner.TableName + " SET Tag=@DefaultTag WHERE UUID IN (" + inList + ") AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";", oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorBanner.TableName + " SET Tag=@DefaultTag WHERE UUID=@UUID AND Tag=@UpdateTag AND " + TableUnchangedCondition() + ";",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "UUID", Value = aIndex },
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
                    new SQLiteParameter { ParameterName = "UpdateTag", Value = (short)Editor.Domain.CommEnum.ETagType.Update },
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("UPDATE " + JW_SeniorBanner.TableName + " SET Tag=@DefaultTag" + string.Concat(mTableEditColumns.Select(c => "," + TableQ(c) + "=" + TableQ(c + "Bak"))) + " ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            sbCmd.Append(";");
            oPars.Add(new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default });
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            return TableCommand(aConn, "UPDATE " + JW_SeniorBanner.TableName + " SET Tag=@DefaultTag" + string.Concat(mTableEditColumns.Select(c => "," + TableQ(c) + "=" + TableQ(c + "Bak"))) + " WHERE UUID=@UUID;",
                new List<SQLiteParameter>
                {
                    new SQLiteParameter { ParameterName = "DefaultTag", Value = (short)Editor.Domain.CommEnum.ETagType.Default },
                    new SQLiteParameter { ParameterName = "UUID", Value = aUuid },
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
            string text = "INSERT INTO " + JW_SeniorBanner.TableName + "(" + string.Join(",", mTableColumns.Select(TableQ)) + ") SELECT "
                + string.Join(",", mTableColumns.Select(c => fixedValues.ContainsKey(c) ? fixedValues[c] : TableQ(c)))
                + " FROM " + JW_SeniorBanner.TableName + " WHERE UUID=@SUUID;";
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
        private static string TableColumnList(SqlColumn[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0)
            {
                return JW_SeniorBanner.TableName + ".*";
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
            return " LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorBanner.TableName + ".PlanUUID=" + JW_Plan.TableName + ".UUID"
                + " LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorBanner.TableName + ".GroupUUID=" + JW_Group.TableName + ".UUID ";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sbCmd = new StringBuilder();
            List<SQLiteParameter> oPars = new List<SQLiteParameter>();
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns());
            sbCmd.Append(" FROM " + JW_SeniorBanner.TableName + TableParentJoins());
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
                GetWhere(JW_SeniorBannerRpt.TableName, "ReportDate", ESqlConnectionSign.And, ESqlSearchSign.BetweenAnd, new string[2] { SqlClauseBuilder.FormatDate(aStartDate), SqlClauseBuilder.FormatDateTime(aEndDate) }, false, ""),
            };
            StringBuilder sbRpt = new StringBuilder();
            sbRpt.Append("SELECT ID,SUM(Click) AS RClick,SUM(Cost) AS RCost,SUM(Impression) AS RImpression,");
            sbRpt.Append("SUM(Click)*" + MyTools.CtrMultiples.ToString() + "/SUM(Impression) AS RCtr,SUM(Cost)/SUM(Click) AS RCpc");
            sbRpt.Append(" FROM " + JW_SeniorBannerRpt.TableName + " ");
            SqlClauseBuilder.AppendWhere(sbRpt, rptWheres, oPars);
            sbRpt.Append(" GROUP BY ID");
            sbCmd.Append("SELECT " + TableColumnList(aColumns) + "," + TableParentColumns() + ",Rpt.RClick,Rpt.RCost,Rpt.RImpression,Rpt.RCtr,Rpt.RCpc");
            sbCmd.Append(" FROM " + JW_SeniorBanner.TableName + TableParentJoins());
            sbCmd.Append(" LEFT JOIN (" + sbRpt.ToString() + ") Rpt ON " + JW_SeniorBanner.TableName + ".ID=Rpt.ID ");
            SqlClauseBuilder.AppendWhere(sbCmd, aWhere, oPars);
            SqlClauseBuilder.AppendGroupBy(sbCmd, aGroups);
            SqlClauseBuilder.AppendOrderBy(sbCmd, aSorts);
            sbCmd.Append(";");
            return TableCommand(aConn, sbCmd.ToString(), oPars);
        }
        #endregion
    }
}

