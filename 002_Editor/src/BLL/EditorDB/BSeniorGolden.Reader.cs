/*
 * Copies one row of a data reader into an MSeniorGolden model, column by column, through the
 * model's SqlSet setters. ReaderToModel takes one of two paths. With no column list it reads every
 * CSeniorGolden column in a fixed order. With a list it reads only the named columns and routes
 * each value to its setter through a string switch. Values reach the setters as raw objects from
 * the reader indexer, so a SQL NULL arrives as DBNull.Value and any conversion is left to the
 * setters. The method reads only the row the reader already points to and never advances it, so
 * callers call Read first and then call this once per row; any exception is logged and swallowed,
 * which can leave the model partly filled.
 */
using System;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.EditorDB;
using Prilarix.Common;
namespace Editor.BLL.EditorDB
{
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
			// The try wraps the whole body, including the null check and the column-list test, so
			// nothing thrown here reaches the caller. A failure stops reading at the column that
			// threw, and every setter call made before it keeps its effect on the model.
			try
			{
				// A null target returns before the reader is touched, so nothing is read and
				// nothing is logged. A null reader passes this check but fails at the first
				// indexer access, and that failure lands in the catch below.
				if (aTargetModel == null) return;
				// A null array and an empty one both select the full read. Because aColumns is
				// params, a call that passes no columns arrives here as an empty array. Example:
				// ReaderToModel(r, m) fills every field, while ReaderToModel(r, m, titleColumn)
				// fills only Title.
				if(aColumns == null || aColumns.Length==0)
				{
					// Each column is looked up by name, so the query behind the reader must return
					// every column listed in this block. If one is absent from the result set, the
					// name indexer throws, the exception is logged, and every setter after that
					// point is skipped for this row.
					aTargetModel.SqlSetUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID]);
					aTargetModel.SqlSetID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ID]);
					// The plan and group keys come right after the row's own UUID and ID. Because
					// the block runs top to bottom, a failure further down still leaves the model
					// with these identifying fields set.
					aTargetModel.SqlSetPlanUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PlanUUID]);
					aTargetModel.SqlSetPlanID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PlanID]);
					aTargetModel.SqlSetGroupUUID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.GroupUUID]);
					aTargetModel.SqlSetGroupID(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.GroupID]);
					// The four status columns are passed as raw reader values. A SQL NULL in any
					// of them reaches its setter as DBNull.Value, not as a C# null, so the setter
					// decides how to treat it.
					aTargetModel.SqlSetConflictsStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ConflictsStatus]);
					aTargetModel.SqlSetRepeatStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.RepeatStatus]);
					aTargetModel.SqlSetOnlineStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.OnlineStatus]);
					aTargetModel.SqlSetLocalStatus(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LocalStatus]);
					// From here on most values come in pairs, a column and its Bak column, read
					// one after the other. Each half has its own setter, and nothing here copies
					// one into the other.
					aTargetModel.SqlSetTag(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag]);
					aTargetModel.SqlSetTagBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TagBak]);
					aTargetModel.SqlSetTitle(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Title]);
					aTargetModel.SqlSetTitleBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TitleBak]);
					aTargetModel.SqlSetDescText(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.DescText]);
					aTargetModel.SqlSetDescTextBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.DescTextBak]);
					aTargetModel.SqlSetPicImg(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PicImg]);
					aTargetModel.SqlSetPicImgBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PicImgBak]);
					aTargetModel.SqlSetShowUrl(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ShowUrl]);
					aTargetModel.SqlSetShowUrlBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ShowUrlBak]);
					aTargetModel.SqlSetTargetUrl(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl]);
					aTargetModel.SqlSetTargetUrlBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrlBak]);
					// In this listing H11 is followed by subpaths 11 to 13, H12 by 21 to 23 and
					// H13 by 31 to 33. Each subpath has a text and a URL, and each of those has a
					// Bak column.
					aTargetModel.SqlSetH11(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H11]);
					aTargetModel.SqlSetH11Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H11Bak]);
					aTargetModel.SqlSetSubpathText11(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText11]);
					aTargetModel.SqlSetSubpathText11Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText11Bak]);
					aTargetModel.SqlSetSubpathUrl11(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11]);
					aTargetModel.SqlSetSubpathUrl11Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11Bak]);
					aTargetModel.SqlSetSubpathText12(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText12]);
					aTargetModel.SqlSetSubpathText12Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText12Bak]);
					aTargetModel.SqlSetSubpathUrl12(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12]);
					aTargetModel.SqlSetSubpathUrl12Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12Bak]);
					aTargetModel.SqlSetSubpathText13(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText13]);
					aTargetModel.SqlSetSubpathText13Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText13Bak]);
					aTargetModel.SqlSetSubpathUrl13(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13]);
					aTargetModel.SqlSetSubpathUrl13Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13Bak]);
					// H12 opens the second heading group. Because the full branch sets fields
					// strictly top to bottom, if SubpathUrl13Bak were absent from the result set,
					// H12 and everything after it would keep their previous values.
					aTargetModel.SqlSetH12(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H12]);
					aTargetModel.SqlSetH12Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H12Bak]);
					aTargetModel.SqlSetSubpathText21(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText21]);
					aTargetModel.SqlSetSubpathText21Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText21Bak]);
					aTargetModel.SqlSetSubpathUrl21(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21]);
					aTargetModel.SqlSetSubpathUrl21Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21Bak]);
					aTargetModel.SqlSetSubpathText22(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText22]);
					aTargetModel.SqlSetSubpathText22Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText22Bak]);
					aTargetModel.SqlSetSubpathUrl22(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22]);
					aTargetModel.SqlSetSubpathUrl22Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22Bak]);
					aTargetModel.SqlSetSubpathText23(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText23]);
					aTargetModel.SqlSetSubpathText23Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText23Bak]);
					aTargetModel.SqlSetSubpathUrl23(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23]);
					aTargetModel.SqlSetSubpathUrl23Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23Bak]);
					aTargetModel.SqlSetH13(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H13]);
					aTargetModel.SqlSetH13Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H13Bak]);
					aTargetModel.SqlSetSubpathText31(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText31]);
					aTargetModel.SqlSetSubpathText31Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText31Bak]);
					aTargetModel.SqlSetSubpathUrl31(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31]);
					aTargetModel.SqlSetSubpathUrl31Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31Bak]);
					aTargetModel.SqlSetSubpathText32(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText32]);
					aTargetModel.SqlSetSubpathText32Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText32Bak]);
					aTargetModel.SqlSetSubpathUrl32(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32]);
					aTargetModel.SqlSetSubpathUrl32Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32Bak]);
					aTargetModel.SqlSetSubpathText33(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText33]);
					aTargetModel.SqlSetSubpathText33Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText33Bak]);
					aTargetModel.SqlSetSubpathUrl33(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33]);
					aTargetModel.SqlSetSubpathUrl33Bak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33Bak]);
					aTargetModel.SqlSetPause(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Pause]);
					aTargetModel.SqlSetPauseBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PauseBak]);
					aTargetModel.SqlSetRepeat(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Repeat]);
					aTargetModel.SqlSetRepeatBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.RepeatBak]);
					aTargetModel.SqlSetReason(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Reason]);
					// In the relations columns the Bak setter is called before its main setter,
					// the reverse of the pairs above. Each setter receives its own column value,
					// so this order only decides which fields are already set if reading stops
					// partway.
					aTargetModel.SqlSetPhoneLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PhoneLibRelationsBak]);
					aTargetModel.SqlSetPhoneLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PhoneLibRelations]);
					aTargetModel.SqlSetAppLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.AppLibRelationsBak]);
					aTargetModel.SqlSetAppLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.AppLibRelations]);
					aTargetModel.SqlSetImageLibRelationsBak(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ImageLibRelationsBak]);
					aTargetModel.SqlSetImageLibRelations(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ImageLibRelations]);
					// LastUpdateTime is the last column read. A column added to the table must be
					// added both to this block and as a case in the switch below, because the two
					// branches keep separate lists. A column left out of the switch is read but
					// then dropped.
					aTargetModel.SqlSetLastUpdateTime(aReader[Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LastUpdateTime]);
				}
				else
				{
					// Columns are applied in the order given, and only these fields change; every
					// other field keeps the value it had before the call. Example: with aColumns =
					// {Title, ID}, Title is read and set first, then ID, while Tag or PicImg stay
					// untouched. A column listed twice is read and set twice with the same row
					// value.
					foreach (var tColumn in aColumns)
					{
						// The value is held as object so one variable serves every case. Its
						// runtime type is whatever the provider returns for that column, or DBNull
						// for a SQL NULL.
						object tValue = null;
						// The reader is indexed before the switch, so even a name that no case
						// matches is looked up. If the result set lacks that name, the indexer
						// throws, the loop ends in the catch, and the remaining columns are not
						// applied.
						tValue = aReader[tColumn.ColumnName];
						// A string switch compares each name exactly and case-sensitively against
						// the CSeniorGolden values, which must be compile-time constants to serve
						// as case labels. A name that matches no case leaves the switch without
						// effect, because there is no default branch.
						switch (tColumn.ColumnName)
						{
							// Every case calls the setter that shares its column's name and then
							// breaks. So exactly one setter runs for each matched column, and no
							// case falls into the next.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID:
								aTargetModel.SqlSetUUID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ID:
								aTargetModel.SqlSetID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PlanUUID:
								aTargetModel.SqlSetPlanUUID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PlanID:
								aTargetModel.SqlSetPlanID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.GroupUUID:
								aTargetModel.SqlSetGroupUUID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.GroupID:
								aTargetModel.SqlSetGroupID(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ConflictsStatus:
								aTargetModel.SqlSetConflictsStatus(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.RepeatStatus:
								aTargetModel.SqlSetRepeatStatus(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.OnlineStatus:
								aTargetModel.SqlSetOnlineStatus(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LocalStatus:
								aTargetModel.SqlSetLocalStatus(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag:
								aTargetModel.SqlSetTag(tValue);
							break;
							// A Bak column is a case of its own. Asking for Tag alone does not
							// load TagBak, so a caller that needs both must list both.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TagBak:
								aTargetModel.SqlSetTagBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Title:
								aTargetModel.SqlSetTitle(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TitleBak:
								aTargetModel.SqlSetTitleBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.DescText:
								aTargetModel.SqlSetDescText(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.DescTextBak:
								aTargetModel.SqlSetDescTextBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PicImg:
								aTargetModel.SqlSetPicImg(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PicImgBak:
								aTargetModel.SqlSetPicImgBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ShowUrl:
								aTargetModel.SqlSetShowUrl(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ShowUrlBak:
								aTargetModel.SqlSetShowUrlBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl:
								aTargetModel.SqlSetTargetUrl(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrlBak:
								aTargetModel.SqlSetTargetUrlBak(tValue);
							break;
							// Heading and subpath columns can be loaded one at a time here. For
							// example, a list holding only SubpathUrl21 changes just that field
							// and leaves its Bak partner and its heading as they were.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H11:
								aTargetModel.SqlSetH11(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H11Bak:
								aTargetModel.SqlSetH11Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText11:
								aTargetModel.SqlSetSubpathText11(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText11Bak:
								aTargetModel.SqlSetSubpathText11Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11:
								aTargetModel.SqlSetSubpathUrl11(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11Bak:
								aTargetModel.SqlSetSubpathUrl11Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText12:
								aTargetModel.SqlSetSubpathText12(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText12Bak:
								aTargetModel.SqlSetSubpathText12Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12:
								aTargetModel.SqlSetSubpathUrl12(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12Bak:
								aTargetModel.SqlSetSubpathUrl12Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText13:
								aTargetModel.SqlSetSubpathText13(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText13Bak:
								aTargetModel.SqlSetSubpathText13Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13:
								aTargetModel.SqlSetSubpathUrl13(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13Bak:
								aTargetModel.SqlSetSubpathUrl13Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H12:
								aTargetModel.SqlSetH12(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H12Bak:
								aTargetModel.SqlSetH12Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText21:
								aTargetModel.SqlSetSubpathText21(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText21Bak:
								aTargetModel.SqlSetSubpathText21Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21:
								aTargetModel.SqlSetSubpathUrl21(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21Bak:
								aTargetModel.SqlSetSubpathUrl21Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText22:
								aTargetModel.SqlSetSubpathText22(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText22Bak:
								aTargetModel.SqlSetSubpathText22Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22:
								aTargetModel.SqlSetSubpathUrl22(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22Bak:
								aTargetModel.SqlSetSubpathUrl22Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText23:
								aTargetModel.SqlSetSubpathText23(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText23Bak:
								aTargetModel.SqlSetSubpathText23Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23:
								aTargetModel.SqlSetSubpathUrl23(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23Bak:
								aTargetModel.SqlSetSubpathUrl23Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H13:
								aTargetModel.SqlSetH13(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.H13Bak:
								aTargetModel.SqlSetH13Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText31:
								aTargetModel.SqlSetSubpathText31(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText31Bak:
								aTargetModel.SqlSetSubpathText31Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31:
								aTargetModel.SqlSetSubpathUrl31(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31Bak:
								aTargetModel.SqlSetSubpathUrl31Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText32:
								aTargetModel.SqlSetSubpathText32(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText32Bak:
								aTargetModel.SqlSetSubpathText32Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32:
								aTargetModel.SqlSetSubpathUrl32(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32Bak:
								aTargetModel.SqlSetSubpathUrl32Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText33:
								aTargetModel.SqlSetSubpathText33(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathText33Bak:
								aTargetModel.SqlSetSubpathText33Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33:
								aTargetModel.SqlSetSubpathUrl33(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33Bak:
								aTargetModel.SqlSetSubpathUrl33Bak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Pause:
								aTargetModel.SqlSetPause(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PauseBak:
								aTargetModel.SqlSetPauseBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Repeat:
								aTargetModel.SqlSetRepeat(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.RepeatBak:
								aTargetModel.SqlSetRepeatBak(tValue);
							break;
							// Reason has no Bak column in either branch, so a single setter covers
							// it.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Reason:
								aTargetModel.SqlSetReason(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PhoneLibRelationsBak:
								aTargetModel.SqlSetPhoneLibRelationsBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.PhoneLibRelations:
								aTargetModel.SqlSetPhoneLibRelations(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.AppLibRelationsBak:
								aTargetModel.SqlSetAppLibRelationsBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.AppLibRelations:
								aTargetModel.SqlSetAppLibRelations(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ImageLibRelationsBak:
								aTargetModel.SqlSetImageLibRelationsBak(tValue);
							break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.ImageLibRelations:
								aTargetModel.SqlSetImageLibRelations(tValue);
							break;
							// This is the last case. A name that gets past it matches nothing and
							// is ignored after its value has been read.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LastUpdateTime:
								aTargetModel.SqlSetLastUpdateTime(tValue);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is passed to the application logger and not rethrown. The caller
				// therefore cannot tell from the return whether the row was read completely, so
				// code that needs a fully filled model has to check it after the call.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
    }
}
