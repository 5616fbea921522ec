using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Copies onto aSource only the properties named in aValueColumns, taking each value from
        /// aValue; properties not named keep their current value on aSource. Each name is matched
        /// against the JW_SeniorIosMultiSupremacy constants, so a caller must pass those constants,
        /// not free text, for a column to be copied. A name that matches no case is skipped without
        /// any error, so a typo silently copies nothing. Passing no names leaves aSource unchanged.
        /// </summary>
        public static void Edit(MSeniorIosMultiSupremacy aSource, MSeniorIosMultiSupremacy aValue, params string[] aValueColumns)
        {
            // Any exception while copying is logged and swallowed, so a caller cannot tell a
            // failed copy from a successful one, and fields copied before the failure stay changed
            // on aSource.
            try
            {
                // With either record missing there is nothing to copy from or to, so the call
                // returns without logging.
                if (aSource == null || aValue == null) return;

                // Names are applied in the order given; a name listed twice copies the same value
                // twice, which has no further effect. If aValueColumns itself is passed as null,
                // the loop throws, and the catch below logs it.
                foreach (var aColumn in aValueColumns)
                {
                    // A null entry is skipped so one missing name does not stop the remaining
                    // columns from being copied.
                    if (null == aColumn) continue;

                    // The assignments copy values or references exactly as they stand, so null on
                    // aValue overwrites whatever aSource held.
                    switch (aColumn)
                    {
                        // The identity and ownership keys (UUID, ID, plan and group keys) are
                        // copied like any other field, so naming them moves aSource under another
                        // record's identity or parent.
                        case JW_SeniorIosMultiSupremacy.CONST_UUID:
                        aSource.UUID = aValue.UUID;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_ID:
                        aSource.ID = aValue.ID;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PlanUUID:
                        aSource.PlanUUID = aValue.PlanUUID;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PlanID:
                        aSource.PlanID = aValue.PlanID;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_GroupUUID:
                        aSource.GroupUUID = aValue.GroupUUID;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_GroupID:
                        aSource.GroupID = aValue.GroupID;
                        break;
                        // Status flags are copied directly from aValue; this method neither
                        // derives nor checks them against the edited fields.
                        case JW_SeniorIosMultiSupremacy.CONST_ConflictsStatus:
                        aSource.ConflictsStatus = aValue.ConflictsStatus;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_RepeatStatus:
                        aSource.RepeatStatus = aValue.RepeatStatus;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_OnlineStatus:
                        aSource.OnlineStatus = aValue.OnlineStatus;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_LocalStatus:
                        aSource.LocalStatus = aValue.LocalStatus;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Tag:
                        aSource.Tag = aValue.Tag;
                        break;
                        // Each Bak field is copied only when its own constant is named. Naming a
                        // field without its Bak partner, or the reverse, updates one side and
                        // leaves the other as it was.
                        case JW_SeniorIosMultiSupremacy.CONST_TagBak:
                        aSource.TagBak = aValue.TagBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Title:
                        aSource.Title = aValue.Title;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_TitleBak:
                        aSource.TitleBak = aValue.TitleBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_DescText:
                        aSource.DescText = aValue.DescText;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_DescTextBak:
                        aSource.DescTextBak = aValue.DescTextBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_ShowUrl:
                        aSource.ShowUrl = aValue.ShowUrl;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_ShowUrlBak:
                        aSource.ShowUrlBak = aValue.ShowUrlBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_TargetUrl:
                        aSource.TargetUrl = aValue.TargetUrl;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_TargetUrlBak:
                        aSource.TargetUrlBak = aValue.TargetUrlBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App1Desc:
                        aSource.App1Desc = aValue.App1Desc;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App1DescBak:
                        aSource.App1DescBak = aValue.App1DescBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2Desc:
                        aSource.App2Desc = aValue.App2Desc;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2DescBak:
                        aSource.App2DescBak = aValue.App2DescBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3Desc:
                        aSource.App3Desc = aValue.App3Desc;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3DescBak:
                        aSource.App3DescBak = aValue.App3DescBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_More:
                        aSource.More = aValue.More;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_MoreBak:
                        aSource.MoreBak = aValue.MoreBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PicImg:
                        aSource.PicImg = aValue.PicImg;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PicImgBak:
                        aSource.PicImgBak = aValue.PicImgBak;
                        break;
                        // The three app slots each carry a name, image and download link plus
                        // their Bak copies; each of these is copied independently, so a partial
                        // list can mix values from two records within one slot.
                        case JW_SeniorIosMultiSupremacy.CONST_App1Name:
                        aSource.App1Name = aValue.App1Name;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App1NameBak:
                        aSource.App1NameBak = aValue.App1NameBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic1Img:
                        aSource.Pic1Img = aValue.Pic1Img;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic1ImgBak:
                        aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App1DownloadUrl:
                        aSource.App1DownloadUrl = aValue.App1DownloadUrl;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App1DownloadUrlBak:
                        aSource.App1DownloadUrlBak = aValue.App1DownloadUrlBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2Name:
                        aSource.App2Name = aValue.App2Name;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2NameBak:
                        aSource.App2NameBak = aValue.App2NameBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic2Img:
                        aSource.Pic2Img = aValue.Pic2Img;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic2ImgBak:
                        aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2DownloadUrl:
                        aSource.App2DownloadUrl = aValue.App2DownloadUrl;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App2DownloadUrlBak:
                        aSource.App2DownloadUrlBak = aValue.App2DownloadUrlBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3Name:
                        aSource.App3Name = aValue.App3Name;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3NameBak:
                        aSource.App3NameBak = aValue.App3NameBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic3Img:
                        aSource.Pic3Img = aValue.Pic3Img;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pic3ImgBak:
                        aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3DownloadUrl:
                        aSource.App3DownloadUrl = aValue.App3DownloadUrl;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_App3DownloadUrlBak:
                        aSource.App3DownloadUrlBak = aValue.App3DownloadUrlBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Pause:
                        aSource.Pause = aValue.Pause;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PauseBak:
                        aSource.PauseBak = aValue.PauseBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Repeat:
                        aSource.Repeat = aValue.Repeat;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_RepeatBak:
                        aSource.RepeatBak = aValue.RepeatBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_Reason:
                        aSource.Reason = aValue.Reason;
                        break;
                        // The library relation fields and their Bak copies follow the same rule:
                        // only the named one of each pair is copied.
                        case JW_SeniorIosMultiSupremacy.CONST_PhoneLibRelationsBak:
                        aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_PhoneLibRelations:
                        aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_AppLibRelationsBak:
                        aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_AppLibRelations:
                        aSource.AppLibRelations = aValue.AppLibRelations;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_ImageLibRelationsBak:
                        aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                        break;
                        case JW_SeniorIosMultiSupremacy.CONST_ImageLibRelations:
                        aSource.ImageLibRelations = aValue.ImageLibRelations;
                        break;
                        // LastUpdateTime is not stamped automatically; it changes only when this
                        // column is named, taking aValue's time.
                        case JW_SeniorIosMultiSupremacy.CONST_LastUpdateTime:
                        aSource.LastUpdateTime = aValue.LastUpdateTime;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
