/*
 * Copies the current row of a DbDataReader into an MSeniorGoodsCardSlogan by casting it to
 * JW_SeniorGoodsCardSlogan and passing each raw column value to the matching SqlSet method. With
 * no column list it reads every known column by name. With a list it reads only the listed
 * columns, in the order given. Any exception from reading, casting or setting is logged and
 * swallowed. The caller then gets a model that may be only partly filled and has no other sign
 * that something failed.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// General
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {

		#region Element To Model


        /// <summary>
        /// The attribute stops the JIT from inlining this method. It therefore keeps its own frame
        /// in stack traces, including those of exceptions logged by the catch below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MSeniorGoodsCardSlogan aTargetModel, params SqlColumn[] aColumns)
		{
			// Every failure inside this block ends at the catch, so nothing is thrown to the
			// caller. Examples are a missing column, a reader with no current row, a null reader,
			// or a model of another runtime type. Setters that ran before the failure keep their
			// values, and the setters after it are skipped.
			try
            {
                // A null target returns before the reader is touched, so no column is read and
                // nothing is logged.
                if (aTargetModel == null) return;

                // Null and an empty params array are handled the same way: a call with no column
                // arguments reads the full row. Each name here must exist in the reader's result
                // set. A query that selects fewer columns makes the name indexer throw partway
                // through, which leaves the earlier fields set and the later ones untouched.
                // Values are passed as raw objects, so a database NULL reaches the setter as
                // DBNull.Value. Any conversion is left to the setters.
                if (aColumns == null || aColumns.Length == 0)
				{
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetUUID( aReader["UUID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetID( aReader["ID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPlanUUID( aReader["PlanUUID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPlanID( aReader["PlanID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetGroupUUID( aReader["GroupUUID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetGroupID( aReader["GroupID"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetConflictsStatus( aReader["ConflictsStatus"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeatStatus( aReader["RepeatStatus"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetOnlineStatus( aReader["OnlineStatus"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetLocalStatus( aReader["LocalStatus"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTag( aReader["Tag"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTagBak( aReader["TagBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTitle( aReader["Title"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTitleBak( aReader["TitleBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetShowUrl( aReader["ShowUrl"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetShowUrlBak( aReader["ShowUrlBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTargetUrl( aReader["TargetUrl"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTargetUrlBak( aReader["TargetUrlBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle1( aReader["ProTitle1"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle1Bak( aReader["ProTitle1Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc1( aReader["ProDesc1"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc1Bak( aReader["ProDesc1Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH11( aReader["ProH11"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH11Bak( aReader["ProH11Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH12( aReader["ProH12"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH12Bak( aReader["ProH12Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice1( aReader["ProPrice1"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice1Bak( aReader["ProPrice1Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl1( aReader["ProUrl1"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl1Bak( aReader["ProUrl1Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg1( aReader["ProPicImg1"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg1Bak( aReader["ProPicImg1Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle2( aReader["ProTitle2"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle2Bak( aReader["ProTitle2Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc2( aReader["ProDesc2"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc2Bak( aReader["ProDesc2Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH21( aReader["ProH21"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH21Bak( aReader["ProH21Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH22( aReader["ProH22"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH22Bak( aReader["ProH22Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice2( aReader["ProPrice2"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice2Bak( aReader["ProPrice2Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl2( aReader["ProUrl2"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl2Bak( aReader["ProUrl2Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg2( aReader["ProPicImg2"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg2Bak( aReader["ProPicImg2Bak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPause( aReader["Pause"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPauseBak( aReader["PauseBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeat( aReader["Repeat"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeatBak( aReader["RepeatBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetReason( aReader["Reason"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPhoneLibRelationsBak( aReader["PhoneLibRelationsBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPhoneLibRelations( aReader["PhoneLibRelations"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetAppLibRelationsBak( aReader["AppLibRelationsBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetAppLibRelations( aReader["AppLibRelations"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetImageLibRelationsBak( aReader["ImageLibRelationsBak"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetImageLibRelations( aReader["ImageLibRelations"]);
					((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetLastUpdateTime( aReader["LastUpdateTime"]);


				}
				else
				{
					// Only the requested columns are copied, in the order of aColumns. If a name
					// appears twice, its setter runs twice with the same value from the current
					// row. For example, the columns ID then Title call SqlSetID and then
					// SqlSetTitle, and all other model fields keep whatever they held before.
					foreach (var tActive in aColumns)
					{
                        // The value is read before the switch decides whether the name is known.
                        // So every entry in aColumns must name a column the reader actually
                        // returned, even one this method then ignores. Otherwise the indexer
                        // throws and the remaining columns are skipped.
                        object tArg = null;
						tArg = aReader[tActive.ColumnName];

						// The string switch compares names exactly, including letter case. A
						// ColumnName that differs only in case from these labels, or that isn't
						// listed here, matches no case. Its value is read and then dropped without
						// error or logging.
						switch (tActive.ColumnName)
						{
							// Each case pairs a column name with the setter of the same name. A
							// column added to the table needs a case here, or a listed column of
							// that name is silently ignored. It also needs a line in the full-row
							// branch above, or a full-row load leaves that field unset.
							case "UUID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetUUID( tArg); break;
							case "ID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetID( tArg); break;
							case "PlanUUID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPlanUUID( tArg); break;
							case "PlanID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPlanID( tArg); break;
							case "GroupUUID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetGroupUUID( tArg); break;
							case "GroupID":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetGroupID( tArg); break;
							case "ConflictsStatus":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetConflictsStatus( tArg); break;
							case "RepeatStatus":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeatStatus( tArg); break;
							case "OnlineStatus":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetOnlineStatus( tArg); break;
							case "LocalStatus":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetLocalStatus( tArg); break;
							case "Tag":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTag( tArg); break;
							case "TagBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTagBak( tArg); break;
							case "Title":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTitle( tArg); break;
							case "TitleBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTitleBak( tArg); break;
							case "ShowUrl":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetShowUrl( tArg); break;
							case "ShowUrlBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetShowUrlBak( tArg); break;
							case "TargetUrl":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTargetUrl( tArg); break;
							case "TargetUrlBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetTargetUrlBak( tArg); break;
							case "ProTitle1":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle1( tArg); break;
							case "ProTitle1Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle1Bak( tArg); break;
							case "ProDesc1":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc1( tArg); break;
							case "ProDesc1Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc1Bak( tArg); break;
							case "ProH11":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH11( tArg); break;
							case "ProH11Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH11Bak( tArg); break;
							case "ProH12":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH12( tArg); break;
							case "ProH12Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH12Bak( tArg); break;
							case "ProPrice1":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice1( tArg); break;
							case "ProPrice1Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice1Bak( tArg); break;
							case "ProUrl1":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl1( tArg); break;
							case "ProUrl1Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl1Bak( tArg); break;
							case "ProPicImg1":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg1( tArg); break;
							case "ProPicImg1Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg1Bak( tArg); break;
							case "ProTitle2":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle2( tArg); break;
							case "ProTitle2Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProTitle2Bak( tArg); break;
							case "ProDesc2":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc2( tArg); break;
							case "ProDesc2Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProDesc2Bak( tArg); break;
							case "ProH21":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH21( tArg); break;
							case "ProH21Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH21Bak( tArg); break;
							case "ProH22":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH22( tArg); break;
							case "ProH22Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProH22Bak( tArg); break;
							case "ProPrice2":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice2( tArg); break;
							case "ProPrice2Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPrice2Bak( tArg); break;
							case "ProUrl2":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl2( tArg); break;
							case "ProUrl2Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProUrl2Bak( tArg); break;
							case "ProPicImg2":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg2( tArg); break;
							case "ProPicImg2Bak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetProPicImg2Bak( tArg); break;
							case "Pause":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPause( tArg); break;
							case "PauseBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPauseBak( tArg); break;
							case "Repeat":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeat( tArg); break;
							case "RepeatBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetRepeatBak( tArg); break;
							// From here the Bak column is listed before its partner for each of
							// the three relations pairs, unlike the pairs above. Because each name
							// has its own case, the order of cases does not affect which setter
							// runs. The order of the calls is set by aColumns alone.
							case "Reason":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetReason( tArg); break;
							case "PhoneLibRelationsBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPhoneLibRelationsBak( tArg); break;
							case "PhoneLibRelations":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetPhoneLibRelations( tArg); break;
							case "AppLibRelationsBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetAppLibRelationsBak( tArg); break;
							case "AppLibRelations":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetAppLibRelations( tArg); break;
							case "ImageLibRelationsBak":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetImageLibRelationsBak( tArg); break;
							case "ImageLibRelations":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetImageLibRelations( tArg); break;
							// The switch has no default branch, so an unmatched name is the same
							// as a skipped one. The target model is only changed through the
							// setters named in these cases.
							case "LastUpdateTime":		((JW_SeniorGoodsCardSlogan)aTargetModel).SqlSetLastUpdateTime( tArg); break;

						}
					}
				}
			}
			catch (Exception tE)
			{
				// Errors are written through the application logger and go no further. A caller
				// that needs to know whether the row was fully copied cannot learn it from this
				// method's result, because it returns nothing. After an error, the only record is
				// the log entry and whichever fields the setters managed to fill.
				App.Logging.LogContext.GetLogger().Print.Error(tE);
            }
        }

		#endregion


	}
}
