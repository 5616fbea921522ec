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
    /// Idea数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.Idea
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_Idea hands to SQL (SqlGetX).
    /// </summary>
    public partial class DIdea : Basic.DBasic, IIdea
    {
        /// <summary>
        /// 列的最大值; 0 on an empty table.
        /// </summary>
        public long GetMax(DbConnection aConn, string aColumn)
        {
            return MyConvert.ToLong(ExecuteScalar(aConn, "SELECT MAX(" + aColumn + ") FROM " + JW_Idea.TableName + ";"));
        }

        public void SetParameter(DbCommand aComm, JW_Idea aModel)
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
            SetParameter(aComm, @"Title", aModel.SqlGetTitle());
            SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
            SetParameter(aComm, @"Desc1", aModel.SqlGetDesc1());
            SetParameter(aComm, @"Desc1Bak", aModel.SqlGetDesc1Bak());
            SetParameter(aComm, @"Desc2", aModel.SqlGetDesc2());
            SetParameter(aComm, @"Desc2Bak", aModel.SqlGetDesc2Bak());
            SetParameter(aComm, @"MobileVisitUrl", aModel.SqlGetMobileVisitUrl());
            SetParameter(aComm, @"MobileVisitUrlBak", aModel.SqlGetMobileVisitUrlBak());
            SetParameter(aComm, @"VisitUrl", aModel.SqlGetVisitUrl());
            SetParameter(aComm, @"VisitUrlBak", aModel.SqlGetVisitUrlBak());
            SetParameter(aComm, @"MobileShowUrl", aModel.SqlGetMobileShowUrl());
            SetParameter(aComm, @"MobileShowUrlBak", aModel.SqlGetMobileShowUrlBak());
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"Pause", aModel.SqlGetPause());
            SetParameter(aComm, @"PauseBak", aModel.SqlGetPauseBak());
            SetParameter(aComm, @"Repeat", aModel.SqlGetRepeat());
            SetParameter(aComm, @"RepeatBak", aModel.SqlGetRepeatBak());
            SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
            SetParameter(aComm, @"IsMedical", aModel.SqlGetIsMedical());
            SetParameter(aComm, @"IsMedicalBak", aModel.SqlGetIsMedicalBak());
        }

        /// <summary>
        /// Sets only the named columns; unknown names are skipped.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_Idea aModel, params string[] aColumns)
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
                    case @"Title":
                        SetParameter(aComm, @"Title", aModel.SqlGetTitle());
                        break;
                    case @"TitleBak":
                        SetParameter(aComm, @"TitleBak", aModel.SqlGetTitleBak());
                        break;
                    case @"Desc1":
                        SetParameter(aComm, @"Desc1", aModel.SqlGetDesc1());
                        break;
                    case @"Desc1Bak":
                        SetParameter(aComm, @"Desc1Bak", aModel.SqlGetDesc1Bak());
                        break;
                    case @"Desc2":
                        SetParameter(aComm, @"Desc2", aModel.SqlGetDesc2());
                        break;
                    case @"Desc2Bak":
                        SetParameter(aComm, @"Desc2Bak", aModel.SqlGetDesc2Bak());
                        break;
                    case @"MobileVisitUrl":
                        SetParameter(aComm, @"MobileVisitUrl", aModel.SqlGetMobileVisitUrl());
                        break;
                    case @"MobileVisitUrlBak":
                        SetParameter(aComm, @"MobileVisitUrlBak", aModel.SqlGetMobileVisitUrlBak());
                        break;
                    case @"VisitUrl":
                        SetParameter(aComm, @"VisitUrl", aModel.SqlGetVisitUrl());
                        break;
                    case @"VisitUrlBak":
                        SetParameter(aComm, @"VisitUrlBak", aModel.SqlGetVisitUrlBak());
                        break;
                    case @"MobileShowUrl":
                        SetParameter(aComm, @"MobileShowUrl", aModel.SqlGetMobileShowUrl());
                        break;
                    case @"MobileShowUrlBak":
                        SetParameter(aComm, @"MobileShowUrlBak", aModel.SqlGetMobileShowUrlBak());
                        break;
                    case @"ShowUrl":
                        SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
                        break;
                    case @"ShowUrlBak":
                        SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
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
                    case @"LastUpdateTime":
                        SetParameter(aComm, @"LastUpdateTime", aModel.SqlGetLastUpdateTime());
                        break;
                    case @"IsMedical":
                        SetParameter(aComm, @"IsMedical", aModel.SqlGetIsMedical());
                        break;
                    case @"IsMedicalBak":
                        SetParameter(aComm, @"IsMedicalBak", aModel.SqlGetIsMedicalBak());
                        break;
                }
            }
        }

        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            return GetWhere(JW_Idea.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValue, false, "");
        }
    }
}

