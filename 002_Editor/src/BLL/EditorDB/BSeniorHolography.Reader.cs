/*
 * Copies the current row of a DbDataReader into an MSeniorHolography model by passing each
 * column's raw value to the model's matching SqlSet method. If no column list is given, every
 * known column is read in a fixed order. Otherwise only the listed columns are read, and each one
 * is routed to its setter by a switch on its name. The reader must already be positioned on the
 * row to copy, because the method reads from it but never calls Read. Any exception is logged and
 * swallowed, so the caller cannot tell a full copy from a partial one.
 */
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
        /// NoInlining stops the JIT from folding this method into its callers, so it stays a
        /// separate frame in stack traces. Because aColumns is a params array, a call with no
        /// column arguments arrives as an empty array and takes the full-copy branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorHolography aTargetModel, params SqlColumn[] aColumns)
        {
            // The whole body is guarded, reader access included. A null aReader is not checked up
            // front: the first indexer access throws NullReferenceException, which the catch below
            // logs, and the model is left untouched.
            try
            {
                // A null model returns at once, before the reader is touched. The method is void,
                // so the caller cannot tell this apart from a successful copy.
                if (aTargetModel == null)
                {
                    return;
                }
                // A null column list and an empty one are treated the same, so both load every
                // column the model knows about.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each value is looked up by column name, so every one of these names must be
                    // present in the reader's result set. If a query selected only some columns,
                    // the first missing name throws. The setters that already ran keep their
                    // values, the remaining fields stay as they were, and the catch logs the
                    // error. A NULL column arrives as DBNull.Value, and turning that into a model
                    // value is left to each setter.
                    aTargetModel.SqlSetUUID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID)]);
                    // The order of these calls matters only on failure. For example, if the ID
                    // column is missing, UUID has already been set when the exception is thrown,
                    // and nothing from PlanUUID onward is set.
                    aTargetModel.SqlSetID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ID)]);
                    aTargetModel.SqlSetPlanUUID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID)]);
                    aTargetModel.SqlSetPlanID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID)]);
                    aTargetModel.SqlSetGroupUUID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID)]);
                    aTargetModel.SqlSetGroupID(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID)]);
                    // The four status values are read as raw objects like every other column, and
                    // any conversion to the model's own types happens inside the setters.
                    aTargetModel.SqlSetConflictsStatus(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ConflictsStatus)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.RepeatStatus)]);
                    aTargetModel.SqlSetOnlineStatus(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.OnlineStatus)]);
                    aTargetModel.SqlSetLocalStatus(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LocalStatus)]);
                    // From here most fields come in pairs, a value and its Bak twin, each with its
                    // own column and setter. Copying one does not fill the other.
                    aTargetModel.SqlSetTag(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag)]);
                    aTargetModel.SqlSetTagBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TagBak)]);
                    aTargetModel.SqlSetTitle(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Title)]);
                    aTargetModel.SqlSetTitleBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TitleBak)]);
                    aTargetModel.SqlSetPicImg(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PicImg)]);
                    aTargetModel.SqlSetPicImgBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PicImgBak)]);
                    aTargetModel.SqlSetDescText(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescText)]);
                    aTargetModel.SqlSetDescTextBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescTextBak)]);
                    aTargetModel.SqlSetShowUrl(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrl)]);
                    aTargetModel.SqlSetShowUrlBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrlBak)]);
                    aTargetModel.SqlSetTargetUrl(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl)]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrlBak)]);
                    // Price and PriceBak are passed through without conversion, so numeric parsing
                    // and handling of NULL rest with the setters.
                    aTargetModel.SqlSetPrice(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Price)]);
                    aTargetModel.SqlSetPriceBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PriceBak)]);
                    aTargetModel.SqlSetAttribute2(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2)]);
                    aTargetModel.SqlSetAttribute2Bak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2Bak)]);
                    aTargetModel.SqlSetText2(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2)]);
                    aTargetModel.SqlSetText2Bak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2Bak)]);
                    aTargetModel.SqlSetAttribute3(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3)]);
                    aTargetModel.SqlSetAttribute3Bak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3Bak)]);
                    aTargetModel.SqlSetText3(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3)]);
                    aTargetModel.SqlSetText3Bak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3Bak)]);
                    aTargetModel.SqlSetProUrl(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl)]);
                    aTargetModel.SqlSetProUrlBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrlBak)]);
                    aTargetModel.SqlSetPause(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Pause)]);
                    aTargetModel.SqlSetPauseBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PauseBak)]);
                    aTargetModel.SqlSetRepeat(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Repeat)]);
                    aTargetModel.SqlSetRepeatBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.RepeatBak)]);
                    // Reason is set on its own, with no Bak column read next to it.
                    aTargetModel.SqlSetReason(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Reason)]);
                    // For the three LibRelations pairs, the Bak column is read before the main
                    // one, the reverse of the pairs above. This only shows when a later read fails
                    // and leaves one half of a pair set.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PhoneLibRelationsBak)]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PhoneLibRelations)]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.AppLibRelationsBak)]);
                    aTargetModel.SqlSetAppLibRelations(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.AppLibRelations)]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ImageLibRelationsBak)]);
                    aTargetModel.SqlSetImageLibRelations(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ImageLibRelations)]);
                    // LastUpdateTime is read last, so any failure earlier in the list leaves it at
                    // its previous value.
                    aTargetModel.SqlSetLastUpdateTime(aReader[(Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime)]);
                }
                else
                {
                    // Only the listed columns are copied, in the order the caller gave them. If a
                    // name is listed twice, it is read and set twice, and the later call wins. A
                    // null entry in the array throws on item.ColumnName, which the catch logs, and
                    // entries after it are skipped.
                    foreach (var item in aColumns)
                    {
                        Object read_Value = null;
                        // The value is read before the switch, so even a name that matches no case
                        // below must exist in the result set. Otherwise the read throws, and the
                        // remaining columns in the list are never processed.
                        read_Value = aReader[item.ColumnName];
                        // Switching on a string uses exact, case-sensitive comparison. A name that
                        // differs from the constants only in case, or is not a column of this
                        // table, matches no case, and the value it read is dropped without any
                        // setter being called.
                        switch (item.ColumnName)
                        {
                            // The cases use the same TableColumn.CSeniorHolography constants as
                            // the full-copy branch. A new column needs a line in that branch and a
                            // case here before it loads in both modes.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID):
                                // Each case passes the value it read straight to its setter,
                                // exactly as the full-copy branch does, so both modes produce the
                                // same field values for the same row.
                                aTargetModel.SqlSetUUID(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ID):
                                aTargetModel.SqlSetID(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID):
                                aTargetModel.SqlSetPlanUUID(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID):
                                aTargetModel.SqlSetPlanID(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID):
                                aTargetModel.SqlSetGroupUUID(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID):
                                aTargetModel.SqlSetGroupID(read_Value);
                                break;
                            // Status columns can be refreshed on their own by passing only their
                            // SqlColumn entries. Fields that were not listed keep whatever the
                            // model held before the call.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ConflictsStatus):
                                aTargetModel.SqlSetConflictsStatus(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.RepeatStatus):
                                aTargetModel.SqlSetRepeatStatus(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.OnlineStatus):
                                aTargetModel.SqlSetOnlineStatus(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LocalStatus):
                                aTargetModel.SqlSetLocalStatus(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag):
                                aTargetModel.SqlSetTag(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TagBak):
                                aTargetModel.SqlSetTagBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Title):
                                aTargetModel.SqlSetTitle(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TitleBak):
                                aTargetModel.SqlSetTitleBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PicImg):
                                aTargetModel.SqlSetPicImg(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PicImgBak):
                                aTargetModel.SqlSetPicImgBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescText):
                                aTargetModel.SqlSetDescText(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.DescTextBak):
                                aTargetModel.SqlSetDescTextBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrl):
                                aTargetModel.SqlSetShowUrl(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ShowUrlBak):
                                aTargetModel.SqlSetShowUrlBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrl):
                                aTargetModel.SqlSetTargetUrl(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.TargetUrlBak):
                                aTargetModel.SqlSetTargetUrlBak(read_Value);
                                break;
                            // As in the full branch, the raw reader value, which may be
                            // DBNull.Value, is what reaches SqlSetPrice.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Price):
                                aTargetModel.SqlSetPrice(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PriceBak):
                                aTargetModel.SqlSetPriceBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2):
                                aTargetModel.SqlSetAttribute2(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute2Bak):
                                aTargetModel.SqlSetAttribute2Bak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2):
                                aTargetModel.SqlSetText2(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text2Bak):
                                aTargetModel.SqlSetText2Bak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3):
                                aTargetModel.SqlSetAttribute3(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Attribute3Bak):
                                aTargetModel.SqlSetAttribute3Bak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3):
                                aTargetModel.SqlSetText3(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Text3Bak):
                                aTargetModel.SqlSetText3Bak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrl):
                                aTargetModel.SqlSetProUrl(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ProUrlBak):
                                aTargetModel.SqlSetProUrlBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Pause):
                                aTargetModel.SqlSetPause(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PauseBak):
                                aTargetModel.SqlSetPauseBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Repeat):
                                aTargetModel.SqlSetRepeat(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.RepeatBak):
                                aTargetModel.SqlSetRepeatBak(read_Value);
                                break;
                            // Reason has no Bak case, which matches the full-copy branch, where no
                            // Bak column is read for it either.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Reason):
                                aTargetModel.SqlSetReason(read_Value);
                                break;
                            // The LibRelations cases follow the same Bak-first order as the full
                            // branch. Here the caller's column order decides which setter runs
                            // first.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PhoneLibRelationsBak):
                                aTargetModel.SqlSetPhoneLibRelationsBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PhoneLibRelations):
                                aTargetModel.SqlSetPhoneLibRelations(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.AppLibRelationsBak):
                                aTargetModel.SqlSetAppLibRelationsBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.AppLibRelations):
                                aTargetModel.SqlSetAppLibRelations(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ImageLibRelationsBak):
                                aTargetModel.SqlSetImageLibRelationsBak(read_Value);
                                break;
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.ImageLibRelations):
                                aTargetModel.SqlSetImageLibRelations(read_Value);
                                break;
                            // LastUpdateTime is set only if the caller lists it. A partial load
                            // does not touch the model's existing timestamp.
                            case (Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime):
                                aTargetModel.SqlSetLastUpdateTime(read_Value);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the application logger and is not rethrown. The model
                // keeps every field set before the failure, and the caller carries on as if the
                // call had succeeded.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // The method returns normally after logging, so the only sign of a failed copy is
                // the log entry.
                return;
            }
        }
    }
}
