/*
 * Copies one row of a DbDataReader into an MSeniorSupremeGoods model by passing each column's raw
 * value to the model's matching SqlSet method. With no column list, it reads a fixed set of 60
 * columns named after JW_SeniorSupremeGoods properties, so the reader's result set must contain
 * every one of them. With a list, it reads only the listed columns and routes each to its setter
 * by name through a switch over the same 60 names. The reader must already be on a row; this
 * method never calls Read, so one reader can fill one model per row inside the caller's loop. Any
 * exception is logged and swallowed, so a model may come back only partly filled with no sign to
 * the caller.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
        /// <summary>
        /// 读取器赋予模型
        /// </summary>
        /// <param name="aReader">阅读器</param>
        /// <param name="aTargetModel">目标模型</param>
        /// <param name="aColumns">辅助初始化字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(
            DbDataReader aReader,
            MSeniorSupremeGoods aTargetModel,
            params SqlColumn[] aColumns)
        {
            // The try covers both mapping paths, so a failure from the reader indexer or from any
            // setter ends the copy at that point. Setters that already ran keep their values:
            // nothing is rolled back or cleared, and the model is left holding a mix of new and
            // earlier values.
            try
            {
                //非空安全检查
                if (aTargetModel == null)
                {
                    // A null target returns before the reader is touched, and nothing is logged,
                    // so the caller gets no sign that the row was skipped.
                    return;
                }
                // Because aColumns is a params array, a call with no column arguments arrives as
                // an empty array, not null. Null only reaches here when a caller passes null
                // explicitly. Both cases take the full mapping below.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Full mapping: each column is looked up by a name built with nameof, so
                    // renaming a JW_SeniorSupremeGoods property also renames the column expected
                    // here. The value is the raw object from the indexer, which for a NULL column
                    // is DBNull.Value; turning it into the field's type is left to each setter.
                    // The calls run in this fixed order. For example, if the result set lacked
                    // Tag, the ten setters from UUID through LocalStatus would already have run,
                    // and Tag and every later field would stay untouched.
                    aTargetModel.SqlSetUUID(aReader[nameof(JW_SeniorSupremeGoods.UUID)]);
                    aTargetModel.SqlSetID(aReader[nameof(JW_SeniorSupremeGoods.ID)]);
                    aTargetModel.SqlSetPlanUUID(aReader[nameof(JW_SeniorSupremeGoods.PlanUUID)]);
                    aTargetModel.SqlSetPlanID(aReader[nameof(JW_SeniorSupremeGoods.PlanID)]);
                    aTargetModel.SqlSetGroupUUID(aReader[nameof(JW_SeniorSupremeGoods.GroupUUID)]);
                    aTargetModel.SqlSetGroupID(aReader[nameof(JW_SeniorSupremeGoods.GroupID)]);
                    aTargetModel.SqlSetConflictsStatus(aReader[nameof(JW_SeniorSupremeGoods.ConflictsStatus)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[nameof(JW_SeniorSupremeGoods.RepeatStatus)]);
                    aTargetModel.SqlSetOnlineStatus(aReader[nameof(JW_SeniorSupremeGoods.OnlineStatus)]);
                    aTargetModel.SqlSetLocalStatus(aReader[nameof(JW_SeniorSupremeGoods.LocalStatus)]);
                    aTargetModel.SqlSetTag(aReader[nameof(JW_SeniorSupremeGoods.Tag)]);
                    aTargetModel.SqlSetTagBak(aReader[nameof(JW_SeniorSupremeGoods.TagBak)]);
                    // Each plain field is read together with its Bak column from the same row, so
                    // both come from one read. Neither value depends on the other here; any link
                    // between them is handled inside the model.
                    aTargetModel.SqlSetTitle(aReader[nameof(JW_SeniorSupremeGoods.Title)]);
                    aTargetModel.SqlSetTitleBak(aReader[nameof(JW_SeniorSupremeGoods.TitleBak)]);
                    aTargetModel.SqlSetDescText(aReader[nameof(JW_SeniorSupremeGoods.DescText)]);
                    aTargetModel.SqlSetDescTextBak(aReader[nameof(JW_SeniorSupremeGoods.DescTextBak)]);
                    aTargetModel.SqlSetShowUrl(aReader[nameof(JW_SeniorSupremeGoods.ShowUrl)]);
                    aTargetModel.SqlSetShowUrlBak(aReader[nameof(JW_SeniorSupremeGoods.ShowUrlBak)]);
                    aTargetModel.SqlSetTargetUrl(aReader[nameof(JW_SeniorSupremeGoods.TargetUrl)]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[nameof(JW_SeniorSupremeGoods.TargetUrlBak)]);
                    aTargetModel.SqlSetPicTitle1(aReader[nameof(JW_SeniorSupremeGoods.PicTitle1)]);
                    aTargetModel.SqlSetPicTitle1Bak(aReader[nameof(JW_SeniorSupremeGoods.PicTitle1Bak)]);
                    aTargetModel.SqlSetPicTitle2(aReader[nameof(JW_SeniorSupremeGoods.PicTitle2)]);
                    aTargetModel.SqlSetPicTitle2Bak(aReader[nameof(JW_SeniorSupremeGoods.PicTitle2Bak)]);
                    aTargetModel.SqlSetPicTitle3(aReader[nameof(JW_SeniorSupremeGoods.PicTitle3)]);
                    aTargetModel.SqlSetPicTitle3Bak(aReader[nameof(JW_SeniorSupremeGoods.PicTitle3Bak)]);
                    aTargetModel.SqlSetProTitle1(aReader[nameof(JW_SeniorSupremeGoods.ProTitle1)]);
                    aTargetModel.SqlSetProTitle1Bak(aReader[nameof(JW_SeniorSupremeGoods.ProTitle1Bak)]);
                    // The price columns go through the same untyped object path as the text
                    // columns, so any conversion or rounding happens in the setter and not in this
                    // method.
                    aTargetModel.SqlSetProPrice1(aReader[nameof(JW_SeniorSupremeGoods.ProPrice1)]);
                    aTargetModel.SqlSetProPrice1Bak(aReader[nameof(JW_SeniorSupremeGoods.ProPrice1Bak)]);
                    aTargetModel.SqlSetProUrl1(aReader[nameof(JW_SeniorSupremeGoods.ProUrl1)]);
                    aTargetModel.SqlSetProUrl1Bak(aReader[nameof(JW_SeniorSupremeGoods.ProUrl1Bak)]);
                    aTargetModel.SqlSetProTitle2(aReader[nameof(JW_SeniorSupremeGoods.ProTitle2)]);
                    aTargetModel.SqlSetProTitle2Bak(aReader[nameof(JW_SeniorSupremeGoods.ProTitle2Bak)]);
                    aTargetModel.SqlSetProPrice2(aReader[nameof(JW_SeniorSupremeGoods.ProPrice2)]);
                    aTargetModel.SqlSetProPrice2Bak(aReader[nameof(JW_SeniorSupremeGoods.ProPrice2Bak)]);
                    aTargetModel.SqlSetProUrl2(aReader[nameof(JW_SeniorSupremeGoods.ProUrl2)]);
                    aTargetModel.SqlSetProUrl2Bak(aReader[nameof(JW_SeniorSupremeGoods.ProUrl2Bak)]);
                    aTargetModel.SqlSetCheckMore(aReader[nameof(JW_SeniorSupremeGoods.CheckMore)]);
                    aTargetModel.SqlSetCheckMoreBak(aReader[nameof(JW_SeniorSupremeGoods.CheckMoreBak)]);
                    aTargetModel.SqlSetPicImg1(aReader[nameof(JW_SeniorSupremeGoods.PicImg1)]);
                    aTargetModel.SqlSetPicImg1Bak(aReader[nameof(JW_SeniorSupremeGoods.PicImg1Bak)]);
                    aTargetModel.SqlSetPicImg2(aReader[nameof(JW_SeniorSupremeGoods.PicImg2)]);
                    aTargetModel.SqlSetPicImg2Bak(aReader[nameof(JW_SeniorSupremeGoods.PicImg2Bak)]);
                    aTargetModel.SqlSetPicImg3(aReader[nameof(JW_SeniorSupremeGoods.PicImg3)]);
                    aTargetModel.SqlSetPicImg3Bak(aReader[nameof(JW_SeniorSupremeGoods.PicImg3Bak)]);
                    aTargetModel.SqlSetPicImg4(aReader[nameof(JW_SeniorSupremeGoods.PicImg4)]);
                    aTargetModel.SqlSetPicImg4Bak(aReader[nameof(JW_SeniorSupremeGoods.PicImg4Bak)]);
                    aTargetModel.SqlSetPause(aReader[nameof(JW_SeniorSupremeGoods.Pause)]);
                    aTargetModel.SqlSetPauseBak(aReader[nameof(JW_SeniorSupremeGoods.PauseBak)]);
                    aTargetModel.SqlSetRepeat(aReader[nameof(JW_SeniorSupremeGoods.Repeat)]);
                    aTargetModel.SqlSetRepeatBak(aReader[nameof(JW_SeniorSupremeGoods.RepeatBak)]);
                    aTargetModel.SqlSetReason(aReader[nameof(JW_SeniorSupremeGoods.Reason)]);
                    // For the three relation pairs, the Bak column is set before its plain column,
                    // unlike the fields above. Each setter still gets its own column, so the order
                    // only changes which fields are already set if a later read fails.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[nameof(JW_SeniorSupremeGoods.PhoneLibRelationsBak)]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[nameof(JW_SeniorSupremeGoods.PhoneLibRelations)]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[nameof(JW_SeniorSupremeGoods.AppLibRelationsBak)]);
                    aTargetModel.SqlSetAppLibRelations(aReader[nameof(JW_SeniorSupremeGoods.AppLibRelations)]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[nameof(JW_SeniorSupremeGoods.ImageLibRelationsBak)]);
                    aTargetModel.SqlSetImageLibRelations(aReader[nameof(JW_SeniorSupremeGoods.ImageLibRelations)]);
                    // LastUpdateTime is the last column read, so it only gets a value when every
                    // earlier column was read and set without an exception.
                    aTargetModel.SqlSetLastUpdateTime(aReader[nameof(JW_SeniorSupremeGoods.LastUpdateTime)]);
                }
                else
                {
                    // Partial mapping: columns are handled in the order the caller lists them. A
                    // name given twice reads the same column of the same row twice and calls its
                    // setter twice with the same value.
                    foreach (SqlColumn arg in aColumns)
                    {
                        object argV = null;
                        // The read happens before the switch, so a listed name the result set does
                        // not contain still throws at this point, even if the switch would later
                        // have ignored it. That throw ends the loop, and columns listed after it
                        // are not set.
                        argV = aReader[arg.ColumnName];
                        // A C# switch on a string compares names ordinally and is case-sensitive.
                        // A column name that differs only in case from a property name may still
                        // be found by the reader, depending on the provider, but then falls
                        // through to default and sets nothing.
                        switch (arg.ColumnName)
                        {
                            // These cases list the same 60 names, in the same order, as the full
                            // mapping above. Keeping the two lists in step means a caller gets the
                            // same result from naming every column as from passing none.
                            case nameof(JW_SeniorSupremeGoods.UUID):
                                aTargetModel.SqlSetUUID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ID):
                                aTargetModel.SqlSetID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PlanUUID):
                                aTargetModel.SqlSetPlanUUID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PlanID):
                                aTargetModel.SqlSetPlanID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.GroupUUID):
                                aTargetModel.SqlSetGroupUUID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.GroupID):
                                aTargetModel.SqlSetGroupID(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ConflictsStatus):
                                aTargetModel.SqlSetConflictsStatus(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.RepeatStatus):
                                aTargetModel.SqlSetRepeatStatus(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.OnlineStatus):
                                aTargetModel.SqlSetOnlineStatus(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.LocalStatus):
                                aTargetModel.SqlSetLocalStatus(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.Tag):
                                aTargetModel.SqlSetTag(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.TagBak):
                                aTargetModel.SqlSetTagBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.Title):
                                aTargetModel.SqlSetTitle(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.TitleBak):
                                aTargetModel.SqlSetTitleBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.DescText):
                                aTargetModel.SqlSetDescText(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.DescTextBak):
                                aTargetModel.SqlSetDescTextBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ShowUrl):
                                aTargetModel.SqlSetShowUrl(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ShowUrlBak):
                                aTargetModel.SqlSetShowUrlBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.TargetUrl):
                                aTargetModel.SqlSetTargetUrl(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.TargetUrlBak):
                                aTargetModel.SqlSetTargetUrlBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle1):
                                aTargetModel.SqlSetPicTitle1(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle1Bak):
                                aTargetModel.SqlSetPicTitle1Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle2):
                                aTargetModel.SqlSetPicTitle2(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle2Bak):
                                aTargetModel.SqlSetPicTitle2Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle3):
                                aTargetModel.SqlSetPicTitle3(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicTitle3Bak):
                                aTargetModel.SqlSetPicTitle3Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProTitle1):
                                aTargetModel.SqlSetProTitle1(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProTitle1Bak):
                                aTargetModel.SqlSetProTitle1Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProPrice1):
                                aTargetModel.SqlSetProPrice1(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProPrice1Bak):
                                aTargetModel.SqlSetProPrice1Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProUrl1):
                                aTargetModel.SqlSetProUrl1(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProUrl1Bak):
                                aTargetModel.SqlSetProUrl1Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProTitle2):
                                aTargetModel.SqlSetProTitle2(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProTitle2Bak):
                                aTargetModel.SqlSetProTitle2Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProPrice2):
                                aTargetModel.SqlSetProPrice2(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProPrice2Bak):
                                aTargetModel.SqlSetProPrice2Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProUrl2):
                                aTargetModel.SqlSetProUrl2(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ProUrl2Bak):
                                aTargetModel.SqlSetProUrl2Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.CheckMore):
                                aTargetModel.SqlSetCheckMore(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.CheckMoreBak):
                                aTargetModel.SqlSetCheckMoreBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg1):
                                aTargetModel.SqlSetPicImg1(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg1Bak):
                                aTargetModel.SqlSetPicImg1Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg2):
                                aTargetModel.SqlSetPicImg2(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg2Bak):
                                aTargetModel.SqlSetPicImg2Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg3):
                                aTargetModel.SqlSetPicImg3(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg3Bak):
                                aTargetModel.SqlSetPicImg3Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg4):
                                aTargetModel.SqlSetPicImg4(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PicImg4Bak):
                                aTargetModel.SqlSetPicImg4Bak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.Pause):
                                aTargetModel.SqlSetPause(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PauseBak):
                                aTargetModel.SqlSetPauseBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.Repeat):
                                aTargetModel.SqlSetRepeat(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.RepeatBak):
                                aTargetModel.SqlSetRepeatBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.Reason):
                                aTargetModel.SqlSetReason(argV);
                                break;
                            // As in the full mapping, each relation pair lists its Bak case before
                            // the plain one. Case order has no effect here; only the order of
                            // aColumns decides the call order.
                            case nameof(JW_SeniorSupremeGoods.PhoneLibRelationsBak):
                                aTargetModel.SqlSetPhoneLibRelationsBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.PhoneLibRelations):
                                aTargetModel.SqlSetPhoneLibRelations(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.AppLibRelationsBak):
                                aTargetModel.SqlSetAppLibRelationsBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.AppLibRelations):
                                aTargetModel.SqlSetAppLibRelations(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ImageLibRelationsBak):
                                aTargetModel.SqlSetImageLibRelationsBak(argV);
                                break;
                            case nameof(JW_SeniorSupremeGoods.ImageLibRelations):
                                aTargetModel.SqlSetImageLibRelations(argV);
                                break;
                            // A new column on the model needs a setter call in the full mapping
                            // and a case here. If the case is missing, the column is still read
                            // from the row and then quietly dropped at default.
                            case nameof(JW_SeniorSupremeGoods.LastUpdateTime):
                                aTargetModel.SqlSetLastUpdateTime(argV);
                                break;
                            // Names that match no property are ignored after their value has been
                            // read, so extra columns in the caller's list (such as joined or
                            // computed columns) do no harm as long as the reader has them.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception goes to the application logger and is not rethrown. The caller
                // cannot tell a full copy from one that stopped partway, so a caller that needs to
                // know has to check the model itself.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
    }
}
