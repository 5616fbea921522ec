/*
 * Copies field values from a JW_SeniorGoodsCardSlogan model into the parameters of a DbCommand, as
 * part of the DSeniorGoodsCardSlogan data-access class, which derives from DBasic and implements
 * ISeniorGoodsCardSlogan. The caller names the columns it wants. Each name is matched against the
 * column-name constants in CSeniorGoodsCardSlogan and passed to the three-argument SetParameter
 * overload, together with the value from the model's SqlGet accessor for that column. Control runs
 * once through the requested names in order and keeps no state between calls. It does not create,
 * open or run the command. The two validation-command methods build nothing and return null.
 */
using System.Data.Common;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSlogan : DBasic, ISeniorGoodsCardSlogan
    {
        /// <summary>
        /// Fills aComm with parameters from aModel for exactly the column names the caller lists,
        /// so one model can feed a statement that uses only some of the columns. Parameters are
        /// bound in aColumns order, with one call to the three-argument SetParameter per recognised
        /// name. For example, with columns Title then ID, the overload runs first for Title with
        /// SqlGetTitle() and then for ID with SqlGetID().
        /// </summary>
        public void SetParameter(DbCommand aComm, JW_SeniorGoodsCardSlogan aModel, params string[] aColumns)
        {
            // An empty aColumns binds nothing and leaves aComm as it was. A null array passed
            // explicitly makes foreach throw NullReferenceException. A name repeated in aColumns
            // goes through the overload once for each occurrence.
            foreach (var paraName in aColumns)
            {
                // A switch on strings needs the CSeniorGoodsCardSlogan members to be constants,
                // and the compiler rejects duplicate case labels, so each column name maps to
                // exactly one getter. Matching is exact and case-sensitive, and the order of the
                // cases has no effect on which one matches.
                switch (paraName)
                {
                    // Each case passes its own case label as the parameter name, so the overload
                    // always receives the column name the caller asked for, paired with the value
                    // from the matching SqlGet accessor on aModel.
                    case CSeniorGoodsCardSlogan.UUID: SetParameter(aComm, CSeniorGoodsCardSlogan.UUID, aModel.SqlGetUUID()); break;
                    case CSeniorGoodsCardSlogan.ID: SetParameter(aComm, CSeniorGoodsCardSlogan.ID, aModel.SqlGetID()); break;
                    case CSeniorGoodsCardSlogan.PlanUUID: SetParameter(aComm, CSeniorGoodsCardSlogan.PlanUUID, aModel.SqlGetPlanUUID()); break;
                    case CSeniorGoodsCardSlogan.PlanID: SetParameter(aComm, CSeniorGoodsCardSlogan.PlanID, aModel.SqlGetPlanID()); break;
                    case CSeniorGoodsCardSlogan.GroupUUID: SetParameter(aComm, CSeniorGoodsCardSlogan.GroupUUID, aModel.SqlGetGroupUUID()); break;
                    case CSeniorGoodsCardSlogan.GroupID: SetParameter(aComm, CSeniorGoodsCardSlogan.GroupID, aModel.SqlGetGroupID()); break;
                    case CSeniorGoodsCardSlogan.ConflictsStatus: SetParameter(aComm, CSeniorGoodsCardSlogan.ConflictsStatus, aModel.SqlGetConflictsStatus()); break;
                    case CSeniorGoodsCardSlogan.RepeatStatus: SetParameter(aComm, CSeniorGoodsCardSlogan.RepeatStatus, aModel.SqlGetRepeatStatus()); break;
                    case CSeniorGoodsCardSlogan.OnlineStatus: SetParameter(aComm, CSeniorGoodsCardSlogan.OnlineStatus, aModel.SqlGetOnlineStatus()); break;
                    case CSeniorGoodsCardSlogan.LocalStatus: SetParameter(aComm, CSeniorGoodsCardSlogan.LocalStatus, aModel.SqlGetLocalStatus()); break;
                    case CSeniorGoodsCardSlogan.Tag: SetParameter(aComm, CSeniorGoodsCardSlogan.Tag, aModel.SqlGetTag()); break;
                    // Each column and its Bak counterpart are separate cases. Asking for Tag does
                    // not bind TagBak, so a caller that writes both must list both names.
                    case CSeniorGoodsCardSlogan.TagBak: SetParameter(aComm, CSeniorGoodsCardSlogan.TagBak, aModel.SqlGetTagBak()); break;
                    case CSeniorGoodsCardSlogan.Title: SetParameter(aComm, CSeniorGoodsCardSlogan.Title, aModel.SqlGetTitle()); break;
                    case CSeniorGoodsCardSlogan.TitleBak: SetParameter(aComm, CSeniorGoodsCardSlogan.TitleBak, aModel.SqlGetTitleBak()); break;
                    case CSeniorGoodsCardSlogan.ShowUrl: SetParameter(aComm, CSeniorGoodsCardSlogan.ShowUrl, aModel.SqlGetShowUrl()); break;
                    case CSeniorGoodsCardSlogan.ShowUrlBak: SetParameter(aComm, CSeniorGoodsCardSlogan.ShowUrlBak, aModel.SqlGetShowUrlBak()); break;
                    case CSeniorGoodsCardSlogan.TargetUrl: SetParameter(aComm, CSeniorGoodsCardSlogan.TargetUrl, aModel.SqlGetTargetUrl()); break;
                    case CSeniorGoodsCardSlogan.TargetUrlBak: SetParameter(aComm, CSeniorGoodsCardSlogan.TargetUrlBak, aModel.SqlGetTargetUrlBak()); break;
                    case CSeniorGoodsCardSlogan.ProTitle1: SetParameter(aComm, CSeniorGoodsCardSlogan.ProTitle1, aModel.SqlGetProTitle1()); break;
                    case CSeniorGoodsCardSlogan.ProTitle1Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProTitle1Bak, aModel.SqlGetProTitle1Bak()); break;
                    case CSeniorGoodsCardSlogan.ProDesc1: SetParameter(aComm, CSeniorGoodsCardSlogan.ProDesc1, aModel.SqlGetProDesc1()); break;
                    case CSeniorGoodsCardSlogan.ProDesc1Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProDesc1Bak, aModel.SqlGetProDesc1Bak()); break;
                    case CSeniorGoodsCardSlogan.ProH11: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH11, aModel.SqlGetProH11()); break;
                    case CSeniorGoodsCardSlogan.ProH11Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH11Bak, aModel.SqlGetProH11Bak()); break;
                    case CSeniorGoodsCardSlogan.ProH12: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH12, aModel.SqlGetProH12()); break;
                    case CSeniorGoodsCardSlogan.ProH12Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH12Bak, aModel.SqlGetProH12Bak()); break;
                    case CSeniorGoodsCardSlogan.ProPrice1: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPrice1, aModel.SqlGetProPrice1()); break;
                    case CSeniorGoodsCardSlogan.ProPrice1Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPrice1Bak, aModel.SqlGetProPrice1Bak()); break;
                    case CSeniorGoodsCardSlogan.ProUrl1: SetParameter(aComm, CSeniorGoodsCardSlogan.ProUrl1, aModel.SqlGetProUrl1()); break;
                    case CSeniorGoodsCardSlogan.ProUrl1Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProUrl1Bak, aModel.SqlGetProUrl1Bak()); break;
                    case CSeniorGoodsCardSlogan.ProPicImg1: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPicImg1, aModel.SqlGetProPicImg1()); break;
                    case CSeniorGoodsCardSlogan.ProPicImg1Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPicImg1Bak, aModel.SqlGetProPicImg1Bak()); break;
                    case CSeniorGoodsCardSlogan.ProTitle2: SetParameter(aComm, CSeniorGoodsCardSlogan.ProTitle2, aModel.SqlGetProTitle2()); break;
                    case CSeniorGoodsCardSlogan.ProTitle2Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProTitle2Bak, aModel.SqlGetProTitle2Bak()); break;
                    case CSeniorGoodsCardSlogan.ProDesc2: SetParameter(aComm, CSeniorGoodsCardSlogan.ProDesc2, aModel.SqlGetProDesc2()); break;
                    case CSeniorGoodsCardSlogan.ProDesc2Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProDesc2Bak, aModel.SqlGetProDesc2Bak()); break;
                    case CSeniorGoodsCardSlogan.ProH21: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH21, aModel.SqlGetProH21()); break;
                    case CSeniorGoodsCardSlogan.ProH21Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH21Bak, aModel.SqlGetProH21Bak()); break;
                    case CSeniorGoodsCardSlogan.ProH22: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH22, aModel.SqlGetProH22()); break;
                    case CSeniorGoodsCardSlogan.ProH22Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProH22Bak, aModel.SqlGetProH22Bak()); break;
                    case CSeniorGoodsCardSlogan.ProPrice2: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPrice2, aModel.SqlGetProPrice2()); break;
                    case CSeniorGoodsCardSlogan.ProPrice2Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPrice2Bak, aModel.SqlGetProPrice2Bak()); break;
                    case CSeniorGoodsCardSlogan.ProUrl2: SetParameter(aComm, CSeniorGoodsCardSlogan.ProUrl2, aModel.SqlGetProUrl2()); break;
                    case CSeniorGoodsCardSlogan.ProUrl2Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProUrl2Bak, aModel.SqlGetProUrl2Bak()); break;
                    case CSeniorGoodsCardSlogan.ProPicImg2: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPicImg2, aModel.SqlGetProPicImg2()); break;
                    case CSeniorGoodsCardSlogan.ProPicImg2Bak: SetParameter(aComm, CSeniorGoodsCardSlogan.ProPicImg2Bak, aModel.SqlGetProPicImg2Bak()); break;
                    case CSeniorGoodsCardSlogan.Pause: SetParameter(aComm, CSeniorGoodsCardSlogan.Pause, aModel.SqlGetPause()); break;
                    case CSeniorGoodsCardSlogan.PauseBak: SetParameter(aComm, CSeniorGoodsCardSlogan.PauseBak, aModel.SqlGetPauseBak()); break;
                    case CSeniorGoodsCardSlogan.Repeat: SetParameter(aComm, CSeniorGoodsCardSlogan.Repeat, aModel.SqlGetRepeat()); break;
                    case CSeniorGoodsCardSlogan.RepeatBak: SetParameter(aComm, CSeniorGoodsCardSlogan.RepeatBak, aModel.SqlGetRepeatBak()); break;
                    case CSeniorGoodsCardSlogan.Reason: SetParameter(aComm, CSeniorGoodsCardSlogan.Reason, aModel.SqlGetReason()); break;
                    // Here the Bak case comes before its pair, unlike the columns above. Because a
                    // string switch picks by exact value, this ordering changes nothing.
                    case CSeniorGoodsCardSlogan.PhoneLibRelationsBak: SetParameter(aComm, CSeniorGoodsCardSlogan.PhoneLibRelationsBak, aModel.SqlGetPhoneLibRelationsBak()); break;
                    case CSeniorGoodsCardSlogan.PhoneLibRelations: SetParameter(aComm, CSeniorGoodsCardSlogan.PhoneLibRelations, aModel.SqlGetPhoneLibRelations()); break;
                    case CSeniorGoodsCardSlogan.AppLibRelationsBak: SetParameter(aComm, CSeniorGoodsCardSlogan.AppLibRelationsBak, aModel.SqlGetAppLibRelationsBak()); break;
                    case CSeniorGoodsCardSlogan.AppLibRelations: SetParameter(aComm, CSeniorGoodsCardSlogan.AppLibRelations, aModel.SqlGetAppLibRelations()); break;
                    case CSeniorGoodsCardSlogan.ImageLibRelationsBak: SetParameter(aComm, CSeniorGoodsCardSlogan.ImageLibRelationsBak, aModel.SqlGetImageLibRelationsBak()); break;
                    case CSeniorGoodsCardSlogan.ImageLibRelations: SetParameter(aComm, CSeniorGoodsCardSlogan.ImageLibRelations, aModel.SqlGetImageLibRelations()); break;
                    // LastUpdateTime is bound only when named, like every other column. The value
                    // comes from aModel, so this method does not stamp the current time itself.
                    case CSeniorGoodsCardSlogan.LastUpdateTime: SetParameter(aComm, CSeniorGoodsCardSlogan.LastUpdateTime, aModel.SqlGetLastUpdateTime()); break;
                    // Any name with no matching constant, including a null entry, falls here and
                    // is skipped without error. A misspelled column therefore leaves its parameter
                    // unset instead of failing at this point.
                    default: break;
                }
            }
        }

        /// <summary>
        /// Ignores aConn and aParentUUID and returns null, so a caller gets no command to run for
        /// the repeat check, whatever it passes in.
        /// </summary>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// Same shape as GetRepeatValidCommand: both arguments are unused and the result is null.
        /// </summary>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }
    }
}
