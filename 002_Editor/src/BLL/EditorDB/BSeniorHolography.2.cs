using Editor.Domain.SQL.Model;
using System.Runtime.CompilerServices;
using System.Web;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.DalInterface;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame, so exceptions logged from here show it in
        /// the stack trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorHolography aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target is skipped before the reader is touched, so nothing is read or
                // logged in that case.
                if (aTargetModel == null)
                {
                    return;
                }
                // A null or empty column list means "read the whole row". In that case every field
                // name below must be a column of the result set, because the reader indexer throws
                // on an unknown name and the catch below ends the fill early. Pass explicit
                // columns when the query selects only some fields.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The whole-row path sets fields in a fixed sequence. An exception at any step
                    // leaves the later fields untouched, so any step that depends on an earlier
                    // one must stay after it.
                    aTargetModel.SqlSetUUID(aReader[(FiledNames.UUID)]);
                    aTargetModel.SqlSetID(aReader[(FiledNames.ID)]);
                    aTargetModel.SqlSetPlanUUID(aReader[(FiledNames.PlanUUID)]);
                    aTargetModel.SqlSetPlanID(aReader[(FiledNames.PlanID)]);
                    aTargetModel.SqlSetGroupUUID(aReader[(FiledNames.GroupUUID)]);
                    aTargetModel.SqlSetGroupID(aReader[(FiledNames.GroupID)]);
                    aTargetModel.SqlSetConflictsStatus(aReader[(FiledNames.ConflictsStatus)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[(FiledNames.RepeatStatus)]);
                    aTargetModel.SqlSetOnlineStatus(aReader[(FiledNames.OnlineStatus)]);
                    aTargetModel.SqlSetLocalStatus(aReader[(FiledNames.LocalStatus)]);
                    aTargetModel.SqlSetTag(aReader[(FiledNames.Tag)]);
                    aTargetModel.SqlSetTagBak(aReader[(FiledNames.TagBak)]);
                    aTargetModel.SqlSetTitle(aReader[(FiledNames.Title)]);
                    aTargetModel.SqlSetTitleBak(aReader[(FiledNames.TitleBak)]);
                    aTargetModel.SqlSetPicImg(aReader[(FiledNames.PicImg)]);
                    aTargetModel.SqlSetPicImgBak(aReader[(FiledNames.PicImgBak)]);
                    aTargetModel.SqlSetDescText(aReader[(FiledNames.DescText)]);
                    aTargetModel.SqlSetDescTextBak(aReader[(FiledNames.DescTextBak)]);
                    aTargetModel.SqlSetShowUrl(aReader[(FiledNames.ShowUrl)]);
                    aTargetModel.SqlSetShowUrlBak(aReader[(FiledNames.ShowUrlBak)]);
                    aTargetModel.SqlSetTargetUrl(aReader[(FiledNames.TargetUrl)]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[(FiledNames.TargetUrlBak)]);
                    aTargetModel.SqlSetPrice(aReader[(FiledNames.Price)]);
                    aTargetModel.SqlSetPriceBak(aReader[(FiledNames.PriceBak)]);
                    aTargetModel.SqlSetAttribute2(aReader[(FiledNames.Attribute2)]);
                    aTargetModel.SqlSetAttribute2Bak(aReader[(FiledNames.Attribute2Bak)]);
                    aTargetModel.SqlSetText2(aReader[(FiledNames.Text2)]);
                    aTargetModel.SqlSetText2Bak(aReader[(FiledNames.Text2Bak)]);
                    aTargetModel.SqlSetAttribute3(aReader[(FiledNames.Attribute3)]);
                    aTargetModel.SqlSetAttribute3Bak(aReader[(FiledNames.Attribute3Bak)]);
                    aTargetModel.SqlSetText3(aReader[(FiledNames.Text3)]);
                    aTargetModel.SqlSetText3Bak(aReader[(FiledNames.Text3Bak)]);
                    aTargetModel.SqlSetProUrl(aReader[(FiledNames.ProUrl)]);
                    aTargetModel.SqlSetProUrlBak(aReader[(FiledNames.ProUrlBak)]);
                    aTargetModel.SqlSetPause(aReader[(FiledNames.Pause)]);
                    aTargetModel.SqlSetPauseBak(aReader[(FiledNames.PauseBak)]);
                    aTargetModel.SqlSetRepeat(aReader[(FiledNames.Repeat)]);
                    aTargetModel.SqlSetRepeatBak(aReader[(FiledNames.RepeatBak)]);
                    aTargetModel.SqlSetReason(aReader[(FiledNames.Reason)]);
                    // The backup relation column is read before its live counterpart here and in
                    // the switch. No shown code depends on that order.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[(FiledNames.PhoneLibRelationsBak)]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[(FiledNames.PhoneLibRelations)]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[(FiledNames.AppLibRelationsBak)]);
                    aTargetModel.SqlSetAppLibRelations(aReader[(FiledNames.AppLibRelations)]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[(FiledNames.ImageLibRelationsBak)]);
                    aTargetModel.SqlSetImageLibRelations(aReader[(FiledNames.ImageLibRelations)]);
                    // LastUpdateTime is set last, so a partial fill caused by an earlier failure
                    // never updates it.
                    aTargetModel.SqlSetLastUpdateTime(aReader[(FiledNames.LastUpdateTime)]);
                }
                else
                {
                    // Columns are applied in the order given. Fields whose column is not requested
                    // keep whatever the model already held, so callers can refresh part of an
                    // existing record without clearing the rest.
                    foreach (var item in aColumns)
                    {
                        // The raw reader value is handed on unconverted. It may be DBNull or a
                        // SQLite storage type such as long or string, and each SqlSet method
                        // handles that conversion.
                        Object read_Value = null;
                        // The value is read before the switch, so every requested name must exist
                        // in the reader even if no case handles it. A name with no matching case
                        // is read and then ignored. A name listed twice is applied twice, and the
                        // later read wins.
                        read_Value = aReader[item.ColumnName];
                        // Case labels must be compile-time constants, so the FiledNames members
                        // used here have to stay const strings. The match is an ordinal,
                        // case-sensitive comparison, so a requested column name must use exactly
                        // the same casing as the constant.
                        switch (item.ColumnName)
                        {
                            case (FiledNames.UUID):
                                aTargetModel.SqlSetUUID(read_Value);
                                break;
                            case (FiledNames.ID):
                                aTargetModel.SqlSetID(read_Value);
                                break;
                            case (FiledNames.PlanUUID):
                                aTargetModel.SqlSetPlanUUID(read_Value);
                                break;
                            case (FiledNames.PlanID):
                                aTargetModel.SqlSetPlanID(read_Value);
                                break;
                            case (FiledNames.GroupUUID):
                                aTargetModel.SqlSetGroupUUID(read_Value);
                                break;
                            case (FiledNames.GroupID):
                                aTargetModel.SqlSetGroupID(read_Value);
                                break;
                            case (FiledNames.ConflictsStatus):
                                aTargetModel.SqlSetConflictsStatus(read_Value);
                                break;
                            case (FiledNames.RepeatStatus):
                                aTargetModel.SqlSetRepeatStatus(read_Value);
                                break;
                            case (FiledNames.OnlineStatus):
                                aTargetModel.SqlSetOnlineStatus(read_Value);
                                break;
                            case (FiledNames.LocalStatus):
                                aTargetModel.SqlSetLocalStatus(read_Value);
                                break;
                            case (FiledNames.Tag):
                                aTargetModel.SqlSetTag(read_Value);
                                break;
                            case (FiledNames.TagBak):
                                aTargetModel.SqlSetTagBak(read_Value);
                                break;
                            case (FiledNames.Title):
                                aTargetModel.SqlSetTitle(read_Value);
                                break;
                            case (FiledNames.TitleBak):
                                aTargetModel.SqlSetTitleBak(read_Value);
                                break;
                            case (FiledNames.PicImg):
                                aTargetModel.SqlSetPicImg(read_Value);
                                break;
                            case (FiledNames.PicImgBak):
                                aTargetModel.SqlSetPicImgBak(read_Value);
                                break;
                            case (FiledNames.DescText):
                                aTargetModel.SqlSetDescText(read_Value);
                                break;
                            case (FiledNames.DescTextBak):
                                aTargetModel.SqlSetDescTextBak(read_Value);
                                break;
                            case (FiledNames.ShowUrl):
                                aTargetModel.SqlSetShowUrl(read_Value);
                                break;
                            case (FiledNames.ShowUrlBak):
                                aTargetModel.SqlSetShowUrlBak(read_Value);
                                break;
                            case (FiledNames.TargetUrl):
                                aTargetModel.SqlSetTargetUrl(read_Value);
                                break;
                            case (FiledNames.TargetUrlBak):
                                aTargetModel.SqlSetTargetUrlBak(read_Value);
                                break;
                            case (FiledNames.Price):
                                aTargetModel.SqlSetPrice(read_Value);
                                break;
                            case (FiledNames.PriceBak):
                                aTargetModel.SqlSetPriceBak(read_Value);
                                break;
                            case (FiledNames.Attribute2):
                                aTargetModel.SqlSetAttribute2(read_Value);
                                break;
                            case (FiledNames.Attribute2Bak):
                                aTargetModel.SqlSetAttribute2Bak(read_Value);
                                break;
                            case (FiledNames.Text2):
                                aTargetModel.SqlSetText2(read_Value);
                                break;
                            case (FiledNames.Text2Bak):
                                aTargetModel.SqlSetText2Bak(read_Value);
                                break;
                            case (FiledNames.Attribute3):
                                aTargetModel.SqlSetAttribute3(read_Value);
                                break;
                            case (FiledNames.Attribute3Bak):
                                aTargetModel.SqlSetAttribute3Bak(read_Value);
                                break;
                            case (FiledNames.Text3):
                                aTargetModel.SqlSetText3(read_Value);
                                break;
                            case (FiledNames.Text3Bak):
                                aTargetModel.SqlSetText3Bak(read_Value);
                                break;
                            case (FiledNames.ProUrl):
                                aTargetModel.SqlSetProUrl(read_Value);
                                break;
                            case (FiledNames.ProUrlBak):
                                aTargetModel.SqlSetProUrlBak(read_Value);
                                break;
                            case (FiledNames.Pause):
                                aTargetModel.SqlSetPause(read_Value);
                                break;
                            case (FiledNames.PauseBak):
                                aTargetModel.SqlSetPauseBak(read_Value);
                                break;
                            case (FiledNames.Repeat):
                                aTargetModel.SqlSetRepeat(read_Value);
                                break;
                            case (FiledNames.RepeatBak):
                                aTargetModel.SqlSetRepeatBak(read_Value);
                                break;
                            case (FiledNames.Reason):
                                aTargetModel.SqlSetReason(read_Value);
                                break;
                            case (FiledNames.PhoneLibRelationsBak):
                                aTargetModel.SqlSetPhoneLibRelationsBak(read_Value);
                                break;
                            case (FiledNames.PhoneLibRelations):
                                aTargetModel.SqlSetPhoneLibRelations(read_Value);
                                break;
                            case (FiledNames.AppLibRelationsBak):
                                aTargetModel.SqlSetAppLibRelationsBak(read_Value);
                                break;
                            case (FiledNames.AppLibRelations):
                                aTargetModel.SqlSetAppLibRelations(read_Value);
                                break;
                            case (FiledNames.ImageLibRelationsBak):
                                aTargetModel.SqlSetImageLibRelationsBak(read_Value);
                                break;
                            case (FiledNames.ImageLibRelations):
                                aTargetModel.SqlSetImageLibRelations(read_Value);
                                break;
                            case (FiledNames.LastUpdateTime):
                                aTargetModel.SqlSetLastUpdateTime(read_Value);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging goes through the shared helper, so a failure here does not reach the
                // caller as an exception.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // The method returns normally after logging, and the caller then carries on with
                // the model in whatever state it reached.
                return;
            }
        }
    }
}
