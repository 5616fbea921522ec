/*
 * Fills an MSeniorDetail model from the row a DbDataReader is currently on, passing each column's
 * raw value to the model's matching SqlSet method. The single static method works in one of two
 * modes. With no column list, it reads every column named in TableColumn.CSeniorDetail in a fixed
 * order. With a list, it reads only the listed columns and sends each value to its setter through
 * a switch on the column name. The caller must already have moved the reader onto a row, because
 * this code never calls Read, and any exception is logged and swallowed, so a failure can leave
 * the model partly filled with no signal to the caller.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {

        #region ---   读取器转模型   ---

        /// <summary>
        /// 读取器数值转换为模型，每个值都去取对应列名的值
        /// 为空表示获取所有列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorDetail aTargetModel, params SqlColumn[] aColumns)
        {
            // The try covers every reader access and every setter call, so a missing column or a
            // setter that throws ends the copy at that point. Values already assigned stay on the
            // model, and control passes to the logging catch at the end.
            try
            {
                #region 循环给传入模型各个属性赋值

                // A null target ends the method before the reader is touched, so no column is read
                // and nothing is logged.
                if (aTargetModel == null)
                {
                    // This is a plain return rather than an exception, so callers cannot tell a
                    // skipped copy from a completed one.
                    return;
                }

                #region 无列名,默认全部

                // Because the parameter uses params, calling with no column arguments gives an
                // empty array rather than null, and both cases choose full mode. Passing a
                // non-empty array switches to the selective branch below.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Full mode looks up every column by name, so the query behind the reader must
                    // select all of them. If it does not, the first absent name throws and the
                    // catch stops the copy. For example, if Tag is absent, UUID through
                    // LocalStatus are already set and everything from Tag onward keeps its prior
                    // value.
                    aTargetModel.SqlSetUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID]);
                    // Each value is passed on as the indexer returned it, so a database NULL
                    // arrives as DBNull.Value. Converting it, or treating it as empty, is left
                    // entirely to the model's setters.
                    aTargetModel.SqlSetID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ID]);
                    aTargetModel.SqlSetPlanUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PlanUUID]);
                    aTargetModel.SqlSetPlanID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PlanID]);
                    aTargetModel.SqlSetGroupUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.GroupUUID]);
                    aTargetModel.SqlSetGroupID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.GroupID]);
                    // The four status columns are copied as raw objects like the rest. This method
                    // does not interpret their values.
                    aTargetModel.SqlSetConflictsStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ConflictsStatus]);
                    aTargetModel.SqlSetRepeatStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.RepeatStatus]);
                    aTargetModel.SqlSetOnlineStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.OnlineStatus]);
                    aTargetModel.SqlSetLocalStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LocalStatus]);
                    // Each base column is followed by a column of the same name with a Bak suffix.
                    // Each is read from its own column, and this method never copies one into the
                    // other.
                    aTargetModel.SqlSetTag(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Tag]);
                    aTargetModel.SqlSetTagBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TagBak]);
                    aTargetModel.SqlSetTitle(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Title]);
                    aTargetModel.SqlSetTitleBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TitleBak]);
                    aTargetModel.SqlSetDescText(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescText]);
                    aTargetModel.SqlSetDescTextBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescTextBak]);
                    aTargetModel.SqlSetShowUrl(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrl]);
                    aTargetModel.SqlSetShowUrlBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrlBak]);
                    aTargetModel.SqlSetTargetUrl(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrlBak]);
                    aTargetModel.SqlSetPicImg(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PicImg]);
                    aTargetModel.SqlSetPicImgBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PicImgBak]);
                    // The Subpath columns come in numbered H1 and H1Des groups of one to three,
                    // each with its Bak pair. They are read strictly in that numeric order.
                    aTargetModel.SqlSetSubpathH11(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11]);
                    aTargetModel.SqlSetSubpathH11Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11Bak]);
                    aTargetModel.SqlSetSubpathH1Des1(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1]);
                    aTargetModel.SqlSetSubpathH1Des1Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1Bak]);
                    aTargetModel.SqlSetSubpathH12(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12]);
                    aTargetModel.SqlSetSubpathH12Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12Bak]);
                    aTargetModel.SqlSetSubpathH1Des2(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2]);
                    aTargetModel.SqlSetSubpathH1Des2Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2Bak]);
                    aTargetModel.SqlSetSubpathH13(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13]);
                    aTargetModel.SqlSetSubpathH13Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13Bak]);
                    aTargetModel.SqlSetSubpathH1Des3(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3]);
                    aTargetModel.SqlSetSubpathH1Des3Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3Bak]);
                    aTargetModel.SqlSetSubpathUrl(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl]);
                    aTargetModel.SqlSetSubpathUrlBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrlBak]);
                    // Pause and Repeat follow the same base-then-Bak pattern as the text fields
                    // above.
                    aTargetModel.SqlSetPause(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Pause]);
                    aTargetModel.SqlSetPauseBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PauseBak]);
                    aTargetModel.SqlSetRepeat(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Repeat]);
                    aTargetModel.SqlSetRepeatBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.RepeatBak]);
                    aTargetModel.SqlSetReason(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Reason]);
                    // For the three LibRelations pairs, the Bak column is set before its base
                    // column, the reverse of the earlier pairs. Since every setter reads a
                    // separate column, this order changes nothing about the final model. It does
                    // matter if a column is missing, because it decides which of the pair was
                    // already set when the exception stopped the copy.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PhoneLibRelationsBak]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PhoneLibRelations]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.AppLibRelationsBak]);
                    aTargetModel.SqlSetAppLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.AppLibRelations]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ImageLibRelationsBak]);
                    aTargetModel.SqlSetImageLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ImageLibRelations]);
                    // LastUpdateTime is read last, so a missing column anywhere above means it is
                    // never assigned in full mode.
                    aTargetModel.SqlSetLastUpdateTime(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LastUpdateTime]);
                }
                #endregion
                #region 有列名

                else
                {
                    // Columns are handled in the order of the array. A column listed twice is read
                    // and set twice with the same row value, so the outcome matches listing it
                    // once.
                    foreach (SqlColumn tmpCol in aColumns)
                    {
                        #region 取各个列值

                        // The value is fetched by name before the switch. A listed column must
                        // therefore exist in the reader even when no case below handles it, or the
                        // indexer throws and the rest of the list is skipped.
                        object valueObj = null;

                        // The lookup uses SqlColumn.ColumnName, the same property the switch
                        // tests. A column name given here must also be a name the reader's query
                        // returned.
                        valueObj = aReader[tmpCol.ColumnName];

                        #endregion

                        #region 给属性赋值

                        // A C# string switch compares names exactly and with case sensitivity.
                        // There is no default branch, so a name that matches none of the constants
                        // is read and then silently dropped, with no error.
                        switch (tmpCol.ColumnName)
                        {
                            // The cases cover the same columns, and call the same setters, as the
                            // full-mode list above. A column added to one branch has to be added
                            // to the other, or the two modes will fill different fields.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.UUID:
                                aTargetModel.SqlSetUUID(valueObj);
                                break;
                            // Each case passes on the object already fetched, rather than reading
                            // the reader again, so every column is read exactly once per listing.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ID:
                                aTargetModel.SqlSetID(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PlanUUID:
                                aTargetModel.SqlSetPlanUUID(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PlanID:
                                aTargetModel.SqlSetPlanID(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.GroupUUID:
                                aTargetModel.SqlSetGroupUUID(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.GroupID:
                                aTargetModel.SqlSetGroupID(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ConflictsStatus:
                                aTargetModel.SqlSetConflictsStatus(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.RepeatStatus:
                                aTargetModel.SqlSetRepeatStatus(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.OnlineStatus:
                                aTargetModel.SqlSetOnlineStatus(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LocalStatus:
                                aTargetModel.SqlSetLocalStatus(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Tag:
                                aTargetModel.SqlSetTag(valueObj);
                                break;
                            // The Bak cases are separate from their base cases, so asking only for
                            // Tag leaves TagBak untouched, and the reverse is also true.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TagBak:
                                aTargetModel.SqlSetTagBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Title:
                                aTargetModel.SqlSetTitle(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TitleBak:
                                aTargetModel.SqlSetTitleBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescText:
                                aTargetModel.SqlSetDescText(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.DescTextBak:
                                aTargetModel.SqlSetDescTextBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrl:
                                aTargetModel.SqlSetShowUrl(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ShowUrlBak:
                                aTargetModel.SqlSetShowUrlBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrl:
                                aTargetModel.SqlSetTargetUrl(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.TargetUrlBak:
                                aTargetModel.SqlSetTargetUrlBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PicImg:
                                aTargetModel.SqlSetPicImg(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PicImgBak:
                                aTargetModel.SqlSetPicImgBak(valueObj);
                                break;
                            // The Subpath cases follow the same numbered grouping as the full-mode
                            // list. Each one maps a single column to a single setter.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11:
                                aTargetModel.SqlSetSubpathH11(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH11Bak:
                                aTargetModel.SqlSetSubpathH11Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1:
                                aTargetModel.SqlSetSubpathH1Des1(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des1Bak:
                                aTargetModel.SqlSetSubpathH1Des1Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12:
                                aTargetModel.SqlSetSubpathH12(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH12Bak:
                                aTargetModel.SqlSetSubpathH12Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2:
                                aTargetModel.SqlSetSubpathH1Des2(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des2Bak:
                                aTargetModel.SqlSetSubpathH1Des2Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13:
                                aTargetModel.SqlSetSubpathH13(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH13Bak:
                                aTargetModel.SqlSetSubpathH13Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3:
                                aTargetModel.SqlSetSubpathH1Des3(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathH1Des3Bak:
                                aTargetModel.SqlSetSubpathH1Des3Bak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrl:
                                aTargetModel.SqlSetSubpathUrl(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.SubpathUrlBak:
                                aTargetModel.SqlSetSubpathUrlBak(valueObj);
                                break;
                            // Pause and Repeat are handled just like the text columns, with no
                            // special conversion in this method.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Pause:
                                aTargetModel.SqlSetPause(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PauseBak:
                                aTargetModel.SqlSetPauseBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Repeat:
                                aTargetModel.SqlSetRepeat(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.RepeatBak:
                                aTargetModel.SqlSetRepeatBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.Reason:
                                aTargetModel.SqlSetReason(valueObj);
                                break;
                            // Here the LibRelations cases list Bak first, matching the full-mode
                            // order. In this branch, though, the order of the caller's array alone
                            // decides when each is set.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PhoneLibRelationsBak:
                                aTargetModel.SqlSetPhoneLibRelationsBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.PhoneLibRelations:
                                aTargetModel.SqlSetPhoneLibRelations(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.AppLibRelationsBak:
                                aTargetModel.SqlSetAppLibRelationsBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.AppLibRelations:
                                aTargetModel.SqlSetAppLibRelations(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ImageLibRelationsBak:
                                aTargetModel.SqlSetImageLibRelationsBak(valueObj);
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.ImageLibRelations:
                                aTargetModel.SqlSetImageLibRelations(valueObj);
                                break;
                            // LastUpdateTime is set only when the caller lists it. A selective
                            // read that omits it leaves the model's existing value in place.
                            case Editor.Domain.EditorDB.TableColumn.CSeniorDetail.LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(valueObj);
                                break;

                        }

                        #endregion
                    }
                }
                #endregion
            }

            #endregion

            #region 捕获异常

            catch (Exception exp)
            {
                // The exception goes to the application logger and the method returns normally
                // without rethrowing. Callers that need to detect a failed copy must check the
                // model themselves.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }

            #endregion
        }

        #endregion


    }
}
