/*
 * Prepares MSeniorSubChain entities for insertion and copies chosen properties from one entity
 * onto another. SetAddDefaultBase stamps a new entity with a UUID from GuidFactory for the given
 * DBKey and resets its identity, status and flag fields to fixed starting values. Edit walks a
 * list of property names and copies each named property from aValue onto aSource, so aSource is
 * the object written to despite its name. Neither method returns a result or rethrows: any
 * exception is written to the application logger and the call simply ends.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        ///
        /// 设置实体对象默认属性
        /// 
        /// 数据库Key
        /// 实体对象
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorSubChain aSource)
        {
            // A failure in GuidFactory or in a property setter is logged and swallowed, and any
            // fields assigned before the failing line keep their new values, so the entity can be
            // left partly defaulted.
            try
            {
                // A null entity is a silent no-op: nothing is assigned and nothing is logged.
                if (aSource != null)
                {
                    // The UUID depends on the DBKey passed in, so the same entity prepared under a
                    // different key gets its identifier from that key.
                    aSource.UUID = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
                    // Whatever ID the caller had set is discarded and replaced with 0, as are the
                    // two status counters below.
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // LocalStatus and Reason are cleared to empty strings rather than null, so
                    // later code reading them sees a non-null value.
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and TagBak are both set to Add, so the current value and its Bak copy
                    // agree on a freshly prepared entity; Pause and PauseBak are paired the same
                    // way.
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Pause = EPause.enable;
                    aSource.PauseBak = EPause.enable;
                    aSource.Reason = string.Empty;
                    // DateTime.Now is local machine time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Only logging happens here; the caller gets no signal that defaulting failed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        ///
        /// 将源对象指定的属性设置到目标对象中
        /// 
        /// 数据目标
        /// 数据来源
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(Editor.Domain.EditorDB.MSeniorSubChain aSource, Editor.Domain.EditorDB.MSeniorSubChain aValue, params string[] aValueColumns)
        {
            // Copying is not atomic: if a setter throws partway through the list, columns already
            // copied stay copied and the remaining names are skipped, with the exception only
            // logged.
            try
            {
                // If either object is null the whole call does nothing and logs nothing.
                if (aSource != null && aValue != null)
                {
                    // Names are handled in the order given. Example: Edit(target, value, "Title",
                    // "Pause") sets target.Title and then target.Pause and leaves every other
                    // property of target untouched. An empty list copies nothing; a repeated name
                    // just copies the same value again. A null array passed explicitly makes the
                    // loop throw, which the catch logs.
                    foreach (var column in aValueColumns)
                    {
                        // Labels are built with nameof, so matching is exact and case-sensitive
                        // against the property names, and renaming a property renames its label at
                        // compile time.
                        switch (column)
                        {
                            // Unlike SetAddDefaultBase, which generates UUID and zeroes ID, Edit
                            // overwrites the identity fields with aValue's values whenever they
                            // are named.
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.UUID):
                                aSource.UUID = aValue.UUID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ID):
                                aSource.ID = aValue.ID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.PlanUUID):
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.GroupUUID):
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ConflictsStatus):
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.RepeatStatus):
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.OnlineStatus):
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.LocalStatus):
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            // Each field and its Bak counterpart is a separate case: naming Tag
                            // does not touch TagBak, so callers must list both names to keep a
                            // pair in step.
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Tag):
                                aSource.Tag = aValue.Tag;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.TagBak):
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Title):
                                aSource.Title = aValue.Title;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.TitleBak):
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.DescText):
                                aSource.DescText = aValue.DescText;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.DescTextBak):
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ShowUrl):
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ShowUrlBak):
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.TargetUrl):
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.TargetUrlBak):
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            // The numbered groups (H11/Text1/Target1, H21/Text2/Target2,
                            // H31/Text3/Target3) each need their own names; copying one group
                            // never carries over another.
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H11):
                                aSource.H11 = aValue.H11;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H11Bak):
                                aSource.H11Bak = aValue.H11Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text1):
                                aSource.Text1 = aValue.Text1;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text1Bak):
                                aSource.Text1Bak = aValue.Text1Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target1):
                                aSource.Target1 = aValue.Target1;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target1Bak):
                                aSource.Target1Bak = aValue.Target1Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H21):
                                aSource.H21 = aValue.H21;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H21Bak):
                                aSource.H21Bak = aValue.H21Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text2):
                                aSource.Text2 = aValue.Text2;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text2Bak):
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target2):
                                aSource.Target2 = aValue.Target2;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target2Bak):
                                aSource.Target2Bak = aValue.Target2Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H31):
                                aSource.H31 = aValue.H31;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.H31Bak):
                                aSource.H31Bak = aValue.H31Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text3):
                                aSource.Text3 = aValue.Text3;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Text3Bak):
                                aSource.Text3Bak = aValue.Text3Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target3):
                                aSource.Target3 = aValue.Target3;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Target3Bak):
                                aSource.Target3Bak = aValue.Target3Bak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Pause):
                                aSource.Pause = aValue.Pause;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.PauseBak):
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Repeat):
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.RepeatBak):
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.Reason):
                                aSource.Reason = aValue.Reason;
                                break;
                            // The relation properties are assigned as single values, like every
                            // other case; nothing is merged with what aSource already holds, so
                            // the old value is replaced.
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.PhoneLibRelationsBak):
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.PhoneLibRelations):
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.AppLibRelationsBak):
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.AppLibRelations):
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ImageLibRelationsBak):
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.ImageLibRelations):
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // Edit never refreshes LastUpdateTime on its own; the timestamp
                            // changes only when its name is in the list, and then it takes
                            // aValue's time, not the current time.
                            case nameof(Editor.Domain.EditorDB.MSeniorSubChain.LastUpdateTime):
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // Any name that matches no case, including a misspelling or different
                            // casing, is skipped without error, so a wrong name silently copies
                            // nothing.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in SetAddDefaultBase, the exception stops here; aSource keeps whatever was
                // copied before the failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
