using System;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Fills an MSeniorDetail from the current row of a data reader. The reader must already be
    /// positioned on a row; this method never advances it.
    /// </summary>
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
            // Every failure is logged and swallowed, so the method never throws. A caller cannot
            // tell a fully filled model from one that stopped partway, because the setters already
            // run stay applied.
            try
            {
                #region 循环给传入模型各个属性赋值

                // A null model returns before the reader is touched, so the reader's position and
                // state are left exactly as the caller gave them.
                if (aTargetModel == null)
                {
                    return;
                }

                #region 无列名,默认全部

                // A null or empty column list means the reader is expected to expose every column
                // of the table. If the query selected only some columns, the first missing name
                // makes the indexer throw; the catch then logs it, and the model keeps only the
                // values assigned before that column.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // The full-column branch assigns in a fixed order. When an exception stops it
                    // partway, every property before the failing column is already set and every
                    // property after it is not.
                    aTargetModel.SqlSetUUID(aReader[JW_SeniorDetail.COLUMN_UUID]);
                    aTargetModel.SqlSetID(aReader[JW_SeniorDetail.COLUMN_ID]);
                    aTargetModel.SqlSetPlanUUID(aReader[JW_SeniorDetail.COLUMN_PLANUUID]);
                    aTargetModel.SqlSetPlanID(aReader[JW_SeniorDetail.COLUMN_PLANID]);
                    aTargetModel.SqlSetGroupUUID(aReader[JW_SeniorDetail.COLUMN_GROUPUUID]);
                    aTargetModel.SqlSetGroupID(aReader[JW_SeniorDetail.COLUMN_GROUPID]);
                    aTargetModel.SqlSetConflictsStatus(aReader[JW_SeniorDetail.COLUMN_CONFLICTSSTATUS]);
                    aTargetModel.SqlSetRepeatStatus(aReader[JW_SeniorDetail.COLUMN_REPEATSTATUS]);
                    aTargetModel.SqlSetOnlineStatus(aReader[JW_SeniorDetail.COLUMN_ONLINESTATUS]);
                    aTargetModel.SqlSetLocalStatus(aReader[JW_SeniorDetail.COLUMN_LOCALSTATUS]);
                    aTargetModel.SqlSetTag(aReader[JW_SeniorDetail.COLUMN_TAG]);
                    aTargetModel.SqlSetTagBak(aReader[JW_SeniorDetail.COLUMN_TAGBAK]);
                    aTargetModel.SqlSetTitle(aReader[JW_SeniorDetail.COLUMN_TITLE]);
                    aTargetModel.SqlSetTitleBak(aReader[JW_SeniorDetail.COLUMN_TITLEBAK]);
                    aTargetModel.SqlSetDescText(aReader[JW_SeniorDetail.COLUMN_DESCTEXT]);
                    aTargetModel.SqlSetDescTextBak(aReader[JW_SeniorDetail.COLUMN_DESCTEXTBAK]);
                    aTargetModel.SqlSetShowUrl(aReader[JW_SeniorDetail.COLUMN_SHOWURL]);
                    aTargetModel.SqlSetShowUrlBak(aReader[JW_SeniorDetail.COLUMN_SHOWURLBAK]);
                    aTargetModel.SqlSetTargetUrl(aReader[JW_SeniorDetail.COLUMN_TARGETURL]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[JW_SeniorDetail.COLUMN_TARGETURLBAK]);
                    aTargetModel.SqlSetPicImg(aReader[JW_SeniorDetail.COLUMN_PICIMG]);
                    aTargetModel.SqlSetPicImgBak(aReader[JW_SeniorDetail.COLUMN_PICIMGBAK]);
                    aTargetModel.SqlSetSubpathH11(aReader[JW_SeniorDetail.COLUMN_SUBPATHH11]);
                    aTargetModel.SqlSetSubpathH11Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH11BAK]);
                    aTargetModel.SqlSetSubpathH1Des1(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES1]);
                    aTargetModel.SqlSetSubpathH1Des1Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES1BAK]);
                    aTargetModel.SqlSetSubpathH12(aReader[JW_SeniorDetail.COLUMN_SUBPATHH12]);
                    // Backup values are read alongside the live values, so the model always
                    // receives both in the same pass.
                    aTargetModel.SqlSetSubpathH12Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH12BAK]);
                    aTargetModel.SqlSetSubpathH1Des2(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES2]);
                    aTargetModel.SqlSetSubpathH1Des2Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES2BAK]);
                    aTargetModel.SqlSetSubpathH13(aReader[JW_SeniorDetail.COLUMN_SUBPATHH13]);
                    aTargetModel.SqlSetSubpathH13Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH13BAK]);
                    aTargetModel.SqlSetSubpathH1Des3(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES3]);
                    aTargetModel.SqlSetSubpathH1Des3Bak(aReader[JW_SeniorDetail.COLUMN_SUBPATHH1DES3BAK]);
                    aTargetModel.SqlSetSubpathUrl(aReader[JW_SeniorDetail.COLUMN_SUBPATHURL]);
                    aTargetModel.SqlSetSubpathUrlBak(aReader[JW_SeniorDetail.COLUMN_SUBPATHURLBAK]);
                    aTargetModel.SqlSetPause(aReader[JW_SeniorDetail.COLUMN_PAUSE]);
                    aTargetModel.SqlSetPauseBak(aReader[JW_SeniorDetail.COLUMN_PAUSEBAK]);
                    aTargetModel.SqlSetRepeat(aReader[JW_SeniorDetail.COLUMN_REPEAT]);
                    aTargetModel.SqlSetRepeatBak(aReader[JW_SeniorDetail.COLUMN_REPEATBAK]);
                    aTargetModel.SqlSetReason(aReader[JW_SeniorDetail.COLUMN_REASON]);
                    // Here the backup setter runs before the live setter, unlike the other pairs.
                    // Any setter that depends on the other value of its pair sees a different
                    // order for these relation fields.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[JW_SeniorDetail.COLUMN_PHONELIBRELATIONSBAK]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[JW_SeniorDetail.COLUMN_PHONELIBRELATIONS]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[JW_SeniorDetail.COLUMN_APPLIBRELATIONSBAK]);
                    aTargetModel.SqlSetAppLibRelations(aReader[JW_SeniorDetail.COLUMN_APPLIBRELATIONS]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[JW_SeniorDetail.COLUMN_IMAGELIBRELATIONSBAK]);
                    aTargetModel.SqlSetImageLibRelations(aReader[JW_SeniorDetail.COLUMN_IMAGELIBRELATIONS]);
                    // LastUpdateTime is assigned last in the full branch. A model that has it set
                    // has therefore had every earlier column assigned without error.
                    aTargetModel.SqlSetLastUpdateTime(aReader[JW_SeniorDetail.COLUMN_LASTUPDATETIME]);
                }
                #endregion
                #region 有列名

                else
                {
                    // Only the columns the caller names are read and assigned, so a partial query
                    // must pass exactly the columns it selected. Properties whose columns are not
                    // listed keep whatever value the model already had.
                    foreach (SqlColumn tmpCol in aColumns)
                    {
                        #region 取各个列值

                        // Raw reader values, including DBNull, are passed to the setters
                        // unchanged; any conversion or null handling is left to each SqlSet
                        // method.
                        object valueObj = null;

                        // The value is read before the switch. A name the reader does not expose
                        // therefore throws here even if no case below would use it, and the loop
                        // stops at that column.
                        valueObj = aReader[tmpCol.ColumnName];

                        #endregion

                        #region 给属性赋值

                        // A column name that matches no case is read but not assigned, so extra
                        // names in the list cause no change to the model. A name listed twice is
                        // simply assigned twice, and the last read wins.
                        switch (tmpCol.ColumnName)
                        {
                            // Each case sends the value to the setter of the same column. Any
                            // column added to the full branch also needs a case here, or a partial
                            // read will silently skip it.
                            case JW_SeniorDetail.COLUMN_UUID:
                                aTargetModel.SqlSetUUID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_ID:
                                aTargetModel.SqlSetID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PLANUUID:
                                aTargetModel.SqlSetPlanUUID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PLANID:
                                aTargetModel.SqlSetPlanID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_GROUPUUID:
                                aTargetModel.SqlSetGroupUUID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_GROUPID:
                                aTargetModel.SqlSetGroupID(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_CONFLICTSSTATUS:
                                aTargetModel.SqlSetConflictsStatus(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_REPEATSTATUS:
                                aTargetModel.SqlSetRepeatStatus(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_ONLINESTATUS:
                                aTargetModel.SqlSetOnlineStatus(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_LOCALSTATUS:
                                aTargetModel.SqlSetLocalStatus(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TAG:
                                aTargetModel.SqlSetTag(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TAGBAK:
                                aTargetModel.SqlSetTagBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TITLE:
                                aTargetModel.SqlSetTitle(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TITLEBAK:
                                aTargetModel.SqlSetTitleBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_DESCTEXT:
                                aTargetModel.SqlSetDescText(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_DESCTEXTBAK:
                                aTargetModel.SqlSetDescTextBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SHOWURL:
                                aTargetModel.SqlSetShowUrl(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SHOWURLBAK:
                                aTargetModel.SqlSetShowUrlBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TARGETURL:
                                aTargetModel.SqlSetTargetUrl(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_TARGETURLBAK:
                                aTargetModel.SqlSetTargetUrlBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PICIMG:
                                aTargetModel.SqlSetPicImg(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PICIMGBAK:
                                aTargetModel.SqlSetPicImgBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH11:
                                aTargetModel.SqlSetSubpathH11(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH11BAK:
                                aTargetModel.SqlSetSubpathH11Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES1:
                                aTargetModel.SqlSetSubpathH1Des1(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES1BAK:
                                aTargetModel.SqlSetSubpathH1Des1Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH12:
                                aTargetModel.SqlSetSubpathH12(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH12BAK:
                                aTargetModel.SqlSetSubpathH12Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES2:
                                aTargetModel.SqlSetSubpathH1Des2(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES2BAK:
                                aTargetModel.SqlSetSubpathH1Des2Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH13:
                                aTargetModel.SqlSetSubpathH13(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH13BAK:
                                aTargetModel.SqlSetSubpathH13Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES3:
                                aTargetModel.SqlSetSubpathH1Des3(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHH1DES3BAK:
                                aTargetModel.SqlSetSubpathH1Des3Bak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHURL:
                                aTargetModel.SqlSetSubpathUrl(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_SUBPATHURLBAK:
                                aTargetModel.SqlSetSubpathUrlBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PAUSE:
                                aTargetModel.SqlSetPause(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PAUSEBAK:
                                aTargetModel.SqlSetPauseBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_REPEAT:
                                aTargetModel.SqlSetRepeat(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_REPEATBAK:
                                aTargetModel.SqlSetRepeatBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_REASON:
                                aTargetModel.SqlSetReason(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PHONELIBRELATIONSBAK:
                                aTargetModel.SqlSetPhoneLibRelationsBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_PHONELIBRELATIONS:
                                aTargetModel.SqlSetPhoneLibRelations(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_APPLIBRELATIONSBAK:
                                aTargetModel.SqlSetAppLibRelationsBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_APPLIBRELATIONS:
                                aTargetModel.SqlSetAppLibRelations(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_IMAGELIBRELATIONSBAK:
                                aTargetModel.SqlSetImageLibRelationsBak(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_IMAGELIBRELATIONS:
                                aTargetModel.SqlSetImageLibRelations(valueObj);
                                break;
                            case JW_SeniorDetail.COLUMN_LASTUPDATETIME:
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
                // The error is only printed to the log. Execution then returns normally with the
                // model in whatever state it reached.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
            }

            #endregion
        }

        #endregion


    }
}
