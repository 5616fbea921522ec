/*
 * Copies one database row from a DbDataReader into an MSeniorNavigationSupremacy model by casting
 * the model to JW_SeniorNavigationSupremacy and passing each raw column value to its matching
 * SqlSet setter. With no column list, it reads a fixed set of named columns, so the query must
 * return every one of them. With a column list, it reads only those columns, in the order given,
 * and picks a setter for each by name. The caller must have moved the reader onto a row first,
 * because the reader's indexer reads the current row. Any exception is logged and not rethrown, so
 * a failure part way leaves the model partly filled and the caller is not told.
 */
using Editor.DalSQLite;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorNavigationSupremacy
	{
		/// <summary>
		/// The JIT never inlines this method, so it always shows as its own frame in stack traces,
		/// including those written by the logger below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MSeniorNavigationSupremacy aTargetModel, params SqlColumn[] aColumns)
		{
			// Everything runs inside this try, so a missing column, a model that is not a
			// JW_SeniorNavigationSupremacy, or a throwing setter all end at the catch below.
			// Setters that ran before the failure keep their values.
			try
			{
				// A null model returns at once. The reader is never read, and nothing is logged.
				if (aTargetModel == null)
				{
					return;
				}
				// The full-row path is taken when aColumns is null or empty, for example when the
				// caller passes no columns. Each column is read with the reader's name indexer, so
				// a query that returned only UUID and Title would set UUID and then throw at "ID".
				// The model would be left with only UUID set before the error is logged. Values go
				// to the setters as raw objects, so a SQL NULL arrives as DBNull.Value, and
				// converting it is left to each setter.
				if (aColumns == null || aColumns.Length == 0)
				{
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetUUID(aReader["UUID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetID(aReader["ID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPlanUUID(aReader["PlanUUID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPlanID(aReader["PlanID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetGroupUUID(aReader["GroupUUID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetGroupID(aReader["GroupID"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetConflictsStatus(aReader["ConflictsStatus"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeatStatus(aReader["RepeatStatus"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetOnlineStatus(aReader["OnlineStatus"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetLocalStatus(aReader["LocalStatus"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTag(aReader["Tag"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTagBak(aReader["TagBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTitle(aReader["Title"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTitleBak(aReader["TitleBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetDescText(aReader["DescText"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetDescTextBak(aReader["DescTextBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetShowUrl(aReader["ShowUrl"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetShowUrlBak(aReader["ShowUrlBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl(aReader["TargetUrl"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg1Title(aReader["PicImg1Title"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg1TitleBak(aReader["PicImg1TitleBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg2Title(aReader["PicImg2Title"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg2TitleBak(aReader["PicImg2TitleBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg3Title(aReader["PicImg3Title"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg3TitleBak(aReader["PicImg3TitleBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH11(aReader["H11"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH11Bak(aReader["H11Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH12(aReader["H12"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH12Bak(aReader["H12Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH13(aReader["H13"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH13Bak(aReader["H13Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH14(aReader["H14"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH14Bak(aReader["H14Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl1(aReader["TargetUrl1"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl1Bak(aReader["TargetUrl1Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH21(aReader["H21"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH21Bak(aReader["H21Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH22(aReader["H22"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH22Bak(aReader["H22Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH23(aReader["H23"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH23Bak(aReader["H23Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH24(aReader["H24"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH24Bak(aReader["H24Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl2(aReader["TargetUrl2"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl2Bak(aReader["TargetUrl2Bak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetMore(aReader["More"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetMoreBak(aReader["MoreBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic1Img(aReader["Pic1Img"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic1ImgBak(aReader["Pic1ImgBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic2Img(aReader["Pic2Img"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic2ImgBak(aReader["Pic2ImgBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic3Img(aReader["Pic3Img"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic3ImgBak(aReader["Pic3ImgBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic4Img(aReader["Pic4Img"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic4ImgBak(aReader["Pic4ImgBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPause(aReader["Pause"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPauseBak(aReader["PauseBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeat(aReader["Repeat"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeatBak(aReader["RepeatBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetReason(aReader["Reason"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetAppLibRelations(aReader["AppLibRelations"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetImageLibRelations(aReader["ImageLibRelations"]);
					((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
					// This return stops the method here, so the per-column loop below never runs
					// as well and no field is set twice.
					return;
				}
				// Only the named columns are read and set, and every other field of the model
				// keeps whatever value it held before. For example, columns UUID and Title set
				// just those two fields. If a name appears twice, its setter is called twice with
				// the same value.
				SqlColumn[] array = aColumns;
				for (int i = 0; i < array.Length; i++)
				{
					SqlColumn aSqlColumn = array[i];
					// The value is read before the switch picks a setter. A name that is not in
					// the result set therefore throws even if no case below handles it. A name
					// that is in the result set but has no case is read and then dropped.
					object obj = null;
					obj = aReader[aSqlColumn.ColumnName];
					string columnName;
					// A string switch in C# uses ordinal, case-sensitive equality. A SqlColumn
					// whose ColumnName differs only in letter case, such as "uuid", matches no
					// case and is skipped without an error. There is no default branch, so unknown
					// names never throw here.
					switch (columnName = aSqlColumn.ColumnName)
					{
						// Each case hands the value already read for this column to the setter of
						// the same name. A new column needs a case here and a call in the full-row
						// list above, or it is filled on only one path.
						case "UUID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetUUID(obj);
							break;
						case "ID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetID(obj);
							break;
						case "PlanUUID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPlanUUID(obj);
							break;
						case "PlanID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPlanID(obj);
							break;
						case "GroupUUID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetGroupUUID(obj);
							break;
						case "GroupID":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetGroupID(obj);
							break;
						case "ConflictsStatus":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetConflictsStatus(obj);
							break;
						case "RepeatStatus":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeatStatus(obj);
							break;
						case "OnlineStatus":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetOnlineStatus(obj);
							break;
						case "LocalStatus":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetLocalStatus(obj);
							break;
						case "Tag":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTag(obj);
							break;
						case "TagBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTagBak(obj);
							break;
						case "Title":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTitle(obj);
							break;
						case "TitleBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTitleBak(obj);
							break;
						case "DescText":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetDescText(obj);
							break;
						case "DescTextBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetDescTextBak(obj);
							break;
						case "ShowUrl":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetShowUrl(obj);
							break;
						case "ShowUrlBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetShowUrlBak(obj);
							break;
						case "TargetUrl":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl(obj);
							break;
						case "TargetUrlBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrlBak(obj);
							break;
						case "PicImg1Title":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg1Title(obj);
							break;
						case "PicImg1TitleBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg1TitleBak(obj);
							break;
						case "PicImg2Title":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg2Title(obj);
							break;
						case "PicImg2TitleBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg2TitleBak(obj);
							break;
						case "PicImg3Title":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg3Title(obj);
							break;
						case "PicImg3TitleBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPicImg3TitleBak(obj);
							break;
						// The H and TargetUrl cases from here on pair each value with its Bak
						// counterpart, just like the earlier fields. Each name maps to exactly one
						// setter, so the order of the cases does not change the result.
						case "H11":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH11(obj);
							break;
						case "H11Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH11Bak(obj);
							break;
						case "H12":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH12(obj);
							break;
						case "H12Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH12Bak(obj);
							break;
						case "H13":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH13(obj);
							break;
						case "H13Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH13Bak(obj);
							break;
						case "H14":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH14(obj);
							break;
						case "H14Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH14Bak(obj);
							break;
						case "TargetUrl1":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl1(obj);
							break;
						case "TargetUrl1Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl1Bak(obj);
							break;
						case "H21":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH21(obj);
							break;
						case "H21Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH21Bak(obj);
							break;
						case "H22":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH22(obj);
							break;
						case "H22Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH22Bak(obj);
							break;
						case "H23":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH23(obj);
							break;
						case "H23Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH23Bak(obj);
							break;
						case "H24":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH24(obj);
							break;
						case "H24Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetH24Bak(obj);
							break;
						case "TargetUrl2":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl2(obj);
							break;
						case "TargetUrl2Bak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetTargetUrl2Bak(obj);
							break;
						case "More":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetMore(obj);
							break;
						case "MoreBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetMoreBak(obj);
							break;
						case "Pic1Img":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic1Img(obj);
							break;
						case "Pic1ImgBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic1ImgBak(obj);
							break;
						case "Pic2Img":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic2Img(obj);
							break;
						case "Pic2ImgBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic2ImgBak(obj);
							break;
						case "Pic3Img":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic3Img(obj);
							break;
						case "Pic3ImgBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic3ImgBak(obj);
							break;
						case "Pic4Img":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic4Img(obj);
							break;
						case "Pic4ImgBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPic4ImgBak(obj);
							break;
						case "Pause":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPause(obj);
							break;
						case "PauseBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPauseBak(obj);
							break;
						case "Repeat":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeat(obj);
							break;
						case "RepeatBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetRepeatBak(obj);
							break;
						case "Reason":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetReason(obj);
							break;
						// Here the Bak case comes before its plain partner, which matches the call
						// order in the full-row path. Only one case matches each column, so this
						// ordering has no effect on the result. On the full-row path, the setters
						// still run in the listed order.
						case "PhoneLibRelationsBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPhoneLibRelationsBak(obj);
							break;
						case "PhoneLibRelations":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetPhoneLibRelations(obj);
							break;
						case "AppLibRelationsBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetAppLibRelationsBak(obj);
							break;
						case "AppLibRelations":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetAppLibRelations(obj);
							break;
						case "ImageLibRelationsBak":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetImageLibRelationsBak(obj);
							break;
						case "ImageLibRelations":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetImageLibRelations(obj);
							break;
						// LastUpdateTime is the last column on both paths. In a full-row read,
						// reaching it means every earlier setter has already succeeded.
						case "LastUpdateTime":
							((JW_SeniorNavigationSupremacy)aTargetModel).SqlSetLastUpdateTime(obj);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged through the application's logger and then swallowed, so
				// the method returns normally. Callers cannot tell a complete fill from a partial
				// or empty one, and a caller that needs to know must check the model's fields
				// itself.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
