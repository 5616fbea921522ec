using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System;
using Pro.Common;
using System.Data.SQLite;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Maps one database row of an advanced-article detail onto its model. Each field is stored
    /// alongside a backup copy whose column name ends in _bak.
    /// </summary>
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame, so it appears as a separate entry in
        /// stack traces and logged errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorArticleDetail aTargetModel, params SqlColumn[] aColumns)
        {
            // Any failure (missing column, failed setter) is only logged and never rethrown, so a
            // caller can receive a partly filled model with no sign that the copy stopped early.
            try
            {
                // A null model means nothing to fill, so the method returns without reading the
                // reader at all.
                if (aTargetModel == null)
                    return;
                // With no column list every field is copied. With a list, only those columns are
                // copied and the model's other fields are left as they were.
                if (aColumns == null || aColumns.Length == 0)
                {//默认方法，按数据库中字段顺序赋值
                    // A missing column name here throws and ends the whole copy, so every query
                    // used with the default path has to select every column named in this block.
                    aTargetModel.SqlSetUUID(aReader["uuid"]);
                    aTargetModel.SqlSetID(aReader["id"]);
                    aTargetModel.SqlSetPlanUUID(aReader["plan_uuid"]);
                    aTargetModel.SqlSetPlanID(aReader["plan_id"]);
                    aTargetModel.SqlSetGroupUUID(aReader["group_uuid"]);
                    aTargetModel.SqlSetGroupID(aReader["group_id"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["conflicts_status"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["repeat_status"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["online_status"]);
                    aTargetModel.SqlSetLocalStatus(aReader["local_status"]);
                    aTargetModel.SqlSetTag(aReader["tag"]);
                    aTargetModel.SqlSetTagBak(aReader["tag_bak"]);
                    aTargetModel.SqlSetTitle(aReader["title"]);
                    aTargetModel.SqlSetTitleBak(aReader["title_bak"]);
                    aTargetModel.SqlSetShowUrl(aReader["show_url"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["show_url_bak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["target_url"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["target_url_bak"]);
                    aTargetModel.SqlSetDescText(aReader["desc_text"]);
                    aTargetModel.SqlSetDescTextBak(aReader["desc_text_bak"]);
                    aTargetModel.SqlSetArticle1Title(aReader["article_1_title"]);
                    aTargetModel.SqlSetArticle1TitleBak(aReader["article_1_title_bak"]);
                    aTargetModel.SqlSetArticle1Text(aReader["article_1_text"]);
                    aTargetModel.SqlSetArticle1TextBak(aReader["article_1_text_bak"]);
                    aTargetModel.SqlSetArticle1Url(aReader["article_1_url"]);
                    aTargetModel.SqlSetArticle1UrlBak(aReader["article_1_url_bak"]);
                    aTargetModel.SqlSetArticle1Pic(aReader["article_1_pic"]);
                    aTargetModel.SqlSetArticle1PicBak(aReader["article_1_pic_bak"]);
                    aTargetModel.SqlSetArticle2Title(aReader["article_2_title"]);
                    aTargetModel.SqlSetArticle2TitleBak(aReader["article_2_title_bak"]);
                    aTargetModel.SqlSetArticle2Text(aReader["article_2_text"]);
                    aTargetModel.SqlSetArticle2TextBak(aReader["article_2_text_bak"]);
                    aTargetModel.SqlSetArticle2Url(aReader["article_2_url"]);
                    aTargetModel.SqlSetArticle2UrlBak(aReader["article_2_url_bak"]);
                    aTargetModel.SqlSetArticle2Pic(aReader["article_2_pic"]);
                    aTargetModel.SqlSetArticle2PicBak(aReader["article_2_pic_bak"]);
                    aTargetModel.SqlSetPause(aReader["pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["pause_bak"]);
                    aTargetModel.SqlSetRepeat(aReader["repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["repeat_bak"]);
                    aTargetModel.SqlSetReason(aReader["reason"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["last_update_time"]);
                }
                else
                {
                    // Columns are applied in the order given. If a name appears twice, its setter
                    // runs twice with the same value.
                    foreach (SqlColumn saColumn in aColumns)
                    {
                        // The value is read before the switch, so even a name with no matching
                        // case must exist as a column in the reader, or it throws.
                        object taValue = null;
                        // DbDataReader's indexer throws IndexOutOfRangeException when the row has
                        // no column by this name, so each requested column must appear in the
                        // query's select list. The catch below then stops the remaining columns
                        // from being copied.
                        taValue = aReader[saColumn.ColumnName];
                        // The match is exact and case-sensitive, so a column name spelled
                        // differently from the cases below is read from the reader but never
                        // stored in the model.
                        switch (saColumn.ColumnName)
                        {
                            case ("uuid"):
                                aTargetModel.SqlSetUUID(taValue);
                                break;
                            case ("id"):
                                aTargetModel.SqlSetID(taValue);
                                break;
                            case ("plan_uuid"):
                                aTargetModel.SqlSetPlanUUID(taValue);
                                break;
                            case ("plan_id"):
                                aTargetModel.SqlSetPlanID(taValue);
                                break;
                            case ("group_uuid"):
                                aTargetModel.SqlSetGroupUUID(taValue);
                                break;
                            case ("group_id"):
                                aTargetModel.SqlSetGroupID(taValue);
                                break;
                            case ("conflicts_status"):
                                aTargetModel.SqlSetConflictsStatus(taValue);
                                break;
                            case ("repeat_status"):
                                aTargetModel.SqlSetRepeatStatus(taValue);
                                break;
                            case ("online_status"):
                                aTargetModel.SqlSetOnlineStatus(taValue);
                                break;
                            case ("local_status"):
                                aTargetModel.SqlSetLocalStatus(taValue);
                                break;
                            case ("tag"):
                                aTargetModel.SqlSetTag(taValue);
                                break;
                            case ("tag_bak"):
                                aTargetModel.SqlSetTagBak(taValue);
                                break;
                            case ("title"):
                                aTargetModel.SqlSetTitle(taValue);
                                break;
                            case ("title_bak"):
                                aTargetModel.SqlSetTitleBak(taValue);
                                break;
                            case ("show_url"):
                                aTargetModel.SqlSetShowUrl(taValue);
                                break;
                            case ("show_url_bak"):
                                aTargetModel.SqlSetShowUrlBak(taValue);
                                break;
                            case ("target_url"):
                                aTargetModel.SqlSetTargetUrl(taValue);
                                break;
                            case ("target_url_bak"):
                                aTargetModel.SqlSetTargetUrlBak(taValue);
                                break;
                            case ("desc_text"):
                                aTargetModel.SqlSetDescText(taValue);
                                break;
                            case ("desc_text_bak"):
                                aTargetModel.SqlSetDescTextBak(taValue);
                                break;
                            case ("article_1_title"):
                                aTargetModel.SqlSetArticle1Title(taValue);
                                break;
                            case ("article_1_title_bak"):
                                aTargetModel.SqlSetArticle1TitleBak(taValue);
                                break;
                            case ("article_1_text"):
                                aTargetModel.SqlSetArticle1Text(taValue);
                                break;
                            case ("article_1_text_bak"):
                                aTargetModel.SqlSetArticle1TextBak(taValue);
                                break;
                            case ("article_1_url"):
                                aTargetModel.SqlSetArticle1Url(taValue);
                                break;
                            case ("article_1_url_bak"):
                                aTargetModel.SqlSetArticle1UrlBak(taValue);
                                break;
                            case ("article_1_pic"):
                                aTargetModel.SqlSetArticle1Pic(taValue);
                                break;
                            case ("article_1_pic_bak"):
                                aTargetModel.SqlSetArticle1PicBak(taValue);
                                break;
                            case ("article_2_title"):
                                aTargetModel.SqlSetArticle2Title(taValue);
                                break;
                            case ("article_2_title_bak"):
                                aTargetModel.SqlSetArticle2TitleBak(taValue);
                                break;
                            case ("article_2_text"):
                                aTargetModel.SqlSetArticle2Text(taValue);
                                break;
                            case ("article_2_text_bak"):
                                aTargetModel.SqlSetArticle2TextBak(taValue);
                                break;
                            case ("article_2_url"):
                                aTargetModel.SqlSetArticle2Url(taValue);
                                break;
                            case ("article_2_url_bak"):
                                aTargetModel.SqlSetArticle2UrlBak(taValue);
                                break;
                            case ("article_2_pic"):
                                aTargetModel.SqlSetArticle2Pic(taValue);
                                break;
                            case ("article_2_pic_bak"):
                                aTargetModel.SqlSetArticle2PicBak(taValue);
                                break;
                            case ("pause"):
                                aTargetModel.SqlSetPause(taValue);
                                break;
                            case ("pause_bak"):
                                aTargetModel.SqlSetPauseBak(taValue);
                                break;
                            case ("repeat"):
                                aTargetModel.SqlSetRepeat(taValue);
                                break;
                            case ("repeat_bak"):
                                aTargetModel.SqlSetRepeatBak(taValue);
                                break;
                            case ("reason"):
                                aTargetModel.SqlSetReason(taValue);
                                break;
                            case ("last_update_time"):
                                aTargetModel.SqlSetLastUpdateTime(taValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception aError)
            {
                // Errors go to the shared message printer instead of the caller, so the caller
                // never learns that reading the row failed.
                App.Logging.LogContext.GetLogger().Print.Error(aError);
            }
        }
    }
}
