/*
 * Prepares MSeniorTagText records for the editor in two ways. SetAddDefaultBase resets a record
 * into a newly added state: it gets a fresh UUID from GuidFactory for the given DBKey, clears the
 * numeric ID and the status fields, and marks both the tag and its backup copy as Add. Edit copies
 * only the properties whose names the caller passes from one record onto another and leaves every
 * other property of the target as it was. Both are static methods that keep no shared state. Both
 * catch and log every exception instead of throwing.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        /// <summary>
        /// 设置用于新增的默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorTagText aSource)
        {
            // Exceptions are logged rather than rethrown, so the caller gets no signal that the
            // reset failed, and any fields assigned before the failure stay changed.
            try
            {
                // A null record is a no-op, and nothing is logged.
                if (aSource != null)
                {
                    // The UUID comes from GuidFactory keyed by aKey, while ID is forced to 0, so
                    // an existing record passed in loses both of its identifiers.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    // The conflict, repeat, online and local status fields are all cleared, so no
                    // status carried over from a copied record survives into the new one.
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak are both set to Add, so the current and backup values start
                    // out equal.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    // Pause and PauseBak are both set to enable, keeping the current/backup pair
                    // equal in the same way as the tag pair.
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception exp)
            {
                // The method still returns normally after logging, so callers should not assume
                // every default above was applied.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }
        }

        /// <summary>
        /// 将指定列的值复制到源对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorTagText aSource, MSeniorTagText aValue, params string[] aValueColumns)
        {
            // As in SetAddDefaultBase, failures are only logged, and properties copied before the
            // failure stay copied.
            try
            {
                // If either record is null, nothing is copied and nothing is logged.
                if (aSource != null && aValue != null)
                {
                    // The names are applied in the order given. An empty list copies nothing, and
                    // a repeated name just repeats the same assignment. Passing a null array makes
                    // the foreach throw, and the catch below logs that exception.
                    foreach (var item in aValueColumns)
                    {
                        // Each case label is a nameof constant, so the names match exactly and
                        // case-sensitively. For example, Edit(target, value,
                        // nameof(MSeniorTagText.Title), "title") copies Title once and ignores
                        // "title" through the default branch.
                        switch (item)
                        {
                            // Listing UUID or ID copies the other record's identity onto aSource.
                            // SetAddDefaultBase, by contrast, generates a new UUID and zeroes ID.
                            case nameof(MSeniorTagText.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(MSeniorTagText.ID):
                                aSource.ID = aValue.ID;
                                break;
                            case nameof(MSeniorTagText.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(MSeniorTagText.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(MSeniorTagText.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(MSeniorTagText.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(MSeniorTagText.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(MSeniorTagText.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(MSeniorTagText.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(MSeniorTagText.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case nameof(MSeniorTagText.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(MSeniorTagText.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            // Each current property and its Bak counterpart are separate cases.
                            // Naming Title copies only Title, so TitleBak stays as it was unless
                            // it is listed too.
                            case nameof(MSeniorTagText.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(MSeniorTagText.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(MSeniorTagText.PicImg):
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case nameof(MSeniorTagText.PicImgBak):
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case nameof(MSeniorTagText.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(MSeniorTagText.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            case nameof(MSeniorTagText.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(MSeniorTagText.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(MSeniorTagText.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(MSeniorTagText.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            // The numbered groups (Tag1H1/Text1/ProUrl1 through group 3) are
                            // copied one property at a time. A caller that wants to move a whole
                            // group must list every member and, if needed, its Bak value.
                            case nameof(MSeniorTagText.Tag1H1):
                                aSource.Tag1H1 = aValue.Tag1H1;
                                break;
                            case nameof(MSeniorTagText.Tag1H1Bak):
                                aSource.Tag1H1Bak = aValue.Tag1H1Bak;
                                break;
                            case nameof(MSeniorTagText.Text1):
                                aSource.Text1 = aValue.Text1;
                                break;
                            case nameof(MSeniorTagText.Text1Bak):
                                aSource.Text1Bak = aValue.Text1Bak;
                                break;
                            case nameof(MSeniorTagText.ProUrl1):
                                aSource.ProUrl1 = aValue.ProUrl1;
                                break;
                            case nameof(MSeniorTagText.ProUrl1Bak):
                                aSource.ProUrl1Bak = aValue.ProUrl1Bak;
                                break;
                            case nameof(MSeniorTagText.Tag2H1):
                                aSource.Tag2H1 = aValue.Tag2H1;
                                break;
                            case nameof(MSeniorTagText.Tag2H1Bak):
                                aSource.Tag2H1Bak = aValue.Tag2H1Bak;
                                break;
                            case nameof(MSeniorTagText.Text2):
                                aSource.Text2 = aValue.Text2;
                                break;
                            case nameof(MSeniorTagText.Text2Bak):
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case nameof(MSeniorTagText.ProUrl2):
                                aSource.ProUrl2 = aValue.ProUrl2;
                                break;
                            case nameof(MSeniorTagText.ProUrl2Bak):
                                aSource.ProUrl2Bak = aValue.ProUrl2Bak;
                                break;
                            case nameof(MSeniorTagText.Tag3H1):
                                aSource.Tag3H1 = aValue.Tag3H1;
                                break;
                            case nameof(MSeniorTagText.Tag3H1Bak):
                                aSource.Tag3H1Bak = aValue.Tag3H1Bak;
                                break;
                            case nameof(MSeniorTagText.Text3):
                                aSource.Text3 = aValue.Text3;
                                break;
                            case nameof(MSeniorTagText.Text3Bak):
                                aSource.Text3Bak = aValue.Text3Bak;
                                break;
                            case nameof(MSeniorTagText.ProUrl3):
                                aSource.ProUrl3 = aValue.ProUrl3;
                                break;
                            case nameof(MSeniorTagText.ProUrl3Bak):
                                aSource.ProUrl3Bak = aValue.ProUrl3Bak;
                                break;
                            // Pause is copied as given from aValue. Unlike SetAddDefaultBase, Edit
                            // never forces it to enable.
                            case nameof(MSeniorTagText.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(MSeniorTagText.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(MSeniorTagText.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(MSeniorTagText.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(MSeniorTagText.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // Here the Bak property appears before the current one. Order has no
                            // effect, because each case assigns a single property independently.
                            case nameof(MSeniorTagText.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(MSeniorTagText.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(MSeniorTagText.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(MSeniorTagText.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(MSeniorTagText.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(MSeniorTagText.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime is copied from aValue instead of being set to
                            // DateTime.Now. Callers that want a fresh timestamp must set it
                            // themselves or leave this name out.
                            case nameof(MSeniorTagText.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // A name with no matching case, such as a misspelling or a different
                            // case, is skipped silently and nothing is logged.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The logger receives the exception, and Edit then returns normally with aSource
                // possibly only partly updated.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }
        }
    }
}
