/*
 * Holds three static helpers for MSeniorHolography records, which keep most content fields in
 * pairs: a live value and a matching Bak value. SetAddDefaultBase gives a record a new UUID and
 * resets its identity, status, tag, pause and reason fields. Edit copies only the named properties
 * from one record onto another. UpdateBak copies each live field of a pair into its Bak twin on
 * the same record. Each helper does nothing when given null, and logs any exception instead of
 * rethrowing it, so callers get no failure signal.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// 设置新增数据默认值。这方法在插入新数据前会先调用。
        /// </summary>
        public static void SetAddDefaultBase(Domain.Common.DBKey aKey, MSeniorHolography aSource)
        {
            // An exception, for example from GuidFactory, is logged and swallowed, so the caller
            // cannot tell that the reset was incomplete.
            try
            {
                // A null record is ignored silently, with nothing logged.
                if (aSource != null)
                {
                    // The UUID is assigned first, so if GetGuid throws, none of the fields below
                    // are reset.
                    aSource.UUID = BLL.Factory.GuidFactory.GetGuid(aKey);
                    // Clearing ID to 0 drops any ID carried over from a record that was copied to
                    // build this one.
                    aSource.ID = 0;
                    // The conflict and repeat status counters both start at zero, and the online
                    // state starts at None.
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = "";
                    // Tag and TagBak get the same default, so a new record starts with no
                    // difference between its live and backup tag.
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                    // Pause and PauseBak are both set to enable for the same reason; other Bak
                    // fields such as TitleBak are not touched here.
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = "";
                    // DateTime.Now gives local time, not UTC.
                    aSource.LastUpdateTime = System.DateTime.Now;
                }
            }
            catch (System.Exception ex)
            {
                // Anything that was assigned before the failure stays assigned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aSource">数据体</param>
        public static void Edit(MSeniorHolography aSource, MSeniorHolography aValue, params string[] aValueColumns)
        {
            // Exceptions are logged and swallowed here too, so an edit that fails partway leaves
            // the earlier columns already copied onto aSource.
            try
            {
                // If either record is null, nothing is copied and nothing is logged.
                if (aSource != null && aValue != null)
                {
                    // Each name is matched to a property by an exact, case-sensitive comparison
                    // with nameof. For example, Edit(src, val, "Title", "PriceBak") copies only
                    // Title and PriceBak. A call with no names copies nothing, and a repeated name
                    // just copies the same value again.
                    foreach (var column in aValueColumns)
                    {
                        // There is no default branch, so a misspelled or unknown name such as
                        // "title" is skipped without any error or log.
                        switch (column)
                        {
                            // UUID and ID are copied only when the caller names them, which lets
                            // an edit keep the target's identity while its content changes.
                            case nameof(MSeniorHolography.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(MSeniorHolography.ID):
                                aSource.ID = aValue.ID;
                                break;
                            case nameof(MSeniorHolography.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(MSeniorHolography.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(MSeniorHolography.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(MSeniorHolography.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(MSeniorHolography.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(MSeniorHolography.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(MSeniorHolography.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(MSeniorHolography.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case nameof(MSeniorHolography.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(MSeniorHolography.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            // Live and Bak properties are separate cases, so copying Title does
                            // not refresh TitleBak unless "TitleBak" is also named.
                            case nameof(MSeniorHolography.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(MSeniorHolography.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(MSeniorHolography.PicImg):
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case nameof(MSeniorHolography.PicImgBak):
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case nameof(MSeniorHolography.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(MSeniorHolography.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            case nameof(MSeniorHolography.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(MSeniorHolography.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(MSeniorHolography.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(MSeniorHolography.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case nameof(MSeniorHolography.Price):
                                aSource.Price = aValue.Price;
                                break;
                            case nameof(MSeniorHolography.PriceBak):
                                aSource.PriceBak = aValue.PriceBak;
                                break;
                            case nameof(MSeniorHolography.Attribute2):
                                aSource.Attribute2 = aValue.Attribute2;
                                break;
                            case nameof(MSeniorHolography.Attribute2Bak):
                                aSource.Attribute2Bak = aValue.Attribute2Bak;
                                break;
                            case nameof(MSeniorHolography.Text2):
                                aSource.Text2 = aValue.Text2;
                                break;
                            case nameof(MSeniorHolography.Text2Bak):
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case nameof(MSeniorHolography.Attribute3):
                                aSource.Attribute3 = aValue.Attribute3;
                                break;
                            case nameof(MSeniorHolography.Attribute3Bak):
                                aSource.Attribute3Bak = aValue.Attribute3Bak;
                                break;
                            case nameof(MSeniorHolography.Text3):
                                aSource.Text3 = aValue.Text3;
                                break;
                            case nameof(MSeniorHolography.Text3Bak):
                                aSource.Text3Bak = aValue.Text3Bak;
                                break;
                            case nameof(MSeniorHolography.ProUrl):
                                aSource.ProUrl = aValue.ProUrl;
                                break;
                            case nameof(MSeniorHolography.ProUrlBak):
                                aSource.ProUrlBak = aValue.ProUrlBak;
                                break;
                            // Pause and PauseBak are enums; they are copied as plain values with
                            // no check on their range.
                            case nameof(MSeniorHolography.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(MSeniorHolography.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(MSeniorHolography.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(MSeniorHolography.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(MSeniorHolography.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // The relation cases list the Bak field before the live one, but each
                            // case writes a different property, so order makes no difference.
                            case nameof(MSeniorHolography.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(MSeniorHolography.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(MSeniorHolography.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(MSeniorHolography.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(MSeniorHolography.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(MSeniorHolography.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime is not stamped automatically on edit; it changes only
                            // when "LastUpdateTime" is named, and then it takes aValue's time.
                            case nameof(MSeniorHolography.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and the method returns normally.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// 修改备份源数据
        /// </summary>
        public static void UpdateBak(MSeniorHolography aSource)
        {
            // Errors here are logged and swallowed in the same way, possibly leaving only some Bak
            // fields updated.
            try
            {
                // A null record is a no-op.
                if (aSource != null)
                {
                    // Each of the 17 live fields that has a Bak twin is copied into that twin,
                    // from Tag through ImageLibRelations. For example, if Title is "A" and
                    // TitleBak is "B", then TitleBak becomes "A".
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    // Price is backed up along with the text fields, so after this call any later
                    // Price edit can be compared against PriceBak.
                    aSource.PriceBak = aSource.Price;
                    aSource.Attribute2Bak = aSource.Attribute2;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Attribute3Bak = aSource.Attribute3;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.ProUrlBak = aSource.ProUrl;
                    // Pause and Repeat are also snapshotted. This is where UpdateBak differs from
                    // SetAddDefaultBase, which sets PauseBak to a fixed default rather than
                    // copying it.
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three relation fields are snapshotted last. Reason, LastUpdateTime,
                    // UUID, the IDs and the status fields have no Bak twin and are left alone.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so the caller sees the method return
                // normally.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
