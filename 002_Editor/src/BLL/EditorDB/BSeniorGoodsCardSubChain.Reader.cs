/*
 * Copies one row of a DbDataReader into an MSeniorGoodsCardSubChain by handing each column value
 * to the model's matching SqlSet method. With no column list it reads a fixed set of 62 keys in a
 * fixed order. With a column list it reads only those columns and picks the setter by comparing
 * each column's name against the same keys. Every exception is caught and logged, so the caller
 * gets no error back and the model may be only partly filled. The reader must already be
 * positioned on a row, because the method only indexes into the current record and never advances
 * it.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so ReaderToModel
        /// keeps its own frame in stack traces, including the one logged in the catch block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorGoodsCardSubChain aTargetModel, params SqlColumn[] aColumns)
        {
            // Everything, including the first reader access, sits inside this try, so a bad column
            // name, a null reader or a failing setter ends the copy at that point rather than
            // propagating.
            try
            {
                // A null target model is a silent no-op: nothing is read from the reader and
                // nothing is logged.
                if (aTargetModel == null)
                {
                    return;
                }
                // A null array and an empty array are treated the same. For example, calling
                // ReaderToModel(r, m) with no columns takes the full-row path, not a path that
                // copies nothing.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Fixed order of reads and assignments: every key in this block must exist in
                    // the reader's result set. If, for example, the key read for SqlSetProPrice1
                    // is missing, the indexer throws there, so UUID through ProText12Bak are
                    // already set, ProPrice1 through LastUpdateTime keep their previous values,
                    // and the catch only logs.
                    aTargetModel.SqlSetUUID(aReader[((byte)31).pcs(3999)]);
                    aTargetModel.SqlSetID(aReader[((byte)19).pcs(72933)]);
                    aTargetModel.SqlSetPlanUUID(aReader[((byte)30).pcs(76840)]);
                    aTargetModel.SqlSetPlanID(aReader[((byte)37).pcs(1471)]);
                    aTargetModel.SqlSetGroupUUID(aReader[((byte)25).pcs(13140)]);
                    aTargetModel.SqlSetGroupID(aReader[((byte)46).pcs(87744)]);
                    aTargetModel.SqlSetConflictsStatus(aReader[((byte)28).pcs(110240)]);
                    aTargetModel.SqlSetRepeatStatus(aReader[((byte)35).pcs(124865)]);
                    aTargetModel.SqlSetOnlineStatus(aReader[((byte)29).pcs(100721)]);
                    aTargetModel.SqlSetLocalStatus(aReader[((byte)47).pcs(70819)]);
                    aTargetModel.SqlSetTag(aReader[((byte)24).pcs(1823)]);
                    aTargetModel.SqlSetTagBak(aReader[((byte)13).pcs(52685)]);
                    aTargetModel.SqlSetTitle(aReader[((byte)37).pcs(11664)]);
                    aTargetModel.SqlSetTitleBak(aReader[((byte)20).pcs(98729)]);
                    aTargetModel.SqlSetShowUrl(aReader[((byte)33).pcs(87822)]);
                    aTargetModel.SqlSetShowUrlBak(aReader[((byte)17).pcs(124521)]);
                    aTargetModel.SqlSetTargetUrl(aReader[((byte)25).pcs(55221)]);
                    aTargetModel.SqlSetTargetUrlBak(aReader[((byte)18).pcs(90831)]);
                    aTargetModel.SqlSetProTitle1(aReader[((byte)30).pcs(38532)]);
                    aTargetModel.SqlSetProTitle1Bak(aReader[((byte)10).pcs(115143)]);
                    aTargetModel.SqlSetProH11(aReader[((byte)17).pcs(60063)]);
                    aTargetModel.SqlSetProH11Bak(aReader[((byte)24).pcs(21415)]);
                    aTargetModel.SqlSetProText11(aReader[((byte)23).pcs(28172)]);
                    aTargetModel.SqlSetProText11Bak(aReader[((byte)47).pcs(76894)]);
                    aTargetModel.SqlSetProH12(aReader[((byte)39).pcs(13740)]);
                    aTargetModel.SqlSetProH12Bak(aReader[((byte)22).pcs(63120)]);
                    aTargetModel.SqlSetProText12(aReader[((byte)15).pcs(107044)]);
                    aTargetModel.SqlSetProText12Bak(aReader[((byte)6).pcs(54160)]);
                    // Each key in this block also appears once in the chain in the else branch,
                    // paired with the same setter. Adding a column means adding it in both places,
                    // or the two paths will fill the model differently.
                    aTargetModel.SqlSetProPrice1(aReader[((byte)34).pcs(3301)]);
                    aTargetModel.SqlSetProPrice1Bak(aReader[((byte)16).pcs(110460)]);
                    aTargetModel.SqlSetProUrl1(aReader[((byte)43).pcs(7420)]);
                    aTargetModel.SqlSetProUrl1Bak(aReader[((byte)42).pcs(88825)]);
                    aTargetModel.SqlSetProPicImg1(aReader[((byte)8).pcs(121024)]);
                    aTargetModel.SqlSetProPicImg1Bak(aReader[((byte)23).pcs(56464)]);
                    aTargetModel.SqlSetProTitle2(aReader[((byte)28).pcs(31870)]);
                    aTargetModel.SqlSetProTitle2Bak(aReader[((byte)31).pcs(68885)]);
                    aTargetModel.SqlSetProH21(aReader[((byte)40).pcs(14217)]);
                    aTargetModel.SqlSetProH21Bak(aReader[((byte)46).pcs(58038)]);
                    aTargetModel.SqlSetProText21(aReader[((byte)24).pcs(42243)]);
                    aTargetModel.SqlSetProText21Bak(aReader[((byte)14).pcs(106825)]);
                    aTargetModel.SqlSetProH22(aReader[((byte)33).pcs(5403)]);
                    aTargetModel.SqlSetProH22Bak(aReader[((byte)7).pcs(112601)]);
                    aTargetModel.SqlSetProText22(aReader[((byte)21).pcs(6718)]);
                    aTargetModel.SqlSetProText22Bak(aReader[((byte)36).pcs(70268)]);
                    aTargetModel.SqlSetProPrice2(aReader[((byte)7).pcs(125306)]);
                    aTargetModel.SqlSetProPrice2Bak(aReader[((byte)36).pcs(12178)]);
                    aTargetModel.SqlSetProUrl2(aReader[((byte)19).pcs(59144)]);
                    aTargetModel.SqlSetProUrl2Bak(aReader[((byte)28).pcs(72931)]);
                    aTargetModel.SqlSetProPicImg2(aReader[((byte)38).pcs(49465)]);
                    aTargetModel.SqlSetProPicImg2Bak(aReader[((byte)8).pcs(62318)]);
                    aTargetModel.SqlSetPause(aReader[((byte)6).pcs(125508)]);
                    aTargetModel.SqlSetPauseBak(aReader[((byte)34).pcs(12027)]);
                    aTargetModel.SqlSetRepeat(aReader[((byte)45).pcs(106164)]);
                    aTargetModel.SqlSetRepeatBak(aReader[((byte)1).pcs(8720)]);
                    aTargetModel.SqlSetReason(aReader[((byte)24).pcs(17147)]);
                    // Each Bak/non-Bak pair is assigned independently from its own key, so the
                    // order of the two calls within a pair only decides which one is already set
                    // if the second read fails.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[((byte)37).pcs(108793)]);
                    aTargetModel.SqlSetPhoneLibRelations(aReader[((byte)37).pcs(114937)]);
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[((byte)22).pcs(22666)]);
                    aTargetModel.SqlSetAppLibRelations(aReader[((byte)4).pcs(40057)]);
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[((byte)32).pcs(64466)]);
                    aTargetModel.SqlSetImageLibRelations(aReader[((byte)45).pcs(2882)]);
                    // LastUpdateTime is assigned last, so it is set only if every earlier read and
                    // setter call succeeded.
                    aTargetModel.SqlSetLastUpdateTime(aReader[((byte)31).pcs(8735)]);
                }
                else
                {
                    // Columns are handled in the caller's array order. If the same column appears
                    // twice, its setter runs twice and the last read wins, which gives the same
                    // value unless the setter has side effects.
                    foreach (SqlColumn tSqlColumn in aColumns)
                    {
                        object tValue = null;
                        // The value is read before the name is matched, so a column the reader
                        // does not contain throws here even if no setter would use it. The columns
                        // before it in the array stay assigned; the ones after it are skipped.
                        tValue = aReader[tSqlColumn.ColumnName];
                        // The name is kept in a local so that each comparison in the chain below
                        // reuses it instead of reading ColumnName again.
                        string tColumnName = tSqlColumn.ColumnName;
                        // The chain compares with string ==, which is exact and case-sensitive,
                        // and it stops at the first match. A column read successfully whose name
                        // matches none of the keys is silently ignored, and so is one that differs
                        // from a key only in letter case. The keys are the same pcs calls as in
                        // the full-row block, so a column name selects the same setter in both
                        // paths.
                        if (tColumnName == ((byte)31).pcs(3999)) aTargetModel.SqlSetUUID(tValue);
                        else if (tColumnName == ((byte)19).pcs(72933)) aTargetModel.SqlSetID(tValue);
                        else if (tColumnName == ((byte)30).pcs(76840)) aTargetModel.SqlSetPlanUUID(tValue);
                        else if (tColumnName == ((byte)37).pcs(1471)) aTargetModel.SqlSetPlanID(tValue);
                        else if (tColumnName == ((byte)25).pcs(13140)) aTargetModel.SqlSetGroupUUID(tValue);
                        else if (tColumnName == ((byte)46).pcs(87744)) aTargetModel.SqlSetGroupID(tValue);
                        else if (tColumnName == ((byte)28).pcs(110240)) aTargetModel.SqlSetConflictsStatus(tValue);
                        else if (tColumnName == ((byte)35).pcs(124865)) aTargetModel.SqlSetRepeatStatus(tValue);
                        else if (tColumnName == ((byte)29).pcs(100721)) aTargetModel.SqlSetOnlineStatus(tValue);
                        else if (tColumnName == ((byte)47).pcs(70819)) aTargetModel.SqlSetLocalStatus(tValue);
                        else if (tColumnName == ((byte)24).pcs(1823)) aTargetModel.SqlSetTag(tValue);
                        else if (tColumnName == ((byte)13).pcs(52685)) aTargetModel.SqlSetTagBak(tValue);
                        else if (tColumnName == ((byte)37).pcs(11664)) aTargetModel.SqlSetTitle(tValue);
                        else if (tColumnName == ((byte)20).pcs(98729)) aTargetModel.SqlSetTitleBak(tValue);
                        else if (tColumnName == ((byte)33).pcs(87822)) aTargetModel.SqlSetShowUrl(tValue);
                        else if (tColumnName == ((byte)17).pcs(124521)) aTargetModel.SqlSetShowUrlBak(tValue);
                        else if (tColumnName == ((byte)25).pcs(55221)) aTargetModel.SqlSetTargetUrl(tValue);
                        else if (tColumnName == ((byte)18).pcs(90831)) aTargetModel.SqlSetTargetUrlBak(tValue);
                        else if (tColumnName == ((byte)30).pcs(38532)) aTargetModel.SqlSetProTitle1(tValue);
                        else if (tColumnName == ((byte)10).pcs(115143)) aTargetModel.SqlSetProTitle1Bak(tValue);
                        else if (tColumnName == ((byte)17).pcs(60063)) aTargetModel.SqlSetProH11(tValue);
                        else if (tColumnName == ((byte)24).pcs(21415)) aTargetModel.SqlSetProH11Bak(tValue);
                        else if (tColumnName == ((byte)23).pcs(28172)) aTargetModel.SqlSetProText11(tValue);
                        else if (tColumnName == ((byte)47).pcs(76894)) aTargetModel.SqlSetProText11Bak(tValue);
                        else if (tColumnName == ((byte)39).pcs(13740)) aTargetModel.SqlSetProH12(tValue);
                        else if (tColumnName == ((byte)22).pcs(63120)) aTargetModel.SqlSetProH12Bak(tValue);
                        else if (tColumnName == ((byte)15).pcs(107044)) aTargetModel.SqlSetProText12(tValue);
                        else if (tColumnName == ((byte)6).pcs(54160)) aTargetModel.SqlSetProText12Bak(tValue);
                        else if (tColumnName == ((byte)34).pcs(3301)) aTargetModel.SqlSetProPrice1(tValue);
                        else if (tColumnName == ((byte)16).pcs(110460)) aTargetModel.SqlSetProPrice1Bak(tValue);
                        else if (tColumnName == ((byte)43).pcs(7420)) aTargetModel.SqlSetProUrl1(tValue);
                        else if (tColumnName == ((byte)42).pcs(88825)) aTargetModel.SqlSetProUrl1Bak(tValue);
                        else if (tColumnName == ((byte)8).pcs(121024)) aTargetModel.SqlSetProPicImg1(tValue);
                        else if (tColumnName == ((byte)23).pcs(56464)) aTargetModel.SqlSetProPicImg1Bak(tValue);
                        else if (tColumnName == ((byte)28).pcs(31870)) aTargetModel.SqlSetProTitle2(tValue);
                        else if (tColumnName == ((byte)31).pcs(68885)) aTargetModel.SqlSetProTitle2Bak(tValue);
                        else if (tColumnName == ((byte)40).pcs(14217)) aTargetModel.SqlSetProH21(tValue);
                        else if (tColumnName == ((byte)46).pcs(58038)) aTargetModel.SqlSetProH21Bak(tValue);
                        else if (tColumnName == ((byte)24).pcs(42243)) aTargetModel.SqlSetProText21(tValue);
                        else if (tColumnName == ((byte)14).pcs(106825)) aTargetModel.SqlSetProText21Bak(tValue);
                        else if (tColumnName == ((byte)33).pcs(5403)) aTargetModel.SqlSetProH22(tValue);
                        else if (tColumnName == ((byte)7).pcs(112601)) aTargetModel.SqlSetProH22Bak(tValue);
                        else if (tColumnName == ((byte)21).pcs(6718)) aTargetModel.SqlSetProText22(tValue);
                        else if (tColumnName == ((byte)36).pcs(70268)) aTargetModel.SqlSetProText22Bak(tValue);
                        else if (tColumnName == ((byte)7).pcs(125306)) aTargetModel.SqlSetProPrice2(tValue);
                        else if (tColumnName == ((byte)36).pcs(12178)) aTargetModel.SqlSetProPrice2Bak(tValue);
                        else if (tColumnName == ((byte)19).pcs(59144)) aTargetModel.SqlSetProUrl2(tValue);
                        else if (tColumnName == ((byte)28).pcs(72931)) aTargetModel.SqlSetProUrl2Bak(tValue);
                        else if (tColumnName == ((byte)38).pcs(49465)) aTargetModel.SqlSetProPicImg2(tValue);
                        else if (tColumnName == ((byte)8).pcs(62318)) aTargetModel.SqlSetProPicImg2Bak(tValue);
                        else if (tColumnName == ((byte)6).pcs(125508)) aTargetModel.SqlSetPause(tValue);
                        else if (tColumnName == ((byte)34).pcs(12027)) aTargetModel.SqlSetPauseBak(tValue);
                        else if (tColumnName == ((byte)45).pcs(106164)) aTargetModel.SqlSetRepeat(tValue);
                        else if (tColumnName == ((byte)1).pcs(8720)) aTargetModel.SqlSetRepeatBak(tValue);
                        else if (tColumnName == ((byte)24).pcs(17147)) aTargetModel.SqlSetReason(tValue);
                        else if (tColumnName == ((byte)37).pcs(108793)) aTargetModel.SqlSetPhoneLibRelationsBak(tValue);
                        else if (tColumnName == ((byte)37).pcs(114937)) aTargetModel.SqlSetPhoneLibRelations(tValue);
                        else if (tColumnName == ((byte)22).pcs(22666)) aTargetModel.SqlSetAppLibRelationsBak(tValue);
                        else if (tColumnName == ((byte)4).pcs(40057)) aTargetModel.SqlSetAppLibRelations(tValue);
                        else if (tColumnName == ((byte)32).pcs(64466)) aTargetModel.SqlSetImageLibRelationsBak(tValue);
                        else if (tColumnName == ((byte)45).pcs(2882)) aTargetModel.SqlSetImageLibRelations(tValue);
                        else if (tColumnName == ((byte)31).pcs(8735)) aTargetModel.SqlSetLastUpdateTime(tValue);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged as an error and swallowed. The method returns normally
                // whether the model was filled completely, partly or not at all, so callers that
                // need to know must check the model itself.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }

        }
    }
}
