/*
 * Copies the current row of a DbDataReader into a MSeniorAndroidDetail by casting the model to
 * JW_SeniorAndroidDetail and passing each raw column value to the matching SqlSet method. Column
 * names come from StringPool.Table.Get keys, and both branches pair each key with the same setter,
 * so the two modes fill the same fields. With no column list every mapped column is read; with a
 * list, only the listed names are read and dispatched. The caller must already have moved the
 * reader onto a row. Any exception is logged and swallowed, so the caller gets no sign of failure.
 */
#pragma warning disable CS1591

namespace Editor.BLL.EditorDB
{
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Model;
    using System;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// 高级版Android
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        
        /// <summary>
        /// 将DataRow转换为实体
        /// </summary>
        /// <param name="aReader">行数数据</param>
        /// <param name="aTargetModel">实体</param>
        /// <param name="aColumns">指定映射的列,不指定则映射全部列</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSeniorAndroidDetail aTargetModel, params SqlColumn[] aColumns)
        {
            // All of the work, including the casts and reader lookups, runs inside this try. A
            // failure at any step stops the remaining assignments but keeps the ones already made.
            // For example, if the fifth lookup throws, the first four setters have already written
            // to the model, and it is left half filled. The method returns normally in every case,
            // so a caller that needs a complete model cannot tell from the call that a step
            // failed; only the log records it.
            try
            {
                // A null model is the only input checked before any work is done. The method
                // returns before the reader is touched, so a null reader passed with a null model
                // raises nothing and logs nothing. A null reader with a real model is not checked
                // here: the first indexer access throws NullReferenceException, which the catch
                // logs.
                if ((aTargetModel == null))
                {
                    // This path writes nothing to the log, unlike failures inside the try. Because
                    // the method returns void, the caller sees no difference between a skipped
                    // null model and a filled one.
                    return;
                }
                // Because aColumns is a params array, a call with no trailing arguments arrives as
                // an empty array, not null, and takes the full mapping below. Null is seen only
                // when a caller passes null explicitly, and it also takes the full mapping. In the
                // full branch every setter reads its column by name, so the result set must
                // contain all of them. A query that selected only some columns makes the indexer
                // throw at the first missing name, and later setters do not run. SQL NULL reaches
                // the setters as DBNull.Value, so each SqlSet method has to handle it.
                if (((aColumns == null) 
                            || (aColumns.Length == 0)))
                {
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetUUID(aReader[StringPool.Table.Get(42344)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetID(aReader[StringPool.Table.Get(117902)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPlanUUID(aReader[StringPool.Table.Get(122762)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPlanID(aReader[StringPool.Table.Get(117928)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetGroupUUID(aReader[StringPool.Table.Get(122782)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetGroupID(aReader[StringPool.Table.Get(117910)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetConflictsStatus(aReader[StringPool.Table.Get(168470)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeatStatus(aReader[StringPool.Table.Get(168442)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetOnlineStatus(aReader[StringPool.Table.Get(136808)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetLocalStatus(aReader[StringPool.Table.Get(142736)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTag(aReader[StringPool.Table.Get(122804)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTagBak(aReader[StringPool.Table.Get(168530)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTitle(aReader[StringPool.Table.Get(178)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTitleBak(aReader[StringPool.Table.Get(168884)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetShowUrl(aReader[StringPool.Table.Get(240)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetShowUrlBak(aReader[StringPool.Table.Get(168924)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTargetUrl(aReader[StringPool.Table.Get(258)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTargetUrlBak(aReader[StringPool.Table.Get(190224)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppnameH1(aReader[StringPool.Table.Get(192)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppnameH1Bak(aReader[StringPool.Table.Get(190252)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppdescText(aReader[StringPool.Table.Get(214)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppdescTextBak(aReader[StringPool.Table.Get(190280)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag1(aReader[StringPool.Table.Get(5978)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag1Bak(aReader[StringPool.Table.Get(190312)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag2(aReader[StringPool.Table.Get(5996)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag2Bak(aReader[StringPool.Table.Get(190336)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLongDescText(aReader[StringPool.Table.Get(6014)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLongDescTextBak(aReader[StringPool.Table.Get(190360)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPicImg(aReader[StringPool.Table.Get(280)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPicImgBak(aReader[StringPool.Table.Get(190400)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic1Img(aReader[StringPool.Table.Get(1764)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic1ImgBak(aReader[StringPool.Table.Get(190422)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic2Img(aReader[StringPool.Table.Get(1810)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic2ImgBak(aReader[StringPool.Table.Get(190446)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic3Img(aReader[StringPool.Table.Get(1856)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic3ImgBak(aReader[StringPool.Table.Get(190470)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic4Img(aReader[StringPool.Table.Get(6048)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic4ImgBak(aReader[StringPool.Table.Get(190494)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic5Img(aReader[StringPool.Table.Get(6066)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic5ImgBak(aReader[StringPool.Table.Get(190518)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic6Img(aReader[StringPool.Table.Get(6084)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic6ImgBak(aReader[StringPool.Table.Get(190542)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAndroiddownloadUrl(aReader[StringPool.Table.Get(296)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAndroiddownloadUrlBak(aReader[StringPool.Table.Get(190566)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageNameH1(aReader[StringPool.Table.Get(3426)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageNameH1Bak(aReader[StringPool.Table.Get(190612)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageVersionH1(aReader[StringPool.Table.Get(3456)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageVersionH1Bak(aReader[StringPool.Table.Get(190648)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPause(aReader[StringPool.Table.Get(141328)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPauseBak(aReader[StringPool.Table.Get(168680)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeat(aReader[StringPool.Table.Get(168402)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeatBak(aReader[StringPool.Table.Get(168658)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetReason(aReader[StringPool.Table.Get(136948)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPhoneLibRelationsBak(aReader[StringPool.Table.Get(190690)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPhoneLibRelations(aReader[StringPool.Table.Get(141934)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLibRelationsBak(aReader[StringPool.Table.Get(190734)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLibRelations(aReader[StringPool.Table.Get(141862)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetImageLibRelationsBak(aReader[StringPool.Table.Get(190774)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetImageLibRelations(aReader[StringPool.Table.Get(141790)]);
                    ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetLastUpdateTime(aReader[StringPool.Table.Get(142762)]);
                }
                else
                {
                    // Entries are handled in the order the caller lists them, with one reader
                    // lookup and at most one setter call per entry. Example: for entries naming
                    // the UUID column, then a name no branch knows, then the title column,
                    // SqlSetUUID runs, the unknown value is read and dropped, then SqlSetTitle
                    // runs. A duplicate entry reads the same column twice and calls its setter
                    // twice with the same value. A null entry throws on a.ColumnName, which ends
                    // the loop through the catch and keeps the earlier entries' assignments.
                    foreach (SqlColumn a in aColumns)
                    {
                        // The null start value is replaced on the next line in every pass, so any
                        // empty value a setter receives comes from the reader itself.
                        object val = null;
                        // The value is read before the name is matched, so every listed name must
                        // exist in the result set even if no branch below uses it. A name that is
                        // present but unmatched is read and ignored without error. A name missing
                        // from the result set makes the indexer throw, which stops the loop for
                        // all later entries.
                        val = aReader[a.ColumnName];
                        // The match below uses C# string equality, which is ordinal and
                        // case-sensitive. A ColumnName that differs from the pooled string only in
                        // letter case therefore matches no branch, and its value is dropped
                        // silently.
                        string columnName = a.ColumnName;
                        // The chain is tested from top to bottom and stops at the first equal key,
                        // so each name calls at most one setter. The keys and setters pair one for
                        // one with the full branch above, in the same order. To add a column, add
                        // it to both places with the same StringPool key. Otherwise the full mode
                        // and the column-list mode will fill different fields for the same query.
                        if (columnName == StringPool.Table.Get(42344))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetUUID(val);
                        }
                        else if (columnName == StringPool.Table.Get(117902))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetID(val);
                        }
                        else if (columnName == StringPool.Table.Get(122762))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPlanUUID(val);
                        }
                        else if (columnName == StringPool.Table.Get(117928))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPlanID(val);
                        }
                        else if (columnName == StringPool.Table.Get(122782))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetGroupUUID(val);
                        }
                        else if (columnName == StringPool.Table.Get(117910))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetGroupID(val);
                        }
                        else if (columnName == StringPool.Table.Get(168470))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetConflictsStatus(val);
                        }
                        else if (columnName == StringPool.Table.Get(168442))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeatStatus(val);
                        }
                        else if (columnName == StringPool.Table.Get(136808))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetOnlineStatus(val);
                        }
                        else if (columnName == StringPool.Table.Get(142736))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetLocalStatus(val);
                        }
                        else if (columnName == StringPool.Table.Get(122804))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTag(val);
                        }
                        else if (columnName == StringPool.Table.Get(168530))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTagBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(178))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTitle(val);
                        }
                        else if (columnName == StringPool.Table.Get(168884))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTitleBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(240))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetShowUrl(val);
                        }
                        else if (columnName == StringPool.Table.Get(168924))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetShowUrlBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(258))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTargetUrl(val);
                        }
                        else if (columnName == StringPool.Table.Get(190224))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetTargetUrlBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(192))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppnameH1(val);
                        }
                        else if (columnName == StringPool.Table.Get(190252))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppnameH1Bak(val);
                        }
                        else if (columnName == StringPool.Table.Get(214))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppdescText(val);
                        }
                        else if (columnName == StringPool.Table.Get(190280))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppdescTextBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(5978))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag1(val);
                        }
                        else if (columnName == StringPool.Table.Get(190312))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag1Bak(val);
                        }
                        else if (columnName == StringPool.Table.Get(5996))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag2(val);
                        }
                        else if (columnName == StringPool.Table.Get(190336))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppTag2Bak(val);
                        }
                        else if (columnName == StringPool.Table.Get(6014))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLongDescText(val);
                        }
                        else if (columnName == StringPool.Table.Get(190360))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLongDescTextBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(280))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPicImg(val);
                        }
                        else if (columnName == StringPool.Table.Get(190400))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPicImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(1764))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic1Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190422))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic1ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(1810))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic2Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190446))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic2ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(1856))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic3Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190470))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic3ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(6048))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic4Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190494))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic4ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(6066))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic5Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190518))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic5ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(6084))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic6Img(val);
                        }
                        else if (columnName == StringPool.Table.Get(190542))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPic6ImgBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(296))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAndroiddownloadUrl(val);
                        }
                        else if (columnName == StringPool.Table.Get(190566))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAndroiddownloadUrlBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(3426))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageNameH1(val);
                        }
                        else if (columnName == StringPool.Table.Get(190612))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageNameH1Bak(val);
                        }
                        else if (columnName == StringPool.Table.Get(3456))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageVersionH1(val);
                        }
                        else if (columnName == StringPool.Table.Get(190648))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPackageVersionH1Bak(val);
                        }
                        else if (columnName == StringPool.Table.Get(141328))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPause(val);
                        }
                        else if (columnName == StringPool.Table.Get(168680))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPauseBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(168402))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeat(val);
                        }
                        else if (columnName == StringPool.Table.Get(168658))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetRepeatBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(136948))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetReason(val);
                        }
                        else if (columnName == StringPool.Table.Get(190690))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPhoneLibRelationsBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(141934))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetPhoneLibRelations(val);
                        }
                        else if (columnName == StringPool.Table.Get(190734))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLibRelationsBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(141862))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetAppLibRelations(val);
                        }
                        else if (columnName == StringPool.Table.Get(190774))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetImageLibRelationsBak(val);
                        }
                        else if (columnName == StringPool.Table.Get(141790))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetImageLibRelations(val);
                        }
                        else if (columnName == StringPool.Table.Get(142762))
                        {
                            ((JW_SeniorAndroidDetail)(aTargetModel)).SqlSetLastUpdateTime(val);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so control returns to the caller with
                // a model that may be only partly filled. Exceptions that reach here include a
                // null reader, a requested column missing from the result set, a null entry in
                // aColumns, a failed cast of the model, and any exception a SqlSet method throws
                // while it converts a value.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
