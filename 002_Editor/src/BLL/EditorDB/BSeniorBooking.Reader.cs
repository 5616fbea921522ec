/*
 * Copies one row of a database reader into an MSeniorBooking model by passing each column's raw
 * value to the model's matching SqlSet method. With no column list it reads every known column by
 * name. With a list it reads only those columns, dispatching each by name through a switch. Any
 * exception raised while reading is caught and logged instead of reaching the caller, so the model
 * can be left partly filled.
 */
using System;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorBooking
	{
		/// <summary>
		/// Stops the JIT from inlining this method, so it keeps its own frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(System.Data.Common.DbDataReader aReader, MSeniorBooking aTargetModel, params SqlColumn[] aColumns)
		{
			// Every failure is swallowed and logged, so the caller gets no sign that the model was
			// not fully filled.
			try
			{
				// A null model returns at once, without touching the reader.
				if (aTargetModel == null)
				{
					return;
				}
				// A null array and an empty params list both mean "read everything". A call with
				// no column arguments passes an empty array and takes this branch.
				if (aColumns == null || aColumns.Length == 0)
				{
					// The full read needs every one of these columns in the result set. The first
					// missing name throws. Setters that already ran keep their values and the rest
					// are skipped. For example, if the query left out Tag, the fields UUID through
					// LocalStatus are set and every field from Tag onward keeps its previous
					// value.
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
					aTargetModel.SqlSetTag(aReader["Tag"]);
					aTargetModel.SqlSetTagBak(aReader["TagBak"]);
					aTargetModel.SqlSetTitle(aReader["Title"]);
					aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
					aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
					aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
					aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
					aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
					aTargetModel.SqlSetPicImg(aReader["PicImg"]);
					aTargetModel.SqlSetPicImgBak(aReader["PicImgBak"]);
					aTargetModel.SqlSetDescText(aReader["DescText"]);
					aTargetModel.SqlSetDescTextBak(aReader["DescTextBak"]);
					aTargetModel.SqlSetSubpathH11(aReader["SubpathH11"]);
					aTargetModel.SqlSetSubpathH11Bak(aReader["SubpathH11Bak"]);
					aTargetModel.SqlSetSubpathPrice1(aReader["SubpathPrice1"]);
					aTargetModel.SqlSetSubpathPrice1Bak(aReader["SubpathPrice1Bak"]);
					aTargetModel.SqlSetSubpathUrl1(aReader["SubpathUrl1"]);
					aTargetModel.SqlSetSubpathUrl1Bak(aReader["SubpathUrl1Bak"]);
					aTargetModel.SqlSetSubpathH12(aReader["SubpathH12"]);
					aTargetModel.SqlSetSubpathH12Bak(aReader["SubpathH12Bak"]);
					aTargetModel.SqlSetSubpathPrice2(aReader["SubpathPrice2"]);
					aTargetModel.SqlSetSubpathPrice2Bak(aReader["SubpathPrice2Bak"]);
					aTargetModel.SqlSetSubpathUrl2(aReader["SubpathUrl2"]);
					aTargetModel.SqlSetSubpathUrl2Bak(aReader["SubpathUrl2Bak"]);
					aTargetModel.SqlSetSubpathH13(aReader["SubpathH13"]);
					aTargetModel.SqlSetSubpathH13Bak(aReader["SubpathH13Bak"]);
					aTargetModel.SqlSetSubpathPrice3(aReader["SubpathPrice3"]);
					aTargetModel.SqlSetSubpathPrice3Bak(aReader["SubpathPrice3Bak"]);
					aTargetModel.SqlSetSubpathUrl3(aReader["SubpathUrl3"]);
					aTargetModel.SqlSetSubpathUrl3Bak(aReader["SubpathUrl3Bak"]);
					aTargetModel.SqlSetPause(aReader["Pause"]);
					aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
					aTargetModel.SqlSetRepeat(aReader["Repeat"]);
					aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
					aTargetModel.SqlSetReason(aReader["Reason"]);
					aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
					aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
					aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
					aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
					aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
					aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
					aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
					// Returning here keeps the full read from going on into the per-column loop.
					return;
				}
				// Columns are read in the order given. A duplicate column is read and set again,
				// with the same value.
				foreach (SqlColumn c in aColumns)
				{
					object value = null;
					// The reader is indexed before the switch. A requested column that is absent
					// from the result set therefore throws even if no case below handles it. A
					// column that is present but matches no case is read and then ignored.
					value = aReader[c.ColumnName];
					string columnName = c.ColumnName;
					// String switch matching is exact and case-sensitive. A column named "uuid"
					// would reach the reader but fall through every case, leaving the model
					// unchanged.
					switch (columnName)
					{
						case "UUID":
							aTargetModel.SqlSetUUID(value);
							break;
						case "ID":
							aTargetModel.SqlSetID(value);
							break;
						case "PlanUUID":
							aTargetModel.SqlSetPlanUUID(value);
							break;
						case "PlanID":
							aTargetModel.SqlSetPlanID(value);
							break;
						case "GroupUUID":
							aTargetModel.SqlSetGroupUUID(value);
							break;
						case "GroupID":
							aTargetModel.SqlSetGroupID(value);
							break;
						case "ConflictsStatus":
							aTargetModel.SqlSetConflictsStatus(value);
							break;
						case "RepeatStatus":
							aTargetModel.SqlSetRepeatStatus(value);
							break;
						case "OnlineStatus":
							aTargetModel.SqlSetOnlineStatus(value);
							break;
						case "LocalStatus":
							aTargetModel.SqlSetLocalStatus(value);
							break;
						case "Tag":
							aTargetModel.SqlSetTag(value);
							break;
						case "TagBak":
							aTargetModel.SqlSetTagBak(value);
							break;
						case "Title":
							aTargetModel.SqlSetTitle(value);
							break;
						case "TitleBak":
							aTargetModel.SqlSetTitleBak(value);
							break;
						case "ShowUrl":
							aTargetModel.SqlSetShowUrl(value);
							break;
						case "ShowUrlBak":
							aTargetModel.SqlSetShowUrlBak(value);
							break;
						case "TargetUrl":
							aTargetModel.SqlSetTargetUrl(value);
							break;
						case "TargetUrlBak":
							aTargetModel.SqlSetTargetUrlBak(value);
							break;
						case "PicImg":
							aTargetModel.SqlSetPicImg(value);
							break;
						case "PicImgBak":
							aTargetModel.SqlSetPicImgBak(value);
							break;
						case "DescText":
							aTargetModel.SqlSetDescText(value);
							break;
						case "DescTextBak":
							aTargetModel.SqlSetDescTextBak(value);
							break;
						case "SubpathH11":
							aTargetModel.SqlSetSubpathH11(value);
							break;
						case "SubpathH11Bak":
							aTargetModel.SqlSetSubpathH11Bak(value);
							break;
						case "SubpathPrice1":
							aTargetModel.SqlSetSubpathPrice1(value);
							break;
						case "SubpathPrice1Bak":
							aTargetModel.SqlSetSubpathPrice1Bak(value);
							break;
						case "SubpathUrl1":
							aTargetModel.SqlSetSubpathUrl1(value);
							break;
						case "SubpathUrl1Bak":
							aTargetModel.SqlSetSubpathUrl1Bak(value);
							break;
						case "SubpathH12":
							aTargetModel.SqlSetSubpathH12(value);
							break;
						case "SubpathH12Bak":
							aTargetModel.SqlSetSubpathH12Bak(value);
							break;
						case "SubpathPrice2":
							aTargetModel.SqlSetSubpathPrice2(value);
							break;
						case "SubpathPrice2Bak":
							aTargetModel.SqlSetSubpathPrice2Bak(value);
							break;
						case "SubpathUrl2":
							aTargetModel.SqlSetSubpathUrl2(value);
							break;
						case "SubpathUrl2Bak":
							aTargetModel.SqlSetSubpathUrl2Bak(value);
							break;
						case "SubpathH13":
							aTargetModel.SqlSetSubpathH13(value);
							break;
						case "SubpathH13Bak":
							aTargetModel.SqlSetSubpathH13Bak(value);
							break;
						case "SubpathPrice3":
							aTargetModel.SqlSetSubpathPrice3(value);
							break;
						case "SubpathPrice3Bak":
							aTargetModel.SqlSetSubpathPrice3Bak(value);
							break;
						case "SubpathUrl3":
							aTargetModel.SqlSetSubpathUrl3(value);
							break;
						case "SubpathUrl3Bak":
							aTargetModel.SqlSetSubpathUrl3Bak(value);
							break;
						case "Pause":
							aTargetModel.SqlSetPause(value);
							break;
						case "PauseBak":
							aTargetModel.SqlSetPauseBak(value);
							break;
						case "Repeat":
							aTargetModel.SqlSetRepeat(value);
							break;
						case "RepeatBak":
							aTargetModel.SqlSetRepeatBak(value);
							break;
						case "Reason":
							aTargetModel.SqlSetReason(value);
							break;
						case "PhoneLibRelationsBak":
							aTargetModel.SqlSetPhoneLibRelationsBak(value);
							break;
						case "PhoneLibRelations":
							aTargetModel.SqlSetPhoneLibRelations(value);
							break;
						case "AppLibRelationsBak":
							aTargetModel.SqlSetAppLibRelationsBak(value);
							break;
						case "AppLibRelations":
							aTargetModel.SqlSetAppLibRelations(value);
							break;
						case "ImageLibRelationsBak":
							aTargetModel.SqlSetImageLibRelationsBak(value);
							break;
						case "ImageLibRelations":
							aTargetModel.SqlSetImageLibRelations(value);
							break;
						case "LastUpdateTime":
							aTargetModel.SqlSetLastUpdateTime(value);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// After logging, the method returns normally. Fields set before the exception stay
				// on the model.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
