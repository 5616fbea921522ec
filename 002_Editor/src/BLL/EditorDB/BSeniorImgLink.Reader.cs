/*
 * Copies one row from a DbDataReader into an MSeniorImgLink model, one SqlSet call per column.
 * With no column list, every known column is read in a fixed order. With a column list, only the
 * named columns are read, and each is routed by name to its setter. Column names come from
 * lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0, and both paths use the same key for each
 * field, so they stay in step. Any exception is logged and swallowed, so callers get no error
 * signal and may receive a partly filled model.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;


namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 图片链接表(高级Html代码编写,图片热点)
	/// </summary>
	public partial class BSeniorImgLink
	{
        #region ReaderToModel 把 Sqlite 中查询到的内容,转换到mode对象中

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it shows up by name in stack
        /// traces such as the ones logged in the catch below. The caller must have already moved
        /// the reader onto a row, because this method only reads the current row and never calls
        /// Read. Passing no column arguments selects the full-row path; passing some selects the
        /// partial path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MSeniorImgLink aTargetModel, params SqlColumn[] aColumns)
		{
            // The whole body sits inside one try. An exception from the reader or from any setter
            // stops the remaining assignments, but fields already set on the model keep their new
            // values.
            try{

                // A null target is not an error. The method returns before touching the reader, so
                // nothing is read or logged.
                if (aTargetModel is null)
                {
                    return;
                }
                // A null params array and an empty one are treated the same. Both mean "read every
                // column", so a caller that omits the argument gets a full load.
                if (aColumns is null || aColumns.Length == 0)
				{
                    // Every column in this block is read unconditionally, so the query behind the
                    // reader must select all of them. If one name is absent, the reader indexer
                    // throws at that line, and every later setter in this list is skipped.
                    aTargetModel.SqlSetUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)]);//UUID
                    aTargetModel.SqlSetID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)]);//ID
                    aTargetModel.SqlSetPlanUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)]);//所属方案UUID
                    aTargetModel.SqlSetPlanID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)]);//所属方案ID
                    aTargetModel.SqlSetGroupUUID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782)]);//所属分组UUID
                    aTargetModel.SqlSetGroupID(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910)]);//所属分组ID
                    // Each reader value is passed as a plain object, possibly DBNull. This method
                    // does no type conversion itself and leaves that to each SqlSet method.
                    aTargetModel.SqlSetConflictsStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168470)]);//冲突状态
                    aTargetModel.SqlSetRepeatStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168442)]);//重复状态
                    aTargetModel.SqlSetOnlineStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808)]);//在线状态
                    aTargetModel.SqlSetLocalStatus(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736)]);//本地状态
                    aTargetModel.SqlSetTag(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804)]);//标记
                    // Most fields come in pairs: a main value and a Bak value stored in a separate
                    // column. Each pair is read from two different keys, and the two values are
                    // never compared here.
                    aTargetModel.SqlSetTagBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168530)]);//冗余标记
                    aTargetModel.SqlSetTitle(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178)]);//标题
                    aTargetModel.SqlSetTitleBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168884)]);//冗余标题
                    aTargetModel.SqlSetDescText(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426)]);//描述
                    aTargetModel.SqlSetDescTextBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191148)]);//冗余描述
                    aTargetModel.SqlSetPicImg(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(280)]);//图片
                    aTargetModel.SqlSetPicImgBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190400)]);//冗余图片
                    aTargetModel.SqlSetShowUrl(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240)]);//显示链接
                    aTargetModel.SqlSetShowUrlBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168924)]);//冗余显示链接
                    aTargetModel.SqlSetTargetUrl(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258)]);//目标链接
                    aTargetModel.SqlSetTargetUrlBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190224)]);//冗余目标链接
                    aTargetModel.SqlSetSubpathText1(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1736)]);//子路径文本1
                    aTargetModel.SqlSetSubpathText1Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198484)]);//冗余子路径文本1
                    aTargetModel.SqlSetSubpathUrl1(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448)]);//子路径链接1
                    aTargetModel.SqlSetSubpathUrl1Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198012)]);//冗余子路径链接1
                    aTargetModel.SqlSetSubpathText2(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1782)]);//子路径文本2
                    aTargetModel.SqlSetSubpathText2Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198518)]);//冗余子路径文本2
                    aTargetModel.SqlSetSubpathUrl2(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474)]);//子路径链接2
                    aTargetModel.SqlSetSubpathUrl2Bak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198074)]);//冗余子路径链接2
                    aTargetModel.SqlSetPause(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141328)]);//是否暂停
                    aTargetModel.SqlSetPauseBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168680)]);//冗余是否暂停
                    aTargetModel.SqlSetRepeat(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168402)]);//是否重复
                    aTargetModel.SqlSetRepeatBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168658)]);//冗余是否重复
                    aTargetModel.SqlSetReason(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948)]);//错误原因
                    // In the three library-relation pairs below, the Bak setter runs before the
                    // main setter. In the other pairs, the main setter runs first.
                    aTargetModel.SqlSetPhoneLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190690)]);//冗余电话库选择
                    aTargetModel.SqlSetPhoneLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141934)]);//电话库选择
                    aTargetModel.SqlSetAppLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190734)]);//冗余应用库选择
                    aTargetModel.SqlSetAppLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141862)]);//应用库选择
                    aTargetModel.SqlSetImageLibRelationsBak(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190774)]);//冗余图片库选择
                    aTargetModel.SqlSetImageLibRelations(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141790)]);//图片库选择
                    // This is the last assignment in the full-row path. On success, all
                    // thirty-nine SqlSet methods have been called exactly once, in this order.
                    aTargetModel.SqlSetLastUpdateTime(aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)]);//最后更新时间
				}
				else
				{
					// The fields are updated in the order of aColumns, not the order of the
					// full-row path. Fields not named in aColumns keep whatever value the model
					// already had. For example, an array naming only the columns matched for
					// SqlSetTitle and SqlSetPause causes two reader reads and two setter calls,
					// and leaves all other fields untouched.
					foreach (SqlColumn LColumn in aColumns)
					{
						// This null is always overwritten on the next line before it is used.
						object LValue = null;
						// The value is read before the name is compared. Even a column with no
						// matching branch below must exist in the reader, or the indexer throws
						// and the loop ends in the catch.
						LValue = aReader[LColumn.ColumnName];
						// The name is compared with ==, which is an exact, case-sensitive ordinal
						// string comparison. A column whose name differs only in case from a key
						// falls through every branch.
						string LColumnName = LColumn.ColumnName;
						// Each branch calls oqqFtsfPOW0 again with the same key as the full-row
						// path. A column runs through the chain until its first match, so a name
						// late in the chain is compared against every earlier key first.
						if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344))
						{
							aTargetModel.SqlSetUUID( LValue );//UUID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
						{
							aTargetModel.SqlSetID( LValue );//ID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762))
						{
							aTargetModel.SqlSetPlanUUID( LValue );//所属方案UUID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
						{
							aTargetModel.SqlSetPlanID( LValue );//所属方案ID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782))
						{
							aTargetModel.SqlSetGroupUUID( LValue );//所属分组UUID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
						{
							aTargetModel.SqlSetGroupID( LValue );//所属分组ID
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168470))
						{
							aTargetModel.SqlSetConflictsStatus( LValue );//冲突状态
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168442))
						{
							aTargetModel.SqlSetRepeatStatus( LValue );//重复状态
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
						{
							aTargetModel.SqlSetOnlineStatus( LValue );//在线状态
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736))
						{
							aTargetModel.SqlSetLocalStatus( LValue );//本地状态
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804))
						{
							aTargetModel.SqlSetTag( LValue );//标记
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168530))
						{
							aTargetModel.SqlSetTagBak( LValue );//冗余标记
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178))
						{
							aTargetModel.SqlSetTitle( LValue );//标题
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168884))
						{
							aTargetModel.SqlSetTitleBak( LValue );//冗余标题
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426))
						{
							aTargetModel.SqlSetDescText( LValue );//描述
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191148))
						{
							aTargetModel.SqlSetDescTextBak( LValue );//冗余描述
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(280))
						{
							aTargetModel.SqlSetPicImg( LValue );//图片
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190400))
						{
							aTargetModel.SqlSetPicImgBak( LValue );//冗余图片
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240))
						{
							aTargetModel.SqlSetShowUrl( LValue );//显示链接
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168924))
						{
							aTargetModel.SqlSetShowUrlBak( LValue );//冗余显示链接
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258))
						{
							aTargetModel.SqlSetTargetUrl( LValue );//目标链接
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190224))
						{
							aTargetModel.SqlSetTargetUrlBak( LValue );//冗余目标链接
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1736))
						{
							aTargetModel.SqlSetSubpathText1( LValue );//子路径文本1
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198484))
						{
							aTargetModel.SqlSetSubpathText1Bak( LValue );//冗余子路径文本1
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448))
						{
							aTargetModel.SqlSetSubpathUrl1( LValue );//子路径链接1
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198012))
						{
							aTargetModel.SqlSetSubpathUrl1Bak( LValue );//冗余子路径链接1
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1782))
						{
							aTargetModel.SqlSetSubpathText2( LValue );//子路径文本2
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198518))
						{
							aTargetModel.SqlSetSubpathText2Bak( LValue );//冗余子路径文本2
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474))
						{
							aTargetModel.SqlSetSubpathUrl2( LValue );//子路径链接2
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(198074))
						{
							aTargetModel.SqlSetSubpathUrl2Bak( LValue );//冗余子路径链接2
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141328))
						{
							aTargetModel.SqlSetPause( LValue );//是否暂停
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168680))
						{
							aTargetModel.SqlSetPauseBak( LValue );//冗余是否暂停
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168402))
						{
							aTargetModel.SqlSetRepeat( LValue );//是否重复
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(168658))
						{
							aTargetModel.SqlSetRepeatBak( LValue );//冗余是否重复
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
						{
							aTargetModel.SqlSetReason( LValue );//错误原因
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190690))
						{
							aTargetModel.SqlSetPhoneLibRelationsBak( LValue );//冗余电话库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141934))
						{
							aTargetModel.SqlSetPhoneLibRelations( LValue );//电话库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190734))
						{
							aTargetModel.SqlSetAppLibRelationsBak( LValue );//冗余应用库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141862))
						{
							aTargetModel.SqlSetAppLibRelations( LValue );//应用库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(190774))
						{
							aTargetModel.SqlSetImageLibRelationsBak( LValue );//冗余图片库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(141790))
						{
							aTargetModel.SqlSetImageLibRelations( LValue );//图片库选择
						}
						else if (LColumnName == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762))
						{
							// A name matching none of the keys hits no branch and is silently
							// ignored. If aColumns repeats a name, its setter runs once per
							// occurrence with the same value each time, so the result is the same
							// as a single call.
							aTargetModel.SqlSetLastUpdateTime( LValue );//最后更新时间
						}
					}

				}
				
            }
            catch (Exception ex)
            {
                // Logging replaces rethrowing. Callers can't tell a failed load from a successful
                // one, and the model may hold a mix of new and earlier values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);

            }

		}
        #endregion

    }
}
