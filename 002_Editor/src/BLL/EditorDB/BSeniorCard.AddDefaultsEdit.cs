/*
 * Prepares and updates senior card models in the editor's business layer. SetAddDefaultBase stamps
 * a model that is about to be added with a fresh UUID and resets its id, status, tag, pause and
 * reason fields. Edit copies a caller-chosen set of columns from one model onto another. The
 * column names Edit accepts are the property names of JW_SeniorCard, matched through nameof, so
 * renaming a property there also renames the key callers must pass. Both methods leave the model
 * unchanged when it is null and log any exception instead of throwing it, so the log is the only
 * sign of failure.
 */
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using System;
using Privonex.MainSDK.V2;
using Editor.Domain.CommEnum;
using Prilarix.Common;
using System.Windows;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using System.Runtime.CompilerServices;
using Editor.DalSQLite;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 设置默认值
        /// <summary>
        /// Fills the add-time defaults on aSource in place, and aKey is used only by
        /// GuidFactory.GetGuid to produce the new UUID. Fields not set below, such as Title, the
        /// URLs and the product slots, keep whatever the caller already put there. NoInlining stops
        /// the JIT from inlining the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MSeniorCard aSource)
        {
            try
            {
                // A null model is ignored without anything being logged.
                if (aSource == null)
                {
                    return;
                }

                // Any existing UUID is replaced, so calling this on a loaded card gives it a new
                // identity instead of keeping its stored one.
                aSource.UUID = GuidFactory.GetGuid(aKey);
                // ID, ConflictsStatus and RepeatStatus are zeroed and OnlineStatus becomes None,
                // so no status carried over from an earlier record survives.
                aSource.ID = 0;
                aSource.ConflictsStatus = 0;
                aSource.RepeatStatus = 0;
                aSource.OnlineStatus = EOnlineStatus.None;
                aSource.LocalStatus = string.Empty;
                // Tag and TagBak both become Add, so the current value and its Bak value start out
                // equal.
                aSource.Tag = ETagType.Add;
                aSource.TagBak = ETagType.Add;
                // Pause and PauseBak are both set to enable, so the card starts shown and
                // matching its backup.
                aSource.Pause = EPause.enable;
                aSource.PauseBak = EPause.enable;
                aSource.Reason = string.Empty;
                // DateTime.Now stamps local time, not UTC.
                aSource.LastUpdateTime = DateTime.Now;

            }
            catch (Exception ex)
            {
                // Any exception, for example one from GuidFactory, is logged and swallowed, and
                // assignments made before it stay on aSource, so the model can be left only partly
                // defaulted.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }



        #endregion

        #region 编辑数据

        /// <summary>
        /// Copies only the properties named in aValueColumns from aValue onto aSource, in place.
        /// For example, Edit(card, edited, nameof(JW_SeniorCard.Title),
        /// nameof(JW_SeniorCard.TitleBak)) sets card.Title and card.TitleBak and leaves every other
        /// property unchanged, LastUpdateTime included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorCard aSource, MSeniorCard aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null the call changes nothing, and nothing is logged.
                if (aSource == null)
                {
                   
                    return;
                }
                if (aValue == null)
                {
                  
                    return;
                }

                // An empty column list copies nothing, and a null array makes the foreach throw,
                // which the catch below logs. Each column is handled on its own, so the order of
                // names does not matter, and a duplicated name just copies the same value twice.
                foreach (string item in aValueColumns)
                {
                    // A switch on a string compares it ordinally and case-sensitively, so "title"
                    // or a name with extra spaces matches no case and falls through to default.
                    switch (item)
                    {
                        // Each case label names a JW_SeniorCard property but reads and writes the
                        // MSeniorCard property of the same name. A property added to the model
                        // needs its own case here before it can be copied.
                        case nameof(JW_SeniorCard.UUID):
                            aSource.UUID = aValue.UUID;
                            break;
                        case nameof(JW_SeniorCard.ID):
                            aSource.ID = aValue.ID;
                            break;
                        case nameof(JW_SeniorCard.PlanUUID):
                            aSource.PlanUUID = aValue.PlanUUID;
                            break;
                        case nameof(JW_SeniorCard.PlanID):
                            aSource.PlanID = aValue.PlanID;
                            break;
                        case nameof(JW_SeniorCard.GroupUUID):
                            aSource.GroupUUID = aValue.GroupUUID;
                            break;
                        case nameof(JW_SeniorCard.GroupID):
                            aSource.GroupID = aValue.GroupID;
                            break;
                        case nameof(JW_SeniorCard.ConflictsStatus):
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                            break;
                        case nameof(JW_SeniorCard.RepeatStatus):
                            aSource.RepeatStatus = aValue.RepeatStatus;
                            break;
                        case nameof(JW_SeniorCard.OnlineStatus):
                            aSource.OnlineStatus = aValue.OnlineStatus;
                            break;
                        case nameof(JW_SeniorCard.LocalStatus):
                            aSource.LocalStatus = aValue.LocalStatus;
                            break;
                        case nameof(JW_SeniorCard.Tag):
                            aSource.Tag = aValue.Tag;
                            break;
                        case nameof(JW_SeniorCard.TagBak):
                            aSource.TagBak = aValue.TagBak;
                            break;
                        // Most fields come as a plain and a Bak pair with separate cases, so a
                        // caller that wants both copied must list both names.
                        case nameof(JW_SeniorCard.Title):
                            aSource.Title = aValue.Title;
                            break;
                        case nameof(JW_SeniorCard.TitleBak):
                            aSource.TitleBak = aValue.TitleBak;
                            break;
                        
                        case nameof(JW_SeniorCard.DescText):
                            aSource.DescText = aValue.DescText;
                            break;
                        case nameof(JW_SeniorCard.DescTextBak):
                            aSource.DescTextBak = aValue.DescTextBak;
                            break;
                        case nameof(JW_SeniorCard.ShowUrl):
                            aSource.ShowUrl = aValue.ShowUrl;
                            break;
                        case nameof(JW_SeniorCard.ShowUrlBak):
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                            break;
                        
                        case nameof(JW_SeniorCard.TargetUrl):
                            aSource.TargetUrl = aValue.TargetUrl;
                            break;
                        case nameof(JW_SeniorCard.TargetUrlBak):
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                            break;
                        
                        // The product fields form two numbered sets, 1 and 2. Each set has a
                        // title, description, price, URL and picture image, and each of those has
                        // a Bak copy.
                        case nameof(JW_SeniorCard.ProTitle1):
                            aSource.ProTitle1 = aValue.ProTitle1;
                            break;
                        case nameof(JW_SeniorCard.ProTitle1Bak):
                            aSource.ProTitle1Bak = aValue.ProTitle1Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProDesc1):
                            aSource.ProDesc1 = aValue.ProDesc1;
                            break;
                        case nameof(JW_SeniorCard.ProDesc1Bak):
                            aSource.ProDesc1Bak = aValue.ProDesc1Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProPrice1):
                            aSource.ProPrice1 = aValue.ProPrice1;
                            break;
                        case nameof(JW_SeniorCard.ProPrice1Bak):
                            aSource.ProPrice1Bak = aValue.ProPrice1Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProUrl1):
                            aSource.ProUrl1 = aValue.ProUrl1;
                            break;
                        case nameof(JW_SeniorCard.ProUrl1Bak):
                            aSource.ProUrl1Bak = aValue.ProUrl1Bak;
                            break;
                        case nameof(JW_SeniorCard.ProPicImg1):
                            aSource.ProPicImg1 = aValue.ProPicImg1;
                            break;
                        case nameof(JW_SeniorCard.ProPicImg1Bak):
                            aSource.ProPicImg1Bak = aValue.ProPicImg1Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProTitle2):
                            aSource.ProTitle2 = aValue.ProTitle2;
                            break;
                        case nameof(JW_SeniorCard.ProTitle2Bak):
                            aSource.ProTitle2Bak = aValue.ProTitle2Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProDesc2):
                            aSource.ProDesc2 = aValue.ProDesc2;
                            break;
                        case nameof(JW_SeniorCard.ProDesc2Bak):
                            aSource.ProDesc2Bak = aValue.ProDesc2Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProPrice2):
                            aSource.ProPrice2 = aValue.ProPrice2;
                            break;
                        case nameof(JW_SeniorCard.ProPrice2Bak):
                            aSource.ProPrice2Bak = aValue.ProPrice2Bak;
                            break;
                        
                        case nameof(JW_SeniorCard.ProUrl2):
                            aSource.ProUrl2 = aValue.ProUrl2;
                            break;
                        case nameof(JW_SeniorCard.ProUrl2Bak):
                            aSource.ProUrl2Bak = aValue.ProUrl2Bak;
                            break;
                        case nameof(JW_SeniorCard.ProPicImg2):
                            aSource.ProPicImg2 = aValue.ProPicImg2;
                            break;
                        case nameof(JW_SeniorCard.ProPicImg2Bak):
                            aSource.ProPicImg2Bak = aValue.ProPicImg2Bak;
                            break;
                        

                        case nameof(JW_SeniorCard.Pause):
                            aSource.Pause = aValue.Pause;
                            break;
                        case nameof(JW_SeniorCard.PauseBak):
                            aSource.PauseBak = aValue.PauseBak;
                            break;
                        case nameof(JW_SeniorCard.Repeat):
                            aSource.Repeat = aValue.Repeat;
                            break;
                        case nameof(JW_SeniorCard.RepeatBak):
                            aSource.RepeatBak = aValue.RepeatBak;
                            break;
                        // Reason has no Bak counterpart in this switch.
                        case nameof(JW_SeniorCard.Reason):
                            aSource.Reason = aValue.Reason;
                            break;
                        // The phone, app and image library relation pairs are assigned as whole
                        // values. If these properties are reference types, both models then point
                        // at the same objects.
                        case nameof(JW_SeniorCard.PhoneLibRelationsBak):
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                            break;
                        case nameof(JW_SeniorCard.PhoneLibRelations):
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                            break;
                        case nameof(JW_SeniorCard.AppLibRelationsBak):
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                            break;
                        case nameof(JW_SeniorCard.AppLibRelations):
                            aSource.AppLibRelations = aValue.AppLibRelations;
                            break;
                        case nameof(JW_SeniorCard.ImageLibRelationsBak):
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                            break;
                        case nameof(JW_SeniorCard.ImageLibRelations):
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                            break;
                        // LastUpdateTime is copied only when it is named, and Edit never stamps
                        // the current time itself.
                        case nameof(JW_SeniorCard.LastUpdateTime):
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                        // Unknown names are ignored without logging, so a misspelled column is
                        // skipped silently.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, and the columns copied before it stay applied on
                // aSource.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
