using System;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.EditorDB;
using Prilarix.Common;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Copies one row of a DbDataReader into an MSeniorGolden. The reader must already be
    /// positioned on a row, and this class never advances or closes it.
    /// </summary>
    public partial class BSeniorGolden
    {
		/// <summary>
        /// 读数据
        /// </summary>
        /// <param name="aReader">数据源</param>
		/// <param name="aTargetModel">目标对象</param>
		/// <param name="aColumns">读取的列名,为空默认全部列</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MSeniorGolden aTargetModel, params SqlColumn[] aColumns)
		{
			// Any exception is logged and swallowed, so the caller gets no signal that the copy
			// failed. Setters that already ran keep their values, leaving the model partly filled
			// from this row and partly holding its earlier values.
			try
			{
				// A null target returns before anything is read from the reader, so the reader's
				// position and state are left as they were.
				if (aTargetModel == null) return;
				// A call with no column arguments gets an empty array through params, not null.
				// Both null and empty mean copy every column.
				if(aColumns == null || aColumns.Length==0)
				{
					// The full copy expects every column below to be in the current row's result
					// set. The first missing column throws on the indexer, so every setter after
					// it is skipped for this row. A narrower SELECT must pass its column list
					// instead of relying on this path.
					aTargetModel.SqlSetUUID(aReader[MSeniorGolden.Const_UUID]);
					aTargetModel.SqlSetID(aReader[MSeniorGolden.Const_ID]);
					aTargetModel.SqlSetPlanUUID(aReader[MSeniorGolden.Const_PlanUUID]);
					aTargetModel.SqlSetPlanID(aReader[MSeniorGolden.Const_PlanID]);
					aTargetModel.SqlSetGroupUUID(aReader[MSeniorGolden.Const_GroupUUID]);
					aTargetModel.SqlSetGroupID(aReader[MSeniorGolden.Const_GroupID]);
					// The four status columns are copied as stored, with no check on how they
					// relate to each other. Any rule between conflict, repeat, online and local
					// state lives outside this method.
					aTargetModel.SqlSetConflictsStatus(aReader[MSeniorGolden.Const_ConflictsStatus]);
					aTargetModel.SqlSetRepeatStatus(aReader[MSeniorGolden.Const_RepeatStatus]);
					aTargetModel.SqlSetOnlineStatus(aReader[MSeniorGolden.Const_OnlineStatus]);
					aTargetModel.SqlSetLocalStatus(aReader[MSeniorGolden.Const_LocalStatus]);
					aTargetModel.SqlSetTag(aReader[MSeniorGolden.Const_Tag]);
					aTargetModel.SqlSetTagBak(aReader[MSeniorGolden.Const_TagBak]);
					// Each editable field has a Bak twin read from its own column. The live value
					// and its backup are copied independently, so a row where they differ is kept
					// exactly as stored.
					aTargetModel.SqlSetTitle(aReader[MSeniorGolden.Const_Title]);
					aTargetModel.SqlSetTitleBak(aReader[MSeniorGolden.Const_TitleBak]);
					aTargetModel.SqlSetDescText(aReader[MSeniorGolden.Const_DescText]);
					aTargetModel.SqlSetDescTextBak(aReader[MSeniorGolden.Const_DescTextBak]);
					aTargetModel.SqlSetPicImg(aReader[MSeniorGolden.Const_PicImg]);
					aTargetModel.SqlSetPicImgBak(aReader[MSeniorGolden.Const_PicImgBak]);
					aTargetModel.SqlSetShowUrl(aReader[MSeniorGolden.Const_ShowUrl]);
					aTargetModel.SqlSetShowUrlBak(aReader[MSeniorGolden.Const_ShowUrlBak]);
					aTargetModel.SqlSetTargetUrl(aReader[MSeniorGolden.Const_TargetUrl]);
					aTargetModel.SqlSetTargetUrlBak(aReader[MSeniorGolden.Const_TargetUrlBak]);
					// The H1x headings and their sub-link texts and URLs are numbered by group
					// then position. For example, SubpathUrl23 belongs to the group under H12 and
					// is the third link in it. The three groups are copied one after another in
					// that order.
					aTargetModel.SqlSetH11(aReader[MSeniorGolden.Const_H11]);
					aTargetModel.SqlSetH11Bak(aReader[MSeniorGolden.Const_H11Bak]);
					aTargetModel.SqlSetSubpathText11(aReader[MSeniorGolden.Const_SubpathText11]);
					aTargetModel.SqlSetSubpathText11Bak(aReader[MSeniorGolden.Const_SubpathText11Bak]);
					aTargetModel.SqlSetSubpathUrl11(aReader[MSeniorGolden.Const_SubpathUrl11]);
					aTargetModel.SqlSetSubpathUrl11Bak(aReader[MSeniorGolden.Const_SubpathUrl11Bak]);
					aTargetModel.SqlSetSubpathText12(aReader[MSeniorGolden.Const_SubpathText12]);
					aTargetModel.SqlSetSubpathText12Bak(aReader[MSeniorGolden.Const_SubpathText12Bak]);
					aTargetModel.SqlSetSubpathUrl12(aReader[MSeniorGolden.Const_SubpathUrl12]);
					aTargetModel.SqlSetSubpathUrl12Bak(aReader[MSeniorGolden.Const_SubpathUrl12Bak]);
					aTargetModel.SqlSetSubpathText13(aReader[MSeniorGolden.Const_SubpathText13]);
					aTargetModel.SqlSetSubpathText13Bak(aReader[MSeniorGolden.Const_SubpathText13Bak]);
					aTargetModel.SqlSetSubpathUrl13(aReader[MSeniorGolden.Const_SubpathUrl13]);
					aTargetModel.SqlSetSubpathUrl13Bak(aReader[MSeniorGolden.Const_SubpathUrl13Bak]);
					aTargetModel.SqlSetH12(aReader[MSeniorGolden.Const_H12]);
					aTargetModel.SqlSetH12Bak(aReader[MSeniorGolden.Const_H12Bak]);
					aTargetModel.SqlSetSubpathText21(aReader[MSeniorGolden.Const_SubpathText21]);
					aTargetModel.SqlSetSubpathText21Bak(aReader[MSeniorGolden.Const_SubpathText21Bak]);
					aTargetModel.SqlSetSubpathUrl21(aReader[MSeniorGolden.Const_SubpathUrl21]);
					aTargetModel.SqlSetSubpathUrl21Bak(aReader[MSeniorGolden.Const_SubpathUrl21Bak]);
					aTargetModel.SqlSetSubpathText22(aReader[MSeniorGolden.Const_SubpathText22]);
					aTargetModel.SqlSetSubpathText22Bak(aReader[MSeniorGolden.Const_SubpathText22Bak]);
					aTargetModel.SqlSetSubpathUrl22(aReader[MSeniorGolden.Const_SubpathUrl22]);
					aTargetModel.SqlSetSubpathUrl22Bak(aReader[MSeniorGolden.Const_SubpathUrl22Bak]);
					aTargetModel.SqlSetSubpathText23(aReader[MSeniorGolden.Const_SubpathText23]);
					aTargetModel.SqlSetSubpathText23Bak(aReader[MSeniorGolden.Const_SubpathText23Bak]);
					aTargetModel.SqlSetSubpathUrl23(aReader[MSeniorGolden.Const_SubpathUrl23]);
					aTargetModel.SqlSetSubpathUrl23Bak(aReader[MSeniorGolden.Const_SubpathUrl23Bak]);
					aTargetModel.SqlSetH13(aReader[MSeniorGolden.Const_H13]);
					aTargetModel.SqlSetH13Bak(aReader[MSeniorGolden.Const_H13Bak]);
					aTargetModel.SqlSetSubpathText31(aReader[MSeniorGolden.Const_SubpathText31]);
					aTargetModel.SqlSetSubpathText31Bak(aReader[MSeniorGolden.Const_SubpathText31Bak]);
					aTargetModel.SqlSetSubpathUrl31(aReader[MSeniorGolden.Const_SubpathUrl31]);
					aTargetModel.SqlSetSubpathUrl31Bak(aReader[MSeniorGolden.Const_SubpathUrl31Bak]);
					aTargetModel.SqlSetSubpathText32(aReader[MSeniorGolden.Const_SubpathText32]);
					aTargetModel.SqlSetSubpathText32Bak(aReader[MSeniorGolden.Const_SubpathText32Bak]);
					aTargetModel.SqlSetSubpathUrl32(aReader[MSeniorGolden.Const_SubpathUrl32]);
					aTargetModel.SqlSetSubpathUrl32Bak(aReader[MSeniorGolden.Const_SubpathUrl32Bak]);
					aTargetModel.SqlSetSubpathText33(aReader[MSeniorGolden.Const_SubpathText33]);
					aTargetModel.SqlSetSubpathText33Bak(aReader[MSeniorGolden.Const_SubpathText33Bak]);
					aTargetModel.SqlSetSubpathUrl33(aReader[MSeniorGolden.Const_SubpathUrl33]);
					aTargetModel.SqlSetSubpathUrl33Bak(aReader[MSeniorGolden.Const_SubpathUrl33Bak]);
					aTargetModel.SqlSetPause(aReader[MSeniorGolden.Const_Pause]);
					aTargetModel.SqlSetPauseBak(aReader[MSeniorGolden.Const_PauseBak]);
					aTargetModel.SqlSetRepeat(aReader[MSeniorGolden.Const_Repeat]);
					aTargetModel.SqlSetRepeatBak(aReader[MSeniorGolden.Const_RepeatBak]);
					aTargetModel.SqlSetReason(aReader[MSeniorGolden.Const_Reason]);
					// For the library relation pairs the backup value is set before the live
					// value, the reverse of the other pairs. Keep this order unless the setters
					// are known not to depend on each other.
					aTargetModel.SqlSetPhoneLibRelationsBak(aReader[MSeniorGolden.Const_PhoneLibRelationsBak]);
					aTargetModel.SqlSetPhoneLibRelations(aReader[MSeniorGolden.Const_PhoneLibRelations]);
					aTargetModel.SqlSetAppLibRelationsBak(aReader[MSeniorGolden.Const_AppLibRelationsBak]);
					aTargetModel.SqlSetAppLibRelations(aReader[MSeniorGolden.Const_AppLibRelations]);
					aTargetModel.SqlSetImageLibRelationsBak(aReader[MSeniorGolden.Const_ImageLibRelationsBak]);
					aTargetModel.SqlSetImageLibRelations(aReader[MSeniorGolden.Const_ImageLibRelations]);
					// Raw reader values, including DBNull for NULL columns, go straight to the
					// setters. Any conversion or null handling happens inside the model's SqlSet
					// methods, not here.
					aTargetModel.SqlSetLastUpdateTime(aReader[MSeniorGolden.Const_LastUpdateTime]);
				}
				else
				{
					// Columns are applied in the caller's order. A column listed twice is read and
					// set twice with the same row value, so the result is unchanged.
					foreach (var tColumn in aColumns)
					{
						// The null start value is always replaced by the indexer result on the
						// next line, so a value never carries over from the previous column.
						object tValue = null;
						// The value is read before the name is matched, so a requested column
						// missing from the result set throws and stops the loop even if no case
						// below would use it. A name present in the result set but matched by no
						// case is read and then ignored.
						tValue = aReader[tColumn.ColumnName];
						// The cases compare the exact constant strings, case-sensitively. A
						// requested name that differs from a constant only in letter case sets
						// nothing, even when the reader itself accepts that spelling.
						switch (tColumn.ColumnName)
						{
							// Every column handled in the full copy above has a matching case
							// here. A column added to one branch must also be added to the other,
							// or partial reads will silently skip it.
							case MSeniorGolden.Const_UUID:
								aTargetModel.SqlSetUUID(tValue);
							break;
							case MSeniorGolden.Const_ID:
								aTargetModel.SqlSetID(tValue);
							break;
							case MSeniorGolden.Const_PlanUUID:
								aTargetModel.SqlSetPlanUUID(tValue);
							break;
							case MSeniorGolden.Const_PlanID:
								aTargetModel.SqlSetPlanID(tValue);
							break;
							case MSeniorGolden.Const_GroupUUID:
								aTargetModel.SqlSetGroupUUID(tValue);
							break;
							case MSeniorGolden.Const_GroupID:
								aTargetModel.SqlSetGroupID(tValue);
							break;
							case MSeniorGolden.Const_ConflictsStatus:
								aTargetModel.SqlSetConflictsStatus(tValue);
							break;
							case MSeniorGolden.Const_RepeatStatus:
								aTargetModel.SqlSetRepeatStatus(tValue);
							break;
							case MSeniorGolden.Const_OnlineStatus:
								aTargetModel.SqlSetOnlineStatus(tValue);
							break;
							case MSeniorGolden.Const_LocalStatus:
								aTargetModel.SqlSetLocalStatus(tValue);
							break;
							case MSeniorGolden.Const_Tag:
								aTargetModel.SqlSetTag(tValue);
							break;
							case MSeniorGolden.Const_TagBak:
								aTargetModel.SqlSetTagBak(tValue);
							break;
							case MSeniorGolden.Const_Title:
								aTargetModel.SqlSetTitle(tValue);
							break;
							case MSeniorGolden.Const_TitleBak:
								aTargetModel.SqlSetTitleBak(tValue);
							break;
							case MSeniorGolden.Const_DescText:
								aTargetModel.SqlSetDescText(tValue);
							break;
							case MSeniorGolden.Const_DescTextBak:
								aTargetModel.SqlSetDescTextBak(tValue);
							break;
							case MSeniorGolden.Const_PicImg:
								aTargetModel.SqlSetPicImg(tValue);
							break;
							case MSeniorGolden.Const_PicImgBak:
								aTargetModel.SqlSetPicImgBak(tValue);
							break;
							case MSeniorGolden.Const_ShowUrl:
								aTargetModel.SqlSetShowUrl(tValue);
							break;
							case MSeniorGolden.Const_ShowUrlBak:
								aTargetModel.SqlSetShowUrlBak(tValue);
							break;
							case MSeniorGolden.Const_TargetUrl:
								aTargetModel.SqlSetTargetUrl(tValue);
							break;
							case MSeniorGolden.Const_TargetUrlBak:
								aTargetModel.SqlSetTargetUrlBak(tValue);
							break;
							case MSeniorGolden.Const_H11:
								aTargetModel.SqlSetH11(tValue);
							break;
							case MSeniorGolden.Const_H11Bak:
								aTargetModel.SqlSetH11Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText11:
								aTargetModel.SqlSetSubpathText11(tValue);
							break;
							case MSeniorGolden.Const_SubpathText11Bak:
								aTargetModel.SqlSetSubpathText11Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl11:
								aTargetModel.SqlSetSubpathUrl11(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl11Bak:
								aTargetModel.SqlSetSubpathUrl11Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText12:
								aTargetModel.SqlSetSubpathText12(tValue);
							break;
							case MSeniorGolden.Const_SubpathText12Bak:
								aTargetModel.SqlSetSubpathText12Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl12:
								aTargetModel.SqlSetSubpathUrl12(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl12Bak:
								aTargetModel.SqlSetSubpathUrl12Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText13:
								aTargetModel.SqlSetSubpathText13(tValue);
							break;
							case MSeniorGolden.Const_SubpathText13Bak:
								aTargetModel.SqlSetSubpathText13Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl13:
								aTargetModel.SqlSetSubpathUrl13(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl13Bak:
								aTargetModel.SqlSetSubpathUrl13Bak(tValue);
							break;
							case MSeniorGolden.Const_H12:
								aTargetModel.SqlSetH12(tValue);
							break;
							case MSeniorGolden.Const_H12Bak:
								aTargetModel.SqlSetH12Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText21:
								aTargetModel.SqlSetSubpathText21(tValue);
							break;
							case MSeniorGolden.Const_SubpathText21Bak:
								aTargetModel.SqlSetSubpathText21Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl21:
								aTargetModel.SqlSetSubpathUrl21(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl21Bak:
								aTargetModel.SqlSetSubpathUrl21Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText22:
								aTargetModel.SqlSetSubpathText22(tValue);
							break;
							case MSeniorGolden.Const_SubpathText22Bak:
								aTargetModel.SqlSetSubpathText22Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl22:
								aTargetModel.SqlSetSubpathUrl22(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl22Bak:
								aTargetModel.SqlSetSubpathUrl22Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText23:
								aTargetModel.SqlSetSubpathText23(tValue);
							break;
							case MSeniorGolden.Const_SubpathText23Bak:
								aTargetModel.SqlSetSubpathText23Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl23:
								aTargetModel.SqlSetSubpathUrl23(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl23Bak:
								aTargetModel.SqlSetSubpathUrl23Bak(tValue);
							break;
							case MSeniorGolden.Const_H13:
								aTargetModel.SqlSetH13(tValue);
							break;
							case MSeniorGolden.Const_H13Bak:
								aTargetModel.SqlSetH13Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText31:
								aTargetModel.SqlSetSubpathText31(tValue);
							break;
							case MSeniorGolden.Const_SubpathText31Bak:
								aTargetModel.SqlSetSubpathText31Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl31:
								aTargetModel.SqlSetSubpathUrl31(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl31Bak:
								aTargetModel.SqlSetSubpathUrl31Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText32:
								aTargetModel.SqlSetSubpathText32(tValue);
							break;
							case MSeniorGolden.Const_SubpathText32Bak:
								aTargetModel.SqlSetSubpathText32Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl32:
								aTargetModel.SqlSetSubpathUrl32(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl32Bak:
								aTargetModel.SqlSetSubpathUrl32Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathText33:
								aTargetModel.SqlSetSubpathText33(tValue);
							break;
							case MSeniorGolden.Const_SubpathText33Bak:
								aTargetModel.SqlSetSubpathText33Bak(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl33:
								aTargetModel.SqlSetSubpathUrl33(tValue);
							break;
							case MSeniorGolden.Const_SubpathUrl33Bak:
								aTargetModel.SqlSetSubpathUrl33Bak(tValue);
							break;
							case MSeniorGolden.Const_Pause:
								aTargetModel.SqlSetPause(tValue);
							break;
							case MSeniorGolden.Const_PauseBak:
								aTargetModel.SqlSetPauseBak(tValue);
							break;
							case MSeniorGolden.Const_Repeat:
								aTargetModel.SqlSetRepeat(tValue);
							break;
							case MSeniorGolden.Const_RepeatBak:
								aTargetModel.SqlSetRepeatBak(tValue);
							break;
							case MSeniorGolden.Const_Reason:
								aTargetModel.SqlSetReason(tValue);
							break;
							case MSeniorGolden.Const_PhoneLibRelationsBak:
								aTargetModel.SqlSetPhoneLibRelationsBak(tValue);
							break;
							case MSeniorGolden.Const_PhoneLibRelations:
								aTargetModel.SqlSetPhoneLibRelations(tValue);
							break;
							case MSeniorGolden.Const_AppLibRelationsBak:
								aTargetModel.SqlSetAppLibRelationsBak(tValue);
							break;
							case MSeniorGolden.Const_AppLibRelations:
								aTargetModel.SqlSetAppLibRelations(tValue);
							break;
							case MSeniorGolden.Const_ImageLibRelationsBak:
								aTargetModel.SqlSetImageLibRelationsBak(tValue);
							break;
							case MSeniorGolden.Const_ImageLibRelations:
								aTargetModel.SqlSetImageLibRelations(tValue);
							break;
							case MSeniorGolden.Const_LastUpdateTime:
								aTargetModel.SqlSetLastUpdateTime(tValue);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// This is the only error path for both branches. The failure is only written to
				// the log, and nothing is rethrown.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
    }
}
