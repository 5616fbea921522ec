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
    /// SeniorTagText数据操作类: the table commands that the editor's logic calls through DalFactory.EditorDB.SeniorTagText
    /// and that no piece of the first commit holds; each only builds a command on the given
    /// connection, values travel as parameters. Columns: the values JW_SeniorTagText hands to SQL (SqlGetX).
    /// </summary>
    public partial class DSeniorTagText : Basic.DBasic, ISeniorTagText
    {
        public void SetParameter(DbCommand aComm, JW_SeniorTagText aModel)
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
            SetParameter(aComm, @"PicImg", aModel.SqlGetPicImg());
            SetParameter(aComm, @"PicImgBak", aModel.SqlGetPicImgBak());
            SetParameter(aComm, @"DescText", aModel.SqlGetDescText());
            SetParameter(aComm, @"DescTextBak", aModel.SqlGetDescTextBak());
            SetParameter(aComm, @"ShowUrl", aModel.SqlGetShowUrl());
            SetParameter(aComm, @"ShowUrlBak", aModel.SqlGetShowUrlBak());
            SetParameter(aComm, @"TargetUrl", aModel.SqlGetTargetUrl());
            SetParameter(aComm, @"TargetUrlBak", aModel.SqlGetTargetUrlBak());
            SetParameter(aComm, @"Tag1H1", aModel.SqlGetTag1H1());
            SetParameter(aComm, @"Tag1H1Bak", aModel.SqlGetTag1H1Bak());
            SetParameter(aComm, @"Text1", aModel.SqlGetText1());
            SetParameter(aComm, @"Text1Bak", aModel.SqlGetText1Bak());
            SetParameter(aComm, @"ProUrl1", aModel.SqlGetProUrl1());
            SetParameter(aComm, @"ProUrl1Bak", aModel.SqlGetProUrl1Bak());
            SetParameter(aComm, @"Tag2H1", aModel.SqlGetTag2H1());
            SetParameter(aComm, @"Tag2H1Bak", aModel.SqlGetTag2H1Bak());
            SetParameter(aComm, @"Text2", aModel.SqlGetText2());
            SetParameter(aComm, @"Text2Bak", aModel.SqlGetText2Bak());
            SetParameter(aComm, @"ProUrl2", aModel.SqlGetProUrl2());
            SetParameter(aComm, @"ProUrl2Bak", aModel.SqlGetProUrl2Bak());
            SetParameter(aComm, @"Tag3H1", aModel.SqlGetTag3H1());
            SetParameter(aComm, @"Tag3H1Bak", aModel.SqlGetTag3H1Bak());
            SetParameter(aComm, @"Text3", aModel.SqlGetText3());
            SetParameter(aComm, @"Text3Bak", aModel.SqlGetText3Bak());
            SetParameter(aComm, @"ProUrl3", aModel.SqlGetProUrl3());
            SetParameter(aComm, @"ProUrl3Bak", aModel.SqlGetProUrl3Bak());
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
        public void SetParameter(DbCommand aComm, JW_SeniorTagText aModel, params string[] aColumns)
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
                    case @"Tag1H1":
                        SetParameter(aComm, @"Tag1H1", aModel.SqlGetTag1H1());
                        break;
                    case @"Tag1H1Bak":
                        SetParameter(aComm, @"Tag1H1Bak", aModel.SqlGetTag1H1Bak());
                        break;
                    case @"Text1":
                        SetParameter(aComm, @"Text1", aModel.SqlGetText1());
                        break;
                    case @"Text1Bak":
                        SetParameter(aComm, @"Text1Bak", aModel.SqlGetText1Bak());
                        break;
                    case @"ProUrl1":
                        SetParameter(aComm, @"ProUrl1", aModel.SqlGetProUrl1());
                        break;
                    case @"ProUrl1Bak":
                        SetParameter(aComm, @"ProUrl1Bak", aModel.SqlGetProUrl1Bak());
                        break;
                    case @"Tag2H1":
                        SetParameter(aComm, @"Tag2H1", aModel.SqlGetTag2H1());
                        break;
                    case @"Tag2H1Bak":
                        SetParameter(aComm, @"Tag2H1Bak", aModel.SqlGetTag2H1Bak());
                        break;
                    case @"Text2":
                        SetParameter(aComm, @"Text2", aModel.SqlGetText2());
                        break;
                    case @"Text2Bak":
                        SetParameter(aComm, @"Text2Bak", aModel.SqlGetText2Bak());
                        break;
                    case @"ProUrl2":
                        SetParameter(aComm, @"ProUrl2", aModel.SqlGetProUrl2());
                        break;
                    case @"ProUrl2Bak":
                        SetParameter(aComm, @"ProUrl2Bak", aModel.SqlGetProUrl2Bak());
                        break;
                    case @"Tag3H1":
                        SetParameter(aComm, @"Tag3H1", aModel.SqlGetTag3H1());
                        break;
                    case @"Tag3H1Bak":
                        SetParameter(aComm, @"Tag3H1Bak", aModel.SqlGetTag3H1Bak());
                        break;
                    case @"Text3":
                        SetParameter(aComm, @"Text3", aModel.SqlGetText3());
                        break;
                    case @"Text3Bak":
                        SetParameter(aComm, @"Text3Bak", aModel.SqlGetText3Bak());
                        break;
                    case @"ProUrl3":
                        SetParameter(aComm, @"ProUrl3", aModel.SqlGetProUrl3());
                        break;
                    case @"ProUrl3Bak":
                        SetParameter(aComm, @"ProUrl3Bak", aModel.SqlGetProUrl3Bak());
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
            return GetWhere(JW_SeniorTagText.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(JW_SeniorTagText.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(JW_SeniorTagText.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }

        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(JW_SeniorTagText.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
        }
    }
}

