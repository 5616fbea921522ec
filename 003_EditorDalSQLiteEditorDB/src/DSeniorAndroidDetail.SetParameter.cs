/*
 * Binds the values of a JW_SeniorAndroidDetail model onto the parameters of a DbCommand, but only
 * for the column names the caller asks for. The caller passes the command, the model and the
 * column names its SQL text uses. For each name, the method reads the value from the model's
 * matching SqlGet accessor and hands it to the inherited DBasic.SetParameter under that same name.
 * Values are bound in the order the names are given, and any name not in the switch is skipped
 * without error.
 */
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB {
    public partial class DSeniorAndroidDetail : DBasic, ISeniorAndroidDetail {

        /// <summary>
        /// The JIT is told never to inline this method, so it keeps its own frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_SeniorAndroidDetail aModel, params string[] aColumns) {

            // With no column names, the loop does nothing and the command is left as it was. A
            // null array makes foreach throw. A name given twice makes two calls to the base
            // method with the same name, and what that does depends on the base method.
            foreach (var item in aColumns) {
                // A C# string switch compares exactly and is case-sensitive. For example, "uuid"
                // or "Title " (with a trailing space) matches no case and goes to default. The
                // string that is matched is also the parameter name sent to the base method, so
                // the SQL must use these exact names.
                switch (item) {
                    // Each case calls the base method once and then breaks. For example, the call
                    // SetParameter(comm, model, "Title", "UUID") binds Title first and UUID
                    // second.
                    case "UUID": base.SetParameter(aComm, "UUID", aModel.SqlGetUUID()); break;
                    case "ID": base.SetParameter(aComm, "ID", aModel.SqlGetID()); break;
                    case "PlanUUID": base.SetParameter(aComm, "PlanUUID", aModel.SqlGetPlanUUID()); break;
                    case "PlanID": base.SetParameter(aComm, "PlanID", aModel.SqlGetPlanID()); break;
                    case "GroupUUID": base.SetParameter(aComm, "GroupUUID", aModel.SqlGetGroupUUID()); break;
                    case "GroupID": base.SetParameter(aComm, "GroupID", aModel.SqlGetGroupID()); break;
                    // The four status values bind like any other column; this method applies no
                    // check or conversion to them.
                    case "ConflictsStatus": base.SetParameter(aComm, "ConflictsStatus", aModel.SqlGetConflictsStatus()); break;
                    case "RepeatStatus": base.SetParameter(aComm, "RepeatStatus", aModel.SqlGetRepeatStatus()); break;
                    case "OnlineStatus": base.SetParameter(aComm, "OnlineStatus", aModel.SqlGetOnlineStatus()); break;
                    case "LocalStatus": base.SetParameter(aComm, "LocalStatus", aModel.SqlGetLocalStatus()); break;
                    case "Tag": base.SetParameter(aComm, "Tag", aModel.SqlGetTag()); break;
                    // Each field with a Bak companion is bound on its own. Asking for "Tag" does
                    // not also bind "TagBak"; the caller has to list both names when the SQL uses
                    // both.
                    case "TagBak": base.SetParameter(aComm, "TagBak", aModel.SqlGetTagBak()); break;
                    case "Title": base.SetParameter(aComm, "Title", aModel.SqlGetTitle()); break;
                    case "TitleBak": base.SetParameter(aComm, "TitleBak", aModel.SqlGetTitleBak()); break;
                    case "ShowUrl": base.SetParameter(aComm, "ShowUrl", aModel.SqlGetShowUrl()); break;
                    case "ShowUrlBak": base.SetParameter(aComm, "ShowUrlBak", aModel.SqlGetShowUrlBak()); break;
                    case "TargetUrl": base.SetParameter(aComm, "TargetUrl", aModel.SqlGetTargetUrl()); break;
                    case "TargetUrlBak": base.SetParameter(aComm, "TargetUrlBak", aModel.SqlGetTargetUrlBak()); break;
                    case "AppnameH1": base.SetParameter(aComm, "AppnameH1", aModel.SqlGetAppnameH1()); break;
                    case "AppnameH1Bak": base.SetParameter(aComm, "AppnameH1Bak", aModel.SqlGetAppnameH1Bak()); break;
                    case "AppdescText": base.SetParameter(aComm, "AppdescText", aModel.SqlGetAppdescText()); break;
                    case "AppdescTextBak": base.SetParameter(aComm, "AppdescTextBak", aModel.SqlGetAppdescTextBak()); break;
                    case "AppTag1": base.SetParameter(aComm, "AppTag1", aModel.SqlGetAppTag1()); break;
                    case "AppTag1Bak": base.SetParameter(aComm, "AppTag1Bak", aModel.SqlGetAppTag1Bak()); break;
                    case "AppTag2": base.SetParameter(aComm, "AppTag2", aModel.SqlGetAppTag2()); break;
                    case "AppTag2Bak": base.SetParameter(aComm, "AppTag2Bak", aModel.SqlGetAppTag2Bak()); break;
                    case "AppLongDescText": base.SetParameter(aComm, "AppLongDescText", aModel.SqlGetAppLongDescText()); break;
                    case "AppLongDescTextBak": base.SetParameter(aComm, "AppLongDescTextBak", aModel.SqlGetAppLongDescTextBak()); break;
                    // The seven image slots, PicImg and Pic1Img to Pic6Img, each with a Bak
                    // companion, take values only from their own accessors. No slot falls back to
                    // another when its value is empty.
                    case "PicImg": base.SetParameter(aComm, "PicImg", aModel.SqlGetPicImg()); break;
                    case "PicImgBak": base.SetParameter(aComm, "PicImgBak", aModel.SqlGetPicImgBak()); break;
                    case "Pic1Img": base.SetParameter(aComm, "Pic1Img", aModel.SqlGetPic1Img()); break;
                    case "Pic1ImgBak": base.SetParameter(aComm, "Pic1ImgBak", aModel.SqlGetPic1ImgBak()); break;
                    case "Pic2Img": base.SetParameter(aComm, "Pic2Img", aModel.SqlGetPic2Img()); break;
                    case "Pic2ImgBak": base.SetParameter(aComm, "Pic2ImgBak", aModel.SqlGetPic2ImgBak()); break;
                    case "Pic3Img": base.SetParameter(aComm, "Pic3Img", aModel.SqlGetPic3Img()); break;
                    case "Pic3ImgBak": base.SetParameter(aComm, "Pic3ImgBak", aModel.SqlGetPic3ImgBak()); break;
                    case "Pic4Img": base.SetParameter(aComm, "Pic4Img", aModel.SqlGetPic4Img()); break;
                    case "Pic4ImgBak": base.SetParameter(aComm, "Pic4ImgBak", aModel.SqlGetPic4ImgBak()); break;
                    case "Pic5Img": base.SetParameter(aComm, "Pic5Img", aModel.SqlGetPic5Img()); break;
                    case "Pic5ImgBak": base.SetParameter(aComm, "Pic5ImgBak", aModel.SqlGetPic5ImgBak()); break;
                    case "Pic6Img": base.SetParameter(aComm, "Pic6Img", aModel.SqlGetPic6Img()); break;
                    case "Pic6ImgBak": base.SetParameter(aComm, "Pic6ImgBak", aModel.SqlGetPic6ImgBak()); break;
                    case "AndroiddownloadUrl": base.SetParameter(aComm, "AndroiddownloadUrl", aModel.SqlGetAndroiddownloadUrl()); break;
                    case "AndroiddownloadUrlBak": base.SetParameter(aComm, "AndroiddownloadUrlBak", aModel.SqlGetAndroiddownloadUrlBak()); break;
                    case "PackageNameH1": base.SetParameter(aComm, "PackageNameH1", aModel.SqlGetPackageNameH1()); break;
                    case "PackageNameH1Bak": base.SetParameter(aComm, "PackageNameH1Bak", aModel.SqlGetPackageNameH1Bak()); break;
                    case "PackageVersionH1": base.SetParameter(aComm, "PackageVersionH1", aModel.SqlGetPackageVersionH1()); break;
                    case "PackageVersionH1Bak": base.SetParameter(aComm, "PackageVersionH1Bak", aModel.SqlGetPackageVersionH1Bak()); break;
                    case "Pause": base.SetParameter(aComm, "Pause", aModel.SqlGetPause()); break;
                    case "PauseBak": base.SetParameter(aComm, "PauseBak", aModel.SqlGetPauseBak()); break;
                    case "Repeat": base.SetParameter(aComm, "Repeat", aModel.SqlGetRepeat()); break;
                    case "RepeatBak": base.SetParameter(aComm, "RepeatBak", aModel.SqlGetRepeatBak()); break;
                    // Reason has no Bak companion in this switch, so a name like "ReasonBak" goes
                    // to default and nothing is bound for it.
                    case "Reason": base.SetParameter(aComm, "Reason", aModel.SqlGetReason()); break;
                    // For the three Relations pairs, the Bak case comes before the plain one. The
                    // order of cases does not change which case matches or the order of binding,
                    // since both follow aColumns.
                    case "PhoneLibRelationsBak": base.SetParameter(aComm, "PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak()); break;
                    case "PhoneLibRelations": base.SetParameter(aComm, "PhoneLibRelations", aModel.SqlGetPhoneLibRelations()); break;
                    case "AppLibRelationsBak": base.SetParameter(aComm, "AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak()); break;
                    case "AppLibRelations": base.SetParameter(aComm, "AppLibRelations", aModel.SqlGetAppLibRelations()); break;
                    case "ImageLibRelationsBak": base.SetParameter(aComm, "ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak()); break;
                    case "ImageLibRelations": base.SetParameter(aComm, "ImageLibRelations", aModel.SqlGetImageLibRelations()); break;
                    // LastUpdateTime is bound only when it is listed. This method never fills in a
                    // current time by itself.
                    case "LastUpdateTime": base.SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime()); break;
                    // Unknown names are ignored on purpose here. A misspelled column therefore
                    // gets no value from this method and raises no error at this point.
                    default:
                        break;
                }
            }
        }


    }
}
