/*
 * Copies chosen properties from one MSeniorIos object to another, and copies a fixed set of
 * working properties to and from their "Bak" counterparts. Edit takes the names of the properties
 * to copy as strings and looks each one up in a switch. UpdateBak copies thirteen working
 * properties into their Bak fields, and RestoreBak copies the same thirteen back the other way.
 * Identity, plan and group keys, the status flags, Reason and LastUpdateTime can only be changed
 * through Edit. All three methods do nothing when given null, and they log any exception instead
 * of throwing it to the caller.
 */
using System;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIos
    {
        #region 方法集合
        
        /// <summary>
        /// 编辑实体对象
        /// 
        /// 用于用户编辑设置界面给实体类型变量赋值
        /// </summary>
        /// <param name="aSource">被修改的实体对象（修改源）</param>
        /// <param name="aValue">提供修改值的实体对象（值来源）</param>
        /// <param name="aValueColumns">实体对象属性字段数组</param>
        public static void Edit(MSeniorIos aSource, MSeniorIos aValue, params string[] aValueColumns)
        {
            // If a getter or setter throws partway through the loop, the assignments made before
            // it are kept, so aSource can end up only partly edited.
            try
            {
                // When either object is null, nothing is copied and nothing is logged, so the call
                // just returns.
                if ((aSource != null) && (aValue != null))
                {
                    // Names are applied in array order, and a repeated name copies the same value
                    // again. For example, Edit(a, b, "Title", "Pause") changes only a.Title and
                    // a.Pause and leaves every other property of a as it was. A null array makes
                    // the foreach throw, and the catch below logs that exception.
                    foreach (string laColumn in aValueColumns)
                    {
                        switch (laColumn)
                        {
                            // Matching is exact and case-sensitive, so "title" would fall through
                            // to default and copy nothing.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            // The status flags have no Bak counterparts, so UpdateBak and
                            // RestoreBak never touch them.
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            // Bak properties can also be named here, which lets Edit overwrite a
                            // snapshot that RestoreBak would later copy back.
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "Title":
                                aSource.Title = aValue.Title;
                                break;
                            case "TitleBak":
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case "AppnameH1":
                                aSource.AppnameH1 = aValue.AppnameH1;
                                break;
                            case "AppnameH1Bak":
                                aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                                break;
                            case "AppdescText":
                                aSource.AppdescText = aValue.AppdescText;
                                break;
                            case "AppdescTextBak":
                                aSource.AppdescTextBak = aValue.AppdescTextBak;
                                break;
                            case "ShowUrl":
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case "ShowUrlBak":
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case "TargetUrl":
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case "TargetUrlBak":
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case "PicImg":
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case "PicImgBak":
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case "IosdownloadUrl":
                                aSource.IosdownloadUrl = aValue.IosdownloadUrl;
                                break;
                            case "IosdownloadUrlBak":
                                aSource.IosdownloadUrlBak = aValue.IosdownloadUrlBak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            // Reason has no Bak counterpart, so only Edit can change it.
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            // The order of the cases has no effect; only the order of the names in
                            // aValueColumns decides the order of assignment.
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime has no Bak counterpart, and neither backup method
                            // changes it.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // A misspelled or unknown name leaves the property unchanged and
                            // writes nothing to the log.
                            default:
                                //未处理的字段
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller cannot tell whether every requested
                // property was copied.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新备份字段
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MSeniorIos aSource)
        {
            // As in Edit, a failure leaves any Bak fields already assigned in their new state.
            try
            {
                // A null argument returns without logging.
                if (aSource != null)
                {
                    // The snapshot covers exactly the thirteen properties that have a Bak pair,
                    // running from Tag to ImageLibRelations. Each Bak field is overwritten with
                    // the current working value, and any earlier snapshot is lost.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.AppnameH1Bak = aSource.AppnameH1;
                    aSource.AppdescTextBak = aSource.AppdescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.IosdownloadUrlBak = aSource.IosdownloadUrl;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // The three relation properties are copied by plain assignment, just like the
                    // text and flag properties above.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the snapshot may be incomplete without the caller
                // knowing.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备份字段内容 
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MSeniorIos aSource)
        {
            // This copies in the opposite direction to UpdateBak and covers the same thirteen
            // property pairs.
            try
            {
                // A null argument returns without logging.
                if (aSource != null)
                {
                    // The working values are replaced by whatever the Bak fields hold right now,
                    // whether UpdateBak set them or Edit did. Edits made to these thirteen
                    // properties since the last snapshot are discarded.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.AppnameH1 = aSource.AppnameH1Bak;
                    aSource.AppdescText = aSource.AppdescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.IosdownloadUrl = aSource.IosdownloadUrlBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    // The relation properties get back the values held in their Bak fields, in the
                    // same way as the other properties.
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failed restore can leave some
                // properties restored and others not.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
