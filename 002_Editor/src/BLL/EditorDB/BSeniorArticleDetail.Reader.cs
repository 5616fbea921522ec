/*
 * Copies the values of one database row from a DbDataReader into an MSeniorArticleDetail model by
 * calling the model's SqlSet setter for each column. With no column list it reads every known
 * column by name. With a list it reads only the named columns, in the order given. Any exception
 * during the copy is logged and swallowed, so the caller gets back a model that may be only partly
 * filled and no error signal.
 */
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
    /// alongside a backup copy whose column name ends in Bak.
    /// </summary>
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it stays a separate frame in
        /// stack traces. The reader must already be positioned on a row, because every value is
        /// read from the current row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorArticleDetail aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything runs inside this try. If a lookup or setter throws partway through, the
            // setters already called stay applied and the rest are skipped.
            try
            {
                // A null target returns at once without touching the reader and without logging
                // anything.
                if (aTargetModel == null)
                    return;
                // Calling with no column arguments gives an empty params array, and an explicit
                // null gives null. Both take the full mapping below.
                if (aColumns == null || aColumns.Length == 0)
                {//默认方法，按数据库中字段顺序赋值
                    // The full mapping reads 42 columns by name, so every one of them must exist
                    // in the result set. If one is missing, the lookup fails and control jumps to
                    // the catch with only the earlier columns set. Raw object values, including
                    // any DBNull, go straight to the setters, which are left to convert them.
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
                    // From here the text and setting fields come in pairs, each value followed by
                    // its Bak partner. The identifier and status columns above have no Bak column.
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetTitle(aReader["Title"]);
                    aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
                    aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
                    aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
                    aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
                    aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
                    aTargetModel.SqlSetDescText(aReader["DescText"]);
                    aTargetModel.SqlSetDescTextBak(aReader["DescTextBak"]);
                    aTargetModel.SqlSetArticle1Title(aReader["Article1Title"]);
                    aTargetModel.SqlSetArticle1TitleBak(aReader["Article1TitleBak"]);
                    aTargetModel.SqlSetArticle1Text(aReader["Article1Text"]);
                    aTargetModel.SqlSetArticle1TextBak(aReader["Article1TextBak"]);
                    aTargetModel.SqlSetArticle1Url(aReader["Article1Url"]);
                    aTargetModel.SqlSetArticle1UrlBak(aReader["Article1UrlBak"]);
                    aTargetModel.SqlSetArticle1Pic(aReader["Article1Pic"]);
                    aTargetModel.SqlSetArticle1PicBak(aReader["Article1PicBak"]);
                    aTargetModel.SqlSetArticle2Title(aReader["Article2Title"]);
                    aTargetModel.SqlSetArticle2TitleBak(aReader["Article2TitleBak"]);
                    aTargetModel.SqlSetArticle2Text(aReader["Article2Text"]);
                    aTargetModel.SqlSetArticle2TextBak(aReader["Article2TextBak"]);
                    aTargetModel.SqlSetArticle2Url(aReader["Article2Url"]);
                    aTargetModel.SqlSetArticle2UrlBak(aReader["Article2UrlBak"]);
                    aTargetModel.SqlSetArticle2Pic(aReader["Article2Pic"]);
                    aTargetModel.SqlSetArticle2PicBak(aReader["Article2PicBak"]);
                    aTargetModel.SqlSetPause(aReader["Pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
                    aTargetModel.SqlSetRepeat(aReader["Repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
                    // Reason and LastUpdateTime have no Bak partner.
                    aTargetModel.SqlSetReason(aReader["Reason"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
                }
                else
                {
                    // Each requested column is handled in the order supplied. A name listed twice
                    // is read and set twice from the same row. For example, passing Title and
                    // TitleBak performs exactly two lookups and two setter calls, and leaves every
                    // other model field as it was.
                    foreach (SqlColumn saColumn in aColumns)
                    {
                        object taValue = null;
                        // The value is read before the switch decides whether the name is known. A
                        // name with no case below must still exist in the result set, otherwise
                        // the lookup throws and the remaining columns are skipped.
                        taValue = aReader[saColumn.ColumnName];
                        // A C# string switch compares ordinally and is case-sensitive, so a name
                        // like "title" matches no case. Because there is no default branch, names
                        // that match no case are read and then discarded without any error.
                        switch (saColumn.ColumnName)
                        {
                            // Each case passes the value to the setter of the same name, just as
                            // the full mapping does.
                            case ("UUID"):
                                aTargetModel.SqlSetUUID(taValue);
                                break;
                            case ("ID"):
                                aTargetModel.SqlSetID(taValue);
                                break;
                            case ("PlanUUID"):
                                aTargetModel.SqlSetPlanUUID(taValue);
                                break;
                            case ("PlanID"):
                                aTargetModel.SqlSetPlanID(taValue);
                                break;
                            case ("GroupUUID"):
                                aTargetModel.SqlSetGroupUUID(taValue);
                                break;
                            case ("GroupID"):
                                aTargetModel.SqlSetGroupID(taValue);
                                break;
                            case ("ConflictsStatus"):
                                aTargetModel.SqlSetConflictsStatus(taValue);
                                break;
                            case ("RepeatStatus"):
                                aTargetModel.SqlSetRepeatStatus(taValue);
                                break;
                            case ("OnlineStatus"):
                                aTargetModel.SqlSetOnlineStatus(taValue);
                                break;
                            case ("LocalStatus"):
                                aTargetModel.SqlSetLocalStatus(taValue);
                                break;
                            // The cases from here on keep the full mapping's pairing of each field
                            // with its Bak column. Either one can be requested without the other.
                            case ("Tag"):
                                aTargetModel.SqlSetTag(taValue);
                                break;
                            case ("TagBak"):
                                aTargetModel.SqlSetTagBak(taValue);
                                break;
                            case ("Title"):
                                aTargetModel.SqlSetTitle(taValue);
                                break;
                            case ("TitleBak"):
                                aTargetModel.SqlSetTitleBak(taValue);
                                break;
                            case ("ShowUrl"):
                                aTargetModel.SqlSetShowUrl(taValue);
                                break;
                            case ("ShowUrlBak"):
                                aTargetModel.SqlSetShowUrlBak(taValue);
                                break;
                            case ("TargetUrl"):
                                aTargetModel.SqlSetTargetUrl(taValue);
                                break;
                            case ("TargetUrlBak"):
                                aTargetModel.SqlSetTargetUrlBak(taValue);
                                break;
                            case ("DescText"):
                                aTargetModel.SqlSetDescText(taValue);
                                break;
                            case ("DescTextBak"):
                                aTargetModel.SqlSetDescTextBak(taValue);
                                break;
                            case ("Article1Title"):
                                aTargetModel.SqlSetArticle1Title(taValue);
                                break;
                            case ("Article1TitleBak"):
                                aTargetModel.SqlSetArticle1TitleBak(taValue);
                                break;
                            case ("Article1Text"):
                                aTargetModel.SqlSetArticle1Text(taValue);
                                break;
                            case ("Article1TextBak"):
                                aTargetModel.SqlSetArticle1TextBak(taValue);
                                break;
                            case ("Article1Url"):
                                aTargetModel.SqlSetArticle1Url(taValue);
                                break;
                            case ("Article1UrlBak"):
                                aTargetModel.SqlSetArticle1UrlBak(taValue);
                                break;
                            case ("Article1Pic"):
                                aTargetModel.SqlSetArticle1Pic(taValue);
                                break;
                            case ("Article1PicBak"):
                                aTargetModel.SqlSetArticle1PicBak(taValue);
                                break;
                            case ("Article2Title"):
                                aTargetModel.SqlSetArticle2Title(taValue);
                                break;
                            case ("Article2TitleBak"):
                                aTargetModel.SqlSetArticle2TitleBak(taValue);
                                break;
                            case ("Article2Text"):
                                aTargetModel.SqlSetArticle2Text(taValue);
                                break;
                            case ("Article2TextBak"):
                                aTargetModel.SqlSetArticle2TextBak(taValue);
                                break;
                            case ("Article2Url"):
                                aTargetModel.SqlSetArticle2Url(taValue);
                                break;
                            case ("Article2UrlBak"):
                                aTargetModel.SqlSetArticle2UrlBak(taValue);
                                break;
                            case ("Article2Pic"):
                                aTargetModel.SqlSetArticle2Pic(taValue);
                                break;
                            case ("Article2PicBak"):
                                aTargetModel.SqlSetArticle2PicBak(taValue);
                                break;
                            case ("Pause"):
                                aTargetModel.SqlSetPause(taValue);
                                break;
                            case ("PauseBak"):
                                aTargetModel.SqlSetPauseBak(taValue);
                                break;
                            case ("Repeat"):
                                aTargetModel.SqlSetRepeat(taValue);
                                break;
                            case ("RepeatBak"):
                                aTargetModel.SqlSetRepeatBak(taValue);
                                break;
                            // Reason and LastUpdateTime have no Bak cases, matching the full
                            // mapping above.
                            case ("Reason"):
                                aTargetModel.SqlSetReason(taValue);
                                break;
                            case ("LastUpdateTime"):
                                aTargetModel.SqlSetLastUpdateTime(taValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception aError)
            {
                // The exception is logged and not rethrown. The caller keeps whatever was set
                // before the failure and cannot tell from the return that the copy was incomplete.
                App.Logging.LogContext.GetLogger().Print.Error(aError);
            }
        }
    }
}
