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
    /// Keyword数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.Keyword
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_Keyword hands to SQL (SqlGetX).
    /// </summary>
    public partial class DKeyword : Basic.DBasic, IKeyword
    {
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
            sbCmd.Append("UPDATE " + JW_Keyword.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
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
            sbCmd.Append("UPDATE " + JW_Keyword.TableName + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c)));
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
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_Keyword.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_Keyword aModel)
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
            SetParameter(aComm, @"MobileOnlineStatus", aModel.SqlGetMobileOnlineStatus());
            SetParameter(aComm, @"LocalStatus", aModel.SqlGetLocalStatus());
            SetParameter(aComm, @"Tag", aModel.SqlGetTag());
            SetParameter(aComm, @"TagBak", aModel.SqlGetTagBak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"Word", aModel.SqlGetWord());
            SetParameter(aComm, @"WordBak", aModel.SqlGetWordBak());
            SetParameter(aComm, @"WordLength", aModel.SqlGetWordLength());
            SetParameter(aComm, @"WordLengthBak", aModel.SqlGetWordLengthBak());
            SetParameter(aComm, @"PinYin", aModel.SqlGetPinYin());
            SetParameter(aComm, @"PinYinBak", aModel.SqlGetPinYinBak());
            SetParameter(aComm, @"Price", aModel.SqlGetPrice());
            SetParameter(aComm, @"PriceBak", aModel.SqlGetPriceBak());
            SetParameter(aComm, @"VisitUrl", aModel.SqlGetVisitUrl());
            SetParameter(aComm, @"VisitUrlBak", aModel.SqlGetVisitUrlBak());
            SetParameter(aComm, @"MatchType", aModel.SqlGetMatchType());
            SetParameter(aComm, @"MatchTypeBak", aModel.SqlGetMatchTypeBak());
            SetParameter(aComm, @"MobileVisitUrl", aModel.SqlGetMobileVisitUrl());
            SetParameter(aComm, @"MobileVisitUrlBak", aModel.SqlGetMobileVisitUrlBak());
            SetParameter(aComm, @"Quality", aModel.SqlGetQuality());
            SetParameter(aComm, @"MobileQuality", aModel.SqlGetMobileQuality());
            SetParameter(aComm, @"PCLowestPrice", aModel.SqlGetPCLowestPrice());
            SetParameter(aComm, @"MobileLowestPrice", aModel.SqlGetMobileLowestPrice());
            SetParameter(aComm, @"LeftLowestPrice", aModel.SqlGetLeftLowestPrice());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
            SetParameter(aComm, @"RankMobile", aModel.SqlGetRankMobile());
            SetParameter(aComm, @"RankPC", aModel.SqlGetRankPC());
            SetParameter(aComm, @"PCLeftThreePrice", aModel.SqlGetPCLeftThreePrice());
            SetParameter(aComm, @"PCLeftPrice", aModel.SqlGetPCLeftPrice());
            SetParameter(aComm, @"RankTime", aModel.SqlGetRankTime());
            SetParameter(aComm, @"RankRegion", aModel.SqlGetRankRegion());
            SetParameter(aComm, @"Tab", aModel.SqlGetTab());
            SetParameter(aComm, @"Tabs", aModel.SqlGetTabs());
            SetParameter(aComm, @"OnlineTabs", aModel.SqlGetOnlineTabs());
            SetParameter(aComm, @"OnlineTabsBak", aModel.SqlGetOnlineTabsBak());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Keyword aModel, params string[] aColumns)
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
                    case @"MobileOnlineStatus":
                        SetParameter(aComm, @"MobileOnlineStatus", aModel.SqlGetMobileOnlineStatus());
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
                    case @"Word":
                        SetParameter(aComm, @"Word", aModel.SqlGetWord());
                        break;
                    case @"WordBak":
                        SetParameter(aComm, @"WordBak", aModel.SqlGetWordBak());
                        break;
                    case @"WordLength":
                        SetParameter(aComm, @"WordLength", aModel.SqlGetWordLength());
                        break;
                    case @"WordLengthBak":
                        SetParameter(aComm, @"WordLengthBak", aModel.SqlGetWordLengthBak());
                        break;
                    case @"PinYin":
                        SetParameter(aComm, @"PinYin", aModel.SqlGetPinYin());
                        break;
                    case @"PinYinBak":
                        SetParameter(aComm, @"PinYinBak", aModel.SqlGetPinYinBak());
                        break;
                    case @"Price":
                        SetParameter(aComm, @"Price", aModel.SqlGetPrice());
                        break;
                    case @"PriceBak":
                        SetParameter(aComm, @"PriceBak", aModel.SqlGetPriceBak());
                        break;
                    case @"VisitUrl":
                        SetParameter(aComm, @"VisitUrl", aModel.SqlGetVisitUrl());
                        break;
                    case @"VisitUrlBak":
                        SetParameter(aComm, @"VisitUrlBak", aModel.SqlGetVisitUrlBak());
                        break;
                    case @"MatchType":
                        SetParameter(aComm, @"MatchType", aModel.SqlGetMatchType());
                        break;
                    case @"MatchTypeBak":
                        SetParameter(aComm, @"MatchTypeBak", aModel.SqlGetMatchTypeBak());
                        break;
                    case @"MobileVisitUrl":
                        SetParameter(aComm, @"MobileVisitUrl", aModel.SqlGetMobileVisitUrl());
                        break;
                    case @"MobileVisitUrlBak":
                        SetParameter(aComm, @"MobileVisitUrlBak", aModel.SqlGetMobileVisitUrlBak());
                        break;
                    case @"Quality":
                        SetParameter(aComm, @"Quality", aModel.SqlGetQuality());
                        break;
                    case @"MobileQuality":
                        SetParameter(aComm, @"MobileQuality", aModel.SqlGetMobileQuality());
                        break;
                    case @"PCLowestPrice":
                        SetParameter(aComm, @"PCLowestPrice", aModel.SqlGetPCLowestPrice());
                        break;
                    case @"MobileLowestPrice":
                        SetParameter(aComm, @"MobileLowestPrice", aModel.SqlGetMobileLowestPrice());
                        break;
                    case @"LeftLowestPrice":
                        SetParameter(aComm, @"LeftLowestPrice", aModel.SqlGetLeftLowestPrice());
                        break;
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                    case @"RankMobile":
                        SetParameter(aComm, @"RankMobile", aModel.SqlGetRankMobile());
                        break;
                    case @"RankPC":
                        SetParameter(aComm, @"RankPC", aModel.SqlGetRankPC());
                        break;
                    case @"PCLeftThreePrice":
                        SetParameter(aComm, @"PCLeftThreePrice", aModel.SqlGetPCLeftThreePrice());
                        break;
                    case @"PCLeftPrice":
                        SetParameter(aComm, @"PCLeftPrice", aModel.SqlGetPCLeftPrice());
                        break;
                    case @"RankTime":
                        SetParameter(aComm, @"RankTime", aModel.SqlGetRankTime());
                        break;
                    case @"RankRegion":
                        SetParameter(aComm, @"RankRegion", aModel.SqlGetRankRegion());
                        break;
                    case @"Tab":
                        SetParameter(aComm, @"Tab", aModel.SqlGetTab());
                        break;
                    case @"Tabs":
                        SetParameter(aComm, @"Tabs", aModel.SqlGetTabs());
                        break;
                    case @"OnlineTabs":
                        SetParameter(aComm, @"OnlineTabs", aModel.SqlGetOnlineTabs());
                        break;
                    case @"OnlineTabsBak":
                        SetParameter(aComm, @"OnlineTabsBak", aModel.SqlGetOnlineTabsBak());
                        break;
                }
            }
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Keyword.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Keyword.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Keyword.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Keyword.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Keyword.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        /// <summary>
        /// aTag is written into the statement as given (a condition with no column).
        /// </summary>
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            return GetWhere(JW_Keyword.TableName, string.Empty, aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
        }
    }
}

