/*
 * Binds chosen fields of a JW_SeniorSupremeGoods model onto a database command as named
 * parameters. The caller supplies the command, the model and the column names its SQL needs. The
 * method walks those names in order and, for each one that matches a case, reads the value through
 * the model's matching SqlGet method. It then passes the name and value to the three-argument
 * SetParameter overload. Names with no case are skipped, so only recognised columns reach the
 * command, and the method itself reads nothing but its arguments.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantUsingDirective
// ReSharper disable InvertIf
#pragma warning disable 1591

namespace Editor.DalSQLite.EditorDB;

public partial class DSeniorSupremeGoods : Basic.DBasic, ISeniorSupremeGoods
{
    /// <summary>
    /// aColumns lets a caller bind just the columns its command text uses, for example an update
    /// that touches only Title and LastUpdateTime. Because it is a params array, names can be
    /// listed inline or passed as an existing array. Passing no names leaves the command untouched,
    /// while an explicit null array makes the foreach throw NullReferenceException before anything
    /// is bound.
    /// </summary>
    public void SetParameter(System.Data.Common.DbCommand aComm, JW_SeniorSupremeGoods aModel, params string[] aColumns)
    {
        // Parameters are bound in the order the names appear in aColumns, not in the order of the
        // cases below. Listing a name twice runs its case twice, so the name-and-value overload is
        // called twice with the same name; what that does to the command is up to that overload.
        // Matching uses a C# string switch, which is ordinal and case-sensitive: "title" or "Title
        // " matches nothing and is skipped without an error, as is a null entry.
        foreach (var s in aColumns)
            switch (s)
            {
                // Each case label and its parameter name come from the same nameof expression,
                // which yields the bare property name such as "UUID". Renaming a model property
                // renames both together and the switch still compiles. The parameter name changes
                // with it, though, so command text written against the old name would no longer
                // match.
                case nameof(JW_SeniorSupremeGoods.UUID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.UUID), aModel.SqlGetUUID());
                    break;
                // ID and UUID are separate cases, and asking for one does not bind the other. The
                // same holds for the PlanUUID/PlanID and GroupUUID/GroupID pairs below.
                case nameof(JW_SeniorSupremeGoods.ID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ID), aModel.SqlGetID());
                    break;
                case nameof(JW_SeniorSupremeGoods.PlanUUID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PlanUUID), aModel.SqlGetPlanUUID());
                    break;
                case nameof(JW_SeniorSupremeGoods.PlanID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PlanID), aModel.SqlGetPlanID());
                    break;
                case nameof(JW_SeniorSupremeGoods.GroupUUID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.GroupUUID), aModel.SqlGetGroupUUID());
                    break;
                case nameof(JW_SeniorSupremeGoods.GroupID):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.GroupID), aModel.SqlGetGroupID());
                    break;
                // Values are read through the model's SqlGet methods rather than straight from the
                // properties, so any turning of a property into a database value is done by those
                // methods, not by this switch.
                case nameof(JW_SeniorSupremeGoods.ConflictsStatus):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ConflictsStatus), aModel.SqlGetConflictsStatus());
                    break;
                case nameof(JW_SeniorSupremeGoods.RepeatStatus):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.RepeatStatus), aModel.SqlGetRepeatStatus());
                    break;
                case nameof(JW_SeniorSupremeGoods.OnlineStatus):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.OnlineStatus), aModel.SqlGetOnlineStatus());
                    break;
                case nameof(JW_SeniorSupremeGoods.LocalStatus):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.LocalStatus), aModel.SqlGetLocalStatus());
                    break;
                case nameof(JW_SeniorSupremeGoods.Tag):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.Tag), aModel.SqlGetTag());
                    break;
                // Most content fields come in pairs with a Bak twin, such as Title and TitleBak.
                // Each twin is its own column and its own case: with aColumns of {"Title",
                // "TitleBak", "Unknown"} the loop binds Title, then TitleBak, and ignores Unknown,
                // giving two calls in total.
                case nameof(JW_SeniorSupremeGoods.TagBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.TagBak), aModel.SqlGetTagBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.Title):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.Title), aModel.SqlGetTitle());
                    break;
                case nameof(JW_SeniorSupremeGoods.TitleBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.TitleBak), aModel.SqlGetTitleBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.DescText):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.DescText), aModel.SqlGetDescText());
                    break;
                case nameof(JW_SeniorSupremeGoods.DescTextBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.DescTextBak), aModel.SqlGetDescTextBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ShowUrl):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ShowUrl), aModel.SqlGetShowUrl());
                    break;
                case nameof(JW_SeniorSupremeGoods.ShowUrlBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ShowUrlBak), aModel.SqlGetShowUrlBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.TargetUrl):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.TargetUrl), aModel.SqlGetTargetUrl());
                    break;
                case nameof(JW_SeniorSupremeGoods.TargetUrlBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.TargetUrlBak), aModel.SqlGetTargetUrlBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle1):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle1), aModel.SqlGetPicTitle1());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle1Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle1Bak), aModel.SqlGetPicTitle1Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle2):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle2), aModel.SqlGetPicTitle2());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle2Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle2Bak), aModel.SqlGetPicTitle2Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle3):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle3), aModel.SqlGetPicTitle3());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicTitle3Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicTitle3Bak), aModel.SqlGetPicTitle3Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProTitle1):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProTitle1), aModel.SqlGetProTitle1());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProTitle1Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProTitle1Bak), aModel.SqlGetProTitle1Bak());
                    break;
                // ProPrice1 and its twin go through the same name-and-value overload as the text
                // fields, so any handling of their value type is left to SqlGetProPrice1 and that
                // overload.
                case nameof(JW_SeniorSupremeGoods.ProPrice1):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProPrice1), aModel.SqlGetProPrice1());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProPrice1Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProPrice1Bak), aModel.SqlGetProPrice1Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProUrl1):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProUrl1), aModel.SqlGetProUrl1());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProUrl1Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProUrl1Bak), aModel.SqlGetProUrl1Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProTitle2):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProTitle2), aModel.SqlGetProTitle2());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProTitle2Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProTitle2Bak), aModel.SqlGetProTitle2Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProPrice2):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProPrice2), aModel.SqlGetProPrice2());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProPrice2Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProPrice2Bak), aModel.SqlGetProPrice2Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProUrl2):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProUrl2), aModel.SqlGetProUrl2());
                    break;
                case nameof(JW_SeniorSupremeGoods.ProUrl2Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ProUrl2Bak), aModel.SqlGetProUrl2Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.CheckMore):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.CheckMore), aModel.SqlGetCheckMore());
                    break;
                case nameof(JW_SeniorSupremeGoods.CheckMoreBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.CheckMoreBak), aModel.SqlGetCheckMoreBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg1):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg1), aModel.SqlGetPicImg1());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg1Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg1Bak), aModel.SqlGetPicImg1Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg2):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg2), aModel.SqlGetPicImg2());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg2Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg2Bak), aModel.SqlGetPicImg2Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg3):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg3), aModel.SqlGetPicImg3());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg3Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg3Bak), aModel.SqlGetPicImg3Bak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg4):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg4), aModel.SqlGetPicImg4());
                    break;
                case nameof(JW_SeniorSupremeGoods.PicImg4Bak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PicImg4Bak), aModel.SqlGetPicImg4Bak());
                    break;
                // Pause, Repeat and their Bak twins follow the same pattern. Repeat is a different
                // column from RepeatStatus higher up, so each must be named on its own.
                case nameof(JW_SeniorSupremeGoods.Pause):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.Pause), aModel.SqlGetPause());
                    break;
                case nameof(JW_SeniorSupremeGoods.PauseBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PauseBak), aModel.SqlGetPauseBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.Repeat):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.Repeat), aModel.SqlGetRepeat());
                    break;
                case nameof(JW_SeniorSupremeGoods.RepeatBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.RepeatBak), aModel.SqlGetRepeatBak());
                    break;
                // Reason has no Bak twin in this switch, so only the one column can be bound for
                // it.
                case nameof(JW_SeniorSupremeGoods.Reason):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.Reason), aModel.SqlGetReason());
                    break;
                // In the library relation group the Bak case comes before its main case, unlike
                // the fields above. Binding order follows aColumns, so the order of these cases
                // has no effect on the command.
                case nameof(JW_SeniorSupremeGoods.PhoneLibRelationsBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PhoneLibRelationsBak), aModel.SqlGetPhoneLibRelationsBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.PhoneLibRelations):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.PhoneLibRelations), aModel.SqlGetPhoneLibRelations());
                    break;
                case nameof(JW_SeniorSupremeGoods.AppLibRelationsBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.AppLibRelationsBak), aModel.SqlGetAppLibRelationsBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.AppLibRelations):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.AppLibRelations), aModel.SqlGetAppLibRelations());
                    break;
                case nameof(JW_SeniorSupremeGoods.ImageLibRelationsBak):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ImageLibRelationsBak), aModel.SqlGetImageLibRelationsBak());
                    break;
                case nameof(JW_SeniorSupremeGoods.ImageLibRelations):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.ImageLibRelations), aModel.SqlGetImageLibRelations());
                    break;
                // LastUpdateTime is bound only when the caller lists it, and nothing here stamps
                // or refreshes it. A caller that wants it written must include the name and set
                // the value on the model first.
                case nameof(JW_SeniorSupremeGoods.LastUpdateTime):
                    SetParameter(aComm, nameof(JW_SeniorSupremeGoods.LastUpdateTime), aModel.SqlGetLastUpdateTime());
                    break;
            }
    }
}
