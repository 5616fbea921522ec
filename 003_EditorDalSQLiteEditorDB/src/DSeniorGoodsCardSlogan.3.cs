using System.Data.Common;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSlogan : DBasic, ISeniorGoodsCardSlogan
    {
        /// <summary>
        /// Binds one command parameter per name in aColumns, in the order given, so a partial
        /// update binds only the columns it touches. Each parameter takes the name of its column
        /// constant, so the SQL text must use those same names. An empty aColumns binds nothing. A
        /// name that matches no case falls through to default and is skipped without error, so a
        /// misspelt column leaves its parameter unbound rather than failing here.
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorGoodsCardSlogan aModel, params string[] aColumns)
        {
            foreach (var paraName in aColumns)
            {
                switch (paraName)
                {
                    // Each value comes from the model's SqlGet accessor for that field rather than
                    // the raw property, so the form stored in the database is whatever those
                    // accessors produce.
                    case AppConst.strF2_UUID: SetParameter(aComm, AppConst.strF2_UUID, aModel.SqlGetUUID()); break;
                    case AppConst.strF2_ID: SetParameter(aComm, AppConst.strF2_ID, aModel.SqlGetID()); break;
                    case AppConst.strF2_PlanUUID: SetParameter(aComm, AppConst.strF2_PlanUUID, aModel.SqlGetPlanUUID()); break;
                    case AppConst.strF2_PlanID: SetParameter(aComm, AppConst.strF2_PlanID, aModel.SqlGetPlanID()); break;
                    // The Belong columns take the model's group values, not a member named Belong.
                    // Renaming either side must keep this mapping.
                    case AppConst.strF2_BelongUUID: SetParameter(aComm, AppConst.strF2_BelongUUID, aModel.SqlGetGroupUUID()); break;
                    case AppConst.strF2_BelongID: SetParameter(aComm, AppConst.strF2_BelongID, aModel.SqlGetGroupID()); break;
                    case AppConst.strF2_ConflictsStatus: SetParameter(aComm, AppConst.strF2_ConflictsStatus, aModel.SqlGetConflictsStatus()); break;
                    case AppConst.strF2_RepeatStatus: SetParameter(aComm, AppConst.strF2_RepeatStatus, aModel.SqlGetRepeatStatus()); break;
                    case AppConst.strF2_OnlineStatus: SetParameter(aComm, AppConst.strF2_OnlineStatus, aModel.SqlGetOnlineStatus()); break;
                    case AppConst.strF2_LocalStatus: SetParameter(aComm, AppConst.strF2_LocalStatus, aModel.SqlGetLocalStatus()); break;
                    case AppConst.strF2_Tag: SetParameter(aComm, AppConst.strF2_Tag, aModel.SqlGetTag()); break;
                    case AppConst.strF2_TagBak: SetParameter(aComm, AppConst.strF2_TagBak, aModel.SqlGetTagBak()); break;
                    // Most fields come in pairs: the current value and its Bak copy. Each is bound
                    // only when its own name is requested, so asking for one does not bind the
                    // other.
                    case AppConst.strF2_Title: SetParameter(aComm, AppConst.strF2_Title, aModel.SqlGetTitle()); break;
                    case AppConst.strF2_TitleBak: SetParameter(aComm, AppConst.strF2_TitleBak, aModel.SqlGetTitleBak()); break;
                    case AppConst.strF2_ShowUrl: SetParameter(aComm, AppConst.strF2_ShowUrl, aModel.SqlGetShowUrl()); break;
                    case AppConst.strF2_ShowUrlBak: SetParameter(aComm, AppConst.strF2_ShowUrlBak, aModel.SqlGetShowUrlBak()); break;
                    case AppConst.strF2_TargetUrl: SetParameter(aComm, AppConst.strF2_TargetUrl, aModel.SqlGetTargetUrl()); break;
                    case AppConst.strF2_TargetUrlBak: SetParameter(aComm, AppConst.strF2_TargetUrlBak, aModel.SqlGetTargetUrlBak()); break;
                    // Product fields are numbered per product card: 1 for the first, 2 for the
                    // second. Each card has its title, description, H fields, price, URL and
                    // picture image, and each has a Bak copy.
                    case AppConst.strF2_ProTitle1: SetParameter(aComm, AppConst.strF2_ProTitle1, aModel.SqlGetProTitle1()); break;
                    case AppConst.strF2_ProTitle1Bak: SetParameter(aComm, AppConst.strF2_ProTitle1Bak, aModel.SqlGetProTitle1Bak()); break;
                    case AppConst.strF2_ProDesc1: SetParameter(aComm, AppConst.strF2_ProDesc1, aModel.SqlGetProDesc1()); break;
                    case AppConst.strF2_ProDesc1Bak: SetParameter(aComm, AppConst.strF2_ProDesc1Bak, aModel.SqlGetProDesc1Bak()); break;
                    case AppConst.strF2_ProH11: SetParameter(aComm, AppConst.strF2_ProH11, aModel.SqlGetProH11()); break;
                    case AppConst.strF2_ProH11Bak: SetParameter(aComm, AppConst.strF2_ProH11Bak, aModel.SqlGetProH11Bak()); break;
                    case AppConst.strF2_ProH12: SetParameter(aComm, AppConst.strF2_ProH12, aModel.SqlGetProH12()); break;
                    case AppConst.strF2_ProH12Bak: SetParameter(aComm, AppConst.strF2_ProH12Bak, aModel.SqlGetProH12Bak()); break;
                    case AppConst.strF2_ProPrice1: SetParameter(aComm, AppConst.strF2_ProPrice1, aModel.SqlGetProPrice1()); break;
                    case AppConst.strF2_ProPrice1Bak: SetParameter(aComm, AppConst.strF2_ProPrice1Bak, aModel.SqlGetProPrice1Bak()); break;
                    case AppConst.strF2_ProUrl1: SetParameter(aComm, AppConst.strF2_ProUrl1, aModel.SqlGetProUrl1()); break;
                    case AppConst.strF2_ProUrl1Bak: SetParameter(aComm, AppConst.strF2_ProUrl1Bak, aModel.SqlGetProUrl1Bak()); break;
                    case AppConst.strF2_ProPicImg1: SetParameter(aComm, AppConst.strF2_ProPicImg1, aModel.SqlGetProPicImg1()); break;
                    case AppConst.strF2_ProPicImg1Bak: SetParameter(aComm, AppConst.strF2_ProPicImg1Bak, aModel.SqlGetProPicImg1Bak()); break;
                    case AppConst.strF2_ProTitle2: SetParameter(aComm, AppConst.strF2_ProTitle2, aModel.SqlGetProTitle2()); break;
                    case AppConst.strF2_ProTitle2Bak: SetParameter(aComm, AppConst.strF2_ProTitle2Bak, aModel.SqlGetProTitle2Bak()); break;
                    case AppConst.strF2_ProDesc2: SetParameter(aComm, AppConst.strF2_ProDesc2, aModel.SqlGetProDesc2()); break;
                    case AppConst.strF2_ProDesc2Bak: SetParameter(aComm, AppConst.strF2_ProDesc2Bak, aModel.SqlGetProDesc2Bak()); break;
                    case AppConst.strF2_ProH21: SetParameter(aComm, AppConst.strF2_ProH21, aModel.SqlGetProH21()); break;
                    case AppConst.strF2_ProH21Bak: SetParameter(aComm, AppConst.strF2_ProH21Bak, aModel.SqlGetProH21Bak()); break;
                    case AppConst.strF2_ProH22: SetParameter(aComm, AppConst.strF2_ProH22, aModel.SqlGetProH22()); break;
                    case AppConst.strF2_ProH22Bak: SetParameter(aComm, AppConst.strF2_ProH22Bak, aModel.SqlGetProH22Bak()); break;
                    case AppConst.strF2_ProPrice2: SetParameter(aComm, AppConst.strF2_ProPrice2, aModel.SqlGetProPrice2()); break;
                    case AppConst.strF2_ProPrice2Bak: SetParameter(aComm, AppConst.strF2_ProPrice2Bak, aModel.SqlGetProPrice2Bak()); break;
                    case AppConst.strF2_ProUrl2: SetParameter(aComm, AppConst.strF2_ProUrl2, aModel.SqlGetProUrl2()); break;
                    case AppConst.strF2_ProUrl2Bak: SetParameter(aComm, AppConst.strF2_ProUrl2Bak, aModel.SqlGetProUrl2Bak()); break;
                    case AppConst.strF2_ProPicImg2: SetParameter(aComm, AppConst.strF2_ProPicImg2, aModel.SqlGetProPicImg2()); break;
                    case AppConst.strF2_ProPicImg2Bak: SetParameter(aComm, AppConst.strF2_ProPicImg2Bak, aModel.SqlGetProPicImg2Bak()); break;
                    case AppConst.strF2_Pause: SetParameter(aComm, AppConst.strF2_Pause, aModel.SqlGetPause()); break;
                    case AppConst.strF2_PauseBak: SetParameter(aComm, AppConst.strF2_PauseBak, aModel.SqlGetPauseBak()); break;
                    case AppConst.strF2_Repeat: SetParameter(aComm, AppConst.strF2_Repeat, aModel.SqlGetRepeat()); break;
                    case AppConst.strF2_RepeatBak: SetParameter(aComm, AppConst.strF2_RepeatBak, aModel.SqlGetRepeatBak()); break;
                    case AppConst.strF2_Reason: SetParameter(aComm, AppConst.strF2_Reason, aModel.SqlGetReason()); break;
                    // For the relations the Bak case is listed before the current one. The order
                    // of cases has no effect, since binding follows the order of aColumns.
                    case AppConst.strF2_PhoneLibRelationsBak: SetParameter(aComm, AppConst.strF2_PhoneLibRelationsBak, aModel.SqlGetPhoneLibRelationsBak()); break;
                    case AppConst.strF2_PhoneLibRelations: SetParameter(aComm, AppConst.strF2_PhoneLibRelations, aModel.SqlGetPhoneLibRelations()); break;
                    case AppConst.strF2_AppLibRelationsBak: SetParameter(aComm, AppConst.strF2_AppLibRelationsBak, aModel.SqlGetAppLibRelationsBak()); break;
                    case AppConst.strF2_AppLibRelations: SetParameter(aComm, AppConst.strF2_AppLibRelations, aModel.SqlGetAppLibRelations()); break;
                    case AppConst.strF2_ImageLibRelationsBak: SetParameter(aComm, AppConst.strF2_ImageLibRelationsBak, aModel.SqlGetImageLibRelationsBak()); break;
                    case AppConst.strF2_ImageLibRelations: SetParameter(aComm, AppConst.strF2_ImageLibRelations, aModel.SqlGetImageLibRelations()); break;
                    case AppConst.strF2_LastUpdateTime: SetParameter(aComm, AppConst.strF2_LastUpdateTime, aModel.SqlGetLastUpdateTime()); break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Always returns null; aConn and aParentUUID are not used. Callers of this entry type get
        /// no command for a repeat check.
        /// </summary>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// Always returns null, like the repeat check. No command is built for a conflict check on
        /// this entry type, and the arguments are not read.
        /// </summary>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
    }
}
