/*
 * Resets and copies fields of MMobileShortSublinks records by casting them to
 * JW_MobileShortSublinks. SetAddDefaultBase gets a record ready to be inserted as new, and Edit
 * copies only the named columns from one record onto another. Both methods return nothing. Null
 * records are skipped without a trace, and any exception, including a failed cast, is caught and
 * logged. So the caller cannot learn whether the change took place.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
	public partial class BMobileShortSublinks
	{
		/// <summary>
		/// Resets a record so it can be inserted as new. It gets a fresh UUID from GuidFactory for
		/// aKey, ID is set to 0, the status fields are cleared, the tags are set to Add, and OnlineStatus
		/// is set to InsertData. The text, link, plan and group columns are left as they are.
		/// </summary>
		public static void SetAddDefaultBase(DBKey aKey, MMobileShortSublinks aSource)
		{
			// In the code, OnlineStatus ends as EOnlineStatus.None, and LastUpdateTime takes the
			// local clock time from DateTime.Now. Pause, Repeat and their Bak copies are not
			// touched either. A failed cast throws at the first assignment, before
			// GuidFactory.GetGuid runs, so the record stays unchanged.
			try
			{
				// A null source returns at once, without calling GuidFactory.GetGuid or logging
				// anything.
				if (aSource == null)
				{
					return;
				}
				((JW_MobileShortSublinks)aSource).UUID = GuidFactory.GetGuid(aKey);
				((JW_MobileShortSublinks)aSource).ID = 0L;
				((JW_MobileShortSublinks)aSource).ConflictsStatus = 0;
				((JW_MobileShortSublinks)aSource).RepeatStatus = 0;
				((JW_MobileShortSublinks)aSource).OnlineStatus = EOnlineStatus.None;
				((JW_MobileShortSublinks)aSource).LocalStatus = string.Empty;
				((JW_MobileShortSublinks)aSource).Tag = ETagType.Add;
				((JW_MobileShortSublinks)aSource).TagBak = ETagType.Add;
				((JW_MobileShortSublinks)aSource).Cause = string.Empty;
				((JW_MobileShortSublinks)aSource).LastUpdateTime = DateTime.Now;
			}
			catch (Exception ex)
			{
				// Failures are only written to the log. The caller gets no return value or flag,
				// and may go on to insert a record that was not reset.
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Copies from aValue onto aSource only the columns named in aValueColumns, and leaves
		/// every other field as it was. For example, Edit(row, edited, "Text1", "Url1") changes
		/// only Text1 and Url1. Text1Bak keeps its old value, because each Bak field is a separate
		/// column and must be named to be copied.
		/// </summary>
		public static void Edit(MMobileShortSublinks aSource, MMobileShortSublinks aValue, params string[] aValueColumns)
		{
			// If a caller passes null as the params array, foreach throws a
			// NullReferenceException, which is caught and logged. A record of the wrong runtime
			// type throws an InvalidCastException at the first recognised name, before any field
			// has changed.
			try
			{
				// When either record is null, the method does nothing and logs nothing.
				if (aSource != null && aValue != null)
				{
					string[] array = aValueColumns;
					// Columns are applied in the order given. Each case writes its own field, so
					// order matters only for how far the loop got when something throws. A name
					// listed twice copies the same value again.
					foreach (string aName in array)
					{
						// Matching is exact and case-sensitive. A name with no case, such as
						// "text1" or a misspelling, is skipped with no error, so a typo fails
						// without a trace.
						switch (aName)
						{
						// Naming UUID or ID copies the identity. Doing so on a record just reset
						// by SetAddDefaultBase replaces its fresh UUID and its ID of 0 with those
						// of aValue.
						case "UUID":
							((JW_MobileShortSublinks)aSource).UUID = ((JW_MobileShortSublinks)aValue).UUID;
							break;
						case "ID":
							((JW_MobileShortSublinks)aSource).ID = ((JW_MobileShortSublinks)aValue).ID;
							break;
						// The plan and group keys come in UUID and ID pairs. Each one is copied on
						// its own, so naming only one of a pair can leave the UUID and the ID
						// pointing at different rows.
						case "PlanUUID":
							((JW_MobileShortSublinks)aSource).PlanUUID = ((JW_MobileShortSublinks)aValue).PlanUUID;
							break;
						case "PlanID":
							((JW_MobileShortSublinks)aSource).PlanID = ((JW_MobileShortSublinks)aValue).PlanID;
							break;
						case "GroupUUID":
							((JW_MobileShortSublinks)aSource).GroupUUID = ((JW_MobileShortSublinks)aValue).GroupUUID;
							break;
						case "GroupID":
							((JW_MobileShortSublinks)aSource).GroupID = ((JW_MobileShortSublinks)aValue).GroupID;
							break;
						// ConflictsStatus through Cause are the fields that SetAddDefaultBase
						// clears or sets. Here they are copied only when named, so an edit can
						// carry a source's Tag or OnlineStatus over as it stands.
						case "ConflictsStatus":
							((JW_MobileShortSublinks)aSource).ConflictsStatus = ((JW_MobileShortSublinks)aValue).ConflictsStatus;
							break;
						case "RepeatStatus":
							((JW_MobileShortSublinks)aSource).RepeatStatus = ((JW_MobileShortSublinks)aValue).RepeatStatus;
							break;
						case "OnlineStatus":
							((JW_MobileShortSublinks)aSource).OnlineStatus = ((JW_MobileShortSublinks)aValue).OnlineStatus;
							break;
						case "LocalStatus":
							((JW_MobileShortSublinks)aSource).LocalStatus = ((JW_MobileShortSublinks)aValue).LocalStatus;
							break;
						case "Tag":
							((JW_MobileShortSublinks)aSource).Tag = ((JW_MobileShortSublinks)aValue).Tag;
							break;
						case "TagBak":
							((JW_MobileShortSublinks)aSource).TagBak = ((JW_MobileShortSublinks)aValue).TagBak;
							break;
						// Pause and Repeat each have a Bak partner that is copied only when named
						// as well.
						case "Pause":
							((JW_MobileShortSublinks)aSource).Pause = ((JW_MobileShortSublinks)aValue).Pause;
							break;
						case "PauseBak":
							((JW_MobileShortSublinks)aSource).PauseBak = ((JW_MobileShortSublinks)aValue).PauseBak;
							break;
						case "Repeat":
							((JW_MobileShortSublinks)aSource).Repeat = ((JW_MobileShortSublinks)aValue).Repeat;
							break;
						case "RepeatBak":
							((JW_MobileShortSublinks)aSource).RepeatBak = ((JW_MobileShortSublinks)aValue).RepeatBak;
							break;
						// Text1 to Text10 and Url1 to Url10 each have a Bak partner. That makes
						// forty cases, all following the same pattern of one field per name.
						case "Text1":
							((JW_MobileShortSublinks)aSource).Text1 = ((JW_MobileShortSublinks)aValue).Text1;
							break;
						case "Text1Bak":
							((JW_MobileShortSublinks)aSource).Text1Bak = ((JW_MobileShortSublinks)aValue).Text1Bak;
							break;
						case "Url1":
							((JW_MobileShortSublinks)aSource).Url1 = ((JW_MobileShortSublinks)aValue).Url1;
							break;
						case "Url1Bak":
							((JW_MobileShortSublinks)aSource).Url1Bak = ((JW_MobileShortSublinks)aValue).Url1Bak;
							break;
						case "Text2":
							((JW_MobileShortSublinks)aSource).Text2 = ((JW_MobileShortSublinks)aValue).Text2;
							break;
						case "Text2Bak":
							((JW_MobileShortSublinks)aSource).Text2Bak = ((JW_MobileShortSublinks)aValue).Text2Bak;
							break;
						case "Url2":
							((JW_MobileShortSublinks)aSource).Url2 = ((JW_MobileShortSublinks)aValue).Url2;
							break;
						case "Url2Bak":
							((JW_MobileShortSublinks)aSource).Url2Bak = ((JW_MobileShortSublinks)aValue).Url2Bak;
							break;
						case "Text3":
							((JW_MobileShortSublinks)aSource).Text3 = ((JW_MobileShortSublinks)aValue).Text3;
							break;
						case "Text3Bak":
							((JW_MobileShortSublinks)aSource).Text3Bak = ((JW_MobileShortSublinks)aValue).Text3Bak;
							break;
						case "Url3":
							((JW_MobileShortSublinks)aSource).Url3 = ((JW_MobileShortSublinks)aValue).Url3;
							break;
						case "Url3Bak":
							((JW_MobileShortSublinks)aSource).Url3Bak = ((JW_MobileShortSublinks)aValue).Url3Bak;
							break;
						case "Text4":
							((JW_MobileShortSublinks)aSource).Text4 = ((JW_MobileShortSublinks)aValue).Text4;
							break;
						case "Text4Bak":
							((JW_MobileShortSublinks)aSource).Text4Bak = ((JW_MobileShortSublinks)aValue).Text4Bak;
							break;
						case "Url4":
							((JW_MobileShortSublinks)aSource).Url4 = ((JW_MobileShortSublinks)aValue).Url4;
							break;
						case "Url4Bak":
							((JW_MobileShortSublinks)aSource).Url4Bak = ((JW_MobileShortSublinks)aValue).Url4Bak;
							break;
						case "Text5":
							((JW_MobileShortSublinks)aSource).Text5 = ((JW_MobileShortSublinks)aValue).Text5;
							break;
						case "Text5Bak":
							((JW_MobileShortSublinks)aSource).Text5Bak = ((JW_MobileShortSublinks)aValue).Text5Bak;
							break;
						case "Url5":
							((JW_MobileShortSublinks)aSource).Url5 = ((JW_MobileShortSublinks)aValue).Url5;
							break;
						case "Url5Bak":
							((JW_MobileShortSublinks)aSource).Url5Bak = ((JW_MobileShortSublinks)aValue).Url5Bak;
							break;
						case "Text6":
							((JW_MobileShortSublinks)aSource).Text6 = ((JW_MobileShortSublinks)aValue).Text6;
							break;
						case "Text6Bak":
							((JW_MobileShortSublinks)aSource).Text6Bak = ((JW_MobileShortSublinks)aValue).Text6Bak;
							break;
						case "Url6":
							((JW_MobileShortSublinks)aSource).Url6 = ((JW_MobileShortSublinks)aValue).Url6;
							break;
						case "Url6Bak":
							((JW_MobileShortSublinks)aSource).Url6Bak = ((JW_MobileShortSublinks)aValue).Url6Bak;
							break;
						case "Text7":
							((JW_MobileShortSublinks)aSource).Text7 = ((JW_MobileShortSublinks)aValue).Text7;
							break;
						case "Text7Bak":
							((JW_MobileShortSublinks)aSource).Text7Bak = ((JW_MobileShortSublinks)aValue).Text7Bak;
							break;
						case "Url7":
							((JW_MobileShortSublinks)aSource).Url7 = ((JW_MobileShortSublinks)aValue).Url7;
							break;
						case "Url7Bak":
							((JW_MobileShortSublinks)aSource).Url7Bak = ((JW_MobileShortSublinks)aValue).Url7Bak;
							break;
						case "Text8":
							((JW_MobileShortSublinks)aSource).Text8 = ((JW_MobileShortSublinks)aValue).Text8;
							break;
						case "Text8Bak":
							((JW_MobileShortSublinks)aSource).Text8Bak = ((JW_MobileShortSublinks)aValue).Text8Bak;
							break;
						case "Url8":
							((JW_MobileShortSublinks)aSource).Url8 = ((JW_MobileShortSublinks)aValue).Url8;
							break;
						case "Url8Bak":
							((JW_MobileShortSublinks)aSource).Url8Bak = ((JW_MobileShortSublinks)aValue).Url8Bak;
							break;
						case "Text9":
							((JW_MobileShortSublinks)aSource).Text9 = ((JW_MobileShortSublinks)aValue).Text9;
							break;
						case "Text9Bak":
							((JW_MobileShortSublinks)aSource).Text9Bak = ((JW_MobileShortSublinks)aValue).Text9Bak;
							break;
						case "Url9":
							((JW_MobileShortSublinks)aSource).Url9 = ((JW_MobileShortSublinks)aValue).Url9;
							break;
						case "Url9Bak":
							((JW_MobileShortSublinks)aSource).Url9Bak = ((JW_MobileShortSublinks)aValue).Url9Bak;
							break;
						case "Text10":
							((JW_MobileShortSublinks)aSource).Text10 = ((JW_MobileShortSublinks)aValue).Text10;
							break;
						case "Text10Bak":
							((JW_MobileShortSublinks)aSource).Text10Bak = ((JW_MobileShortSublinks)aValue).Text10Bak;
							break;
						case "Url10":
							((JW_MobileShortSublinks)aSource).Url10 = ((JW_MobileShortSublinks)aValue).Url10;
							break;
						case "Url10Bak":
							((JW_MobileShortSublinks)aSource).Url10Bak = ((JW_MobileShortSublinks)aValue).Url10Bak;
							break;
						case "Cause":
							((JW_MobileShortSublinks)aSource).Cause = ((JW_MobileShortSublinks)aValue).Cause;
							break;
						// LastUpdateTime is copied from aValue only when named, and is never set
						// to the current time here, unlike in SetAddDefaultBase.
						case "LastUpdateTime":
							((JW_MobileShortSublinks)aSource).LastUpdateTime = ((JW_MobileShortSublinks)aValue).LastUpdateTime;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in SetAddDefaultBase, the error is only logged. aSource may already hold the
				// columns copied before the failure.
				LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
