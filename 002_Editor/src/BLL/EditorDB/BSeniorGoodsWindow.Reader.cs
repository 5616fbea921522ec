/*
 * Copies one row of a DbDataReader into an MSeniorGoodsWindow model by passing each column's raw
 * value to the model's matching SqlSet method. With no column list it reads every known column by
 * name. With a list it reads only the named columns and routes each value through a switch on its
 * name. Any exception from either path is logged and swallowed, so the caller gets no error and
 * the model may be left partly filled. The caller must have moved the reader onto a row with Read
 * before calling.
 */
using System;
using System.Data.Common;
using System.Dynamic;
using System.Linq.Expressions;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Prilarix.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsWindow
	{
		/// <summary>
		/// Static helper: the caller supplies both the positioned reader and the model to fill, and
		/// nothing is returned. NoInlining stops the JIT from inlining this method into its
		/// callers, so it keeps its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static void ReaderToModel(DbDataReader aReader, MSeniorGoodsWindow aTargetModel, params SqlColumn[] aColumns)
		{
			try
			{
				// A null model returns at once, before the reader is touched, and nothing is
				// logged, so the caller cannot tell this from a successful fill.
				if (aTargetModel == null) return;
				// A null array and an empty array both select the full read. Calling with no
				// column arguments passes an empty params array, so reading every column is the
				// default.
				if (aColumns == null || aColumns.Length == 0)
				{
					// Every name in this block must exist in the result set, or the indexer throws
					// and control jumps to the catch. Setters run in this order, so a missing
					// column leaves earlier fields set and later ones untouched. For example, if
					// the query lacks Goods1Pic, fields from UUID through Goods4UrlBak are filled
					// and Goods1Pic onward keep their prior values. Values, DBNull included, reach
					// the setters unconverted.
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
					aTargetModel.SqlSetGoods1Title(aReader["Goods1Title"]);
					aTargetModel.SqlSetGoods1TitleBak(aReader["Goods1TitleBak"]);
					aTargetModel.SqlSetGoods1Text(aReader["Goods1Text"]);
					aTargetModel.SqlSetGoods1TextBak(aReader["Goods1TextBak"]);
					aTargetModel.SqlSetGoods1Url(aReader["Goods1Url"]);
					aTargetModel.SqlSetGoods1UrlBak(aReader["Goods1UrlBak"]);
					aTargetModel.SqlSetGoods2Title(aReader["Goods2Title"]);
					aTargetModel.SqlSetGoods2TitleBak(aReader["Goods2TitleBak"]);
					aTargetModel.SqlSetGoods2Text(aReader["Goods2Text"]);
					aTargetModel.SqlSetGoods2TextBak(aReader["Goods2TextBak"]);
					aTargetModel.SqlSetGoods2Url(aReader["Goods2Url"]);
					aTargetModel.SqlSetGoods2UrlBak(aReader["Goods2UrlBak"]);
					aTargetModel.SqlSetGoods3Title(aReader["Goods3Title"]);
					aTargetModel.SqlSetGoods3TitleBak(aReader["Goods3TitleBak"]);
					aTargetModel.SqlSetGoods3Text(aReader["Goods3Text"]);
					aTargetModel.SqlSetGoods3TextBak(aReader["Goods3TextBak"]);
					aTargetModel.SqlSetGoods3Url(aReader["Goods3Url"]);
					aTargetModel.SqlSetGoods3UrlBak(aReader["Goods3UrlBak"]);
					aTargetModel.SqlSetGoods4Title(aReader["Goods4Title"]);
					aTargetModel.SqlSetGoods4TitleBak(aReader["Goods4TitleBak"]);
					aTargetModel.SqlSetGoods4Text(aReader["Goods4Text"]);
					aTargetModel.SqlSetGoods4TextBak(aReader["Goods4TextBak"]);
					aTargetModel.SqlSetGoods4Url(aReader["Goods4Url"]);
					aTargetModel.SqlSetGoods4UrlBak(aReader["Goods4UrlBak"]);
					aTargetModel.SqlSetGoods1Pic(aReader["Goods1Pic"]);
					aTargetModel.SqlSetGoods1PicBak(aReader["Goods1PicBak"]);
					aTargetModel.SqlSetGoods2Pic(aReader["Goods2Pic"]);
					aTargetModel.SqlSetGoods2PicBak(aReader["Goods2PicBak"]);
					aTargetModel.SqlSetGoods3Pic(aReader["Goods3Pic"]);
					aTargetModel.SqlSetGoods3PicBak(aReader["Goods3PicBak"]);
					aTargetModel.SqlSetGoods4Pic(aReader["Goods4Pic"]);
					aTargetModel.SqlSetGoods4PicBak(aReader["Goods4PicBak"]);
					aTargetModel.SqlSetPause(aReader["Pause"]);
					aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
					aTargetModel.SqlSetRepeat(aReader["Repeat"]);
					aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
					aTargetModel.SqlSetReason(aReader["Reason"]);
					// Adding a column to the model needs a line in this block and a matching case
					// in the switch below. Otherwise the full read and the selective read fill
					// different sets of fields.
					aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
				}
				else
				{
					// Columns are handled in the order the caller gives them. A duplicate name
					// runs the same setter again with the same row value, which repeats the first
					// call.
					foreach (SqlColumn Proper in aColumns)
					{
						object Value = null;
						// The value is read before the switch. A name absent from the result set
						// therefore throws even if no case would use it. A name the reader has but
						// the switch lacks is read and then ignored.
						Value = aReader[Proper.ColumnName];
						// Case labels use exact, case-sensitive string equality. A ColumnName that
						// differs from a label only in letter case matches no case and sets
						// nothing, with no error.
						switch (Proper.ColumnName)
						{
							// Each case forwards to the same setter the full-read block uses for
							// that name, so both paths store a given column the same way.
							case "UUID":
								aTargetModel.SqlSetUUID(Value);
								break;
							case "ID":
								aTargetModel.SqlSetID(Value);
								break;
							case "PlanUUID":
								aTargetModel.SqlSetPlanUUID(Value);
								break;
							case "PlanID":
								aTargetModel.SqlSetPlanID(Value);
								break;
							case "GroupUUID":
								aTargetModel.SqlSetGroupUUID(Value);
								break;
							case "GroupID":
								aTargetModel.SqlSetGroupID(Value);
								break;
							case "ConflictsStatus":
								aTargetModel.SqlSetConflictsStatus(Value);
								break;
							case "RepeatStatus":
								aTargetModel.SqlSetRepeatStatus(Value);
								break;
							case "OnlineStatus":
								aTargetModel.SqlSetOnlineStatus(Value);
								break;
							case "LocalStatus":
								aTargetModel.SqlSetLocalStatus(Value);
								break;
							case "Tag":
								aTargetModel.SqlSetTag(Value);
								break;
							case "TagBak":
								aTargetModel.SqlSetTagBak(Value);
								break;
							case "Title":
								aTargetModel.SqlSetTitle(Value);
								break;
							case "TitleBak":
								aTargetModel.SqlSetTitleBak(Value);
								break;
							case "ShowUrl":
								aTargetModel.SqlSetShowUrl(Value);
								break;
							case "ShowUrlBak":
								aTargetModel.SqlSetShowUrlBak(Value);
								break;
							case "TargetUrl":
								aTargetModel.SqlSetTargetUrl(Value);
								break;
							case "TargetUrlBak":
								aTargetModel.SqlSetTargetUrlBak(Value);
								break;
							case "Goods1Title":
								aTargetModel.SqlSetGoods1Title(Value);
								break;
							case "Goods1TitleBak":
								aTargetModel.SqlSetGoods1TitleBak(Value);
								break;
							case "Goods1Text":
								aTargetModel.SqlSetGoods1Text(Value);
								break;
							case "Goods1TextBak":
								aTargetModel.SqlSetGoods1TextBak(Value);
								break;
							case "Goods1Url":
								aTargetModel.SqlSetGoods1Url(Value);
								break;
							case "Goods1UrlBak":
								aTargetModel.SqlSetGoods1UrlBak(Value);
								break;
							case "Goods2Title":
								aTargetModel.SqlSetGoods2Title(Value);
								break;
							case "Goods2TitleBak":
								aTargetModel.SqlSetGoods2TitleBak(Value);
								break;
							case "Goods2Text":
								aTargetModel.SqlSetGoods2Text(Value);
								break;
							case "Goods2TextBak":
								aTargetModel.SqlSetGoods2TextBak(Value);
								break;
							case "Goods2Url":
								aTargetModel.SqlSetGoods2Url(Value);
								break;
							case "Goods2UrlBak":
								aTargetModel.SqlSetGoods2UrlBak(Value);
								break;
							case "Goods3Title":
								aTargetModel.SqlSetGoods3Title(Value);
								break;
							case "Goods3TitleBak":
								aTargetModel.SqlSetGoods3TitleBak(Value);
								break;
							case "Goods3Text":
								aTargetModel.SqlSetGoods3Text(Value);
								break;
							case "Goods3TextBak":
								aTargetModel.SqlSetGoods3TextBak(Value);
								break;
							case "Goods3Url":
								aTargetModel.SqlSetGoods3Url(Value);
								break;
							case "Goods3UrlBak":
								aTargetModel.SqlSetGoods3UrlBak(Value);
								break;
							case "Goods4Title":
								aTargetModel.SqlSetGoods4Title(Value);
								break;
							case "Goods4TitleBak":
								aTargetModel.SqlSetGoods4TitleBak(Value);
								break;
							case "Goods4Text":
								aTargetModel.SqlSetGoods4Text(Value);
								break;
							case "Goods4TextBak":
								aTargetModel.SqlSetGoods4TextBak(Value);
								break;
							case "Goods4Url":
								aTargetModel.SqlSetGoods4Url(Value);
								break;
							case "Goods4UrlBak":
								aTargetModel.SqlSetGoods4UrlBak(Value);
								break;
							case "Goods1Pic":
								aTargetModel.SqlSetGoods1Pic(Value);
								break;
							case "Goods1PicBak":
								aTargetModel.SqlSetGoods1PicBak(Value);
								break;
							case "Goods2Pic":
								aTargetModel.SqlSetGoods2Pic(Value);
								break;
							case "Goods2PicBak":
								aTargetModel.SqlSetGoods2PicBak(Value);
								break;
							case "Goods3Pic":
								aTargetModel.SqlSetGoods3Pic(Value);
								break;
							case "Goods3PicBak":
								aTargetModel.SqlSetGoods3PicBak(Value);
								break;
							case "Goods4Pic":
								aTargetModel.SqlSetGoods4Pic(Value);
								break;
							case "Goods4PicBak":
								aTargetModel.SqlSetGoods4PicBak(Value);
								break;
							case "Pause":
								aTargetModel.SqlSetPause(Value);
								break;
							case "PauseBak":
								aTargetModel.SqlSetPauseBak(Value);
								break;
							case "Repeat":
								aTargetModel.SqlSetRepeat(Value);
								break;
							case "RepeatBak":
								aTargetModel.SqlSetRepeatBak(Value);
								break;
							case "Reason":
								aTargetModel.SqlSetReason(Value);
								break;
							case "LastUpdateTime":
								aTargetModel.SqlSetLastUpdateTime(Value);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and the method returns normally. Callers that need to
				// know whether the fill worked must check the model themselves.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
