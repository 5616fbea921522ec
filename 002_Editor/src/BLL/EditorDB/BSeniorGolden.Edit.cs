/*
 * Copies chosen properties from one MSeniorGolden object onto another, picking each property by
 * its name in a list of column strings. The single static Edit method casts both arguments to
 * JW_SeniorGolden. For each listed name it recognises, it assigns the value object's property to
 * the same property on the source object, so the source is changed in place and nothing is
 * returned. Unmatched names are passed over, and any exception raised along the way is logged and
 * swallowed, so the caller gets no signal that the copy stopped partway.
 */
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGolden
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining Edit, so it keeps its own frame and appears by
		/// name in stack traces such as the one the catch block logs. aSource receives the values,
		/// aValue supplies them and aValueColumns names the properties. For example, Edit(target,
		/// edited, "Title", "DescText") overwrites only target.Title and target.DescText and leaves
		/// every other property of target as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(MSeniorGolden aSource, MSeniorGolden aValue, params string[] aValueColumns)
		{
			// Everything, the casts included, runs inside this try, so an exception mid-loop ends
			// the loop: columns already handled stay copied and later ones are skipped. With
			// columns "Title", "Tag" and an exception while handling "Tag", target.Title has
			// already changed.
			try
			{
				// A null source or value makes the call do nothing, and nothing is logged for it.
				if (aSource != null && aValue != null)
				{
					// Columns are applied in the order given, and an empty list copies nothing. A
					// null array passed explicitly makes foreach throw, and the catch logs it. A
					// name listed twice just assigns the same value again.
					foreach (string aValueColumn in aValueColumns)
					{
						// Matching uses exact, case-sensitive strings, so "title" or " Title"
						// misses every case and is ignored without an error. A property added to
						// JW_SeniorGolden is not copied until a case for its name exists here.
						// Every case casts both arguments, so if either MSeniorGolden is not a
						// JW_SeniorGolden, the cast throws InvalidCastException and control goes
						// to the catch.
						switch (aValueColumn)
						{
							// UUID and ID are copied like any other column, so listing them
							// replaces the identity values held by the source object.
							case "UUID":
								((JW_SeniorGolden)aSource).UUID = ((JW_SeniorGolden)aValue).UUID;
								break;
							case "ID":
								((JW_SeniorGolden)aSource).ID = ((JW_SeniorGolden)aValue).ID;
								break;
							case "PlanUUID":
								((JW_SeniorGolden)aSource).PlanUUID = ((JW_SeniorGolden)aValue).PlanUUID;
								break;
							case "PlanID":
								((JW_SeniorGolden)aSource).PlanID = ((JW_SeniorGolden)aValue).PlanID;
								break;
							case "GroupUUID":
								((JW_SeniorGolden)aSource).GroupUUID = ((JW_SeniorGolden)aValue).GroupUUID;
								break;
							case "GroupID":
								((JW_SeniorGolden)aSource).GroupID = ((JW_SeniorGolden)aValue).GroupID;
								break;
							case "ConflictsStatus":
								((JW_SeniorGolden)aSource).ConflictsStatus = ((JW_SeniorGolden)aValue).ConflictsStatus;
								break;
							case "RepeatStatus":
								((JW_SeniorGolden)aSource).RepeatStatus = ((JW_SeniorGolden)aValue).RepeatStatus;
								break;
							case "OnlineStatus":
								((JW_SeniorGolden)aSource).OnlineStatus = ((JW_SeniorGolden)aValue).OnlineStatus;
								break;
							case "LocalStatus":
								((JW_SeniorGolden)aSource).LocalStatus = ((JW_SeniorGolden)aValue).LocalStatus;
								break;
							// Each property and its Bak counterpart are separate columns: "Tag"
							// copies only Tag, and TagBak changes only when "TagBak" is listed as
							// well.
							case "Tag":
								((JW_SeniorGolden)aSource).Tag = ((JW_SeniorGolden)aValue).Tag;
								break;
							case "TagBak":
								((JW_SeniorGolden)aSource).TagBak = ((JW_SeniorGolden)aValue).TagBak;
								break;
							case "Title":
								((JW_SeniorGolden)aSource).Title = ((JW_SeniorGolden)aValue).Title;
								break;
							case "TitleBak":
								((JW_SeniorGolden)aSource).TitleBak = ((JW_SeniorGolden)aValue).TitleBak;
								break;
							case "DescText":
								((JW_SeniorGolden)aSource).DescText = ((JW_SeniorGolden)aValue).DescText;
								break;
							case "DescTextBak":
								((JW_SeniorGolden)aSource).DescTextBak = ((JW_SeniorGolden)aValue).DescTextBak;
								break;
							case "PicImg":
								((JW_SeniorGolden)aSource).PicImg = ((JW_SeniorGolden)aValue).PicImg;
								break;
							case "PicImgBak":
								((JW_SeniorGolden)aSource).PicImgBak = ((JW_SeniorGolden)aValue).PicImgBak;
								break;
							case "ShowUrl":
								((JW_SeniorGolden)aSource).ShowUrl = ((JW_SeniorGolden)aValue).ShowUrl;
								break;
							case "ShowUrlBak":
								((JW_SeniorGolden)aSource).ShowUrlBak = ((JW_SeniorGolden)aValue).ShowUrlBak;
								break;
							case "TargetUrl":
								((JW_SeniorGolden)aSource).TargetUrl = ((JW_SeniorGolden)aValue).TargetUrl;
								break;
							case "TargetUrlBak":
								((JW_SeniorGolden)aSource).TargetUrlBak = ((JW_SeniorGolden)aValue).TargetUrlBak;
								break;
							// Each numbered column, such as H11 or SubpathUrl23, matches only its
							// full name. Copying SubpathText11 brings along neither SubpathUrl11
							// nor any other column with a nearby number; each one must be listed
							// on its own.
							case "H11":
								((JW_SeniorGolden)aSource).H11 = ((JW_SeniorGolden)aValue).H11;
								break;
							case "H11Bak":
								((JW_SeniorGolden)aSource).H11Bak = ((JW_SeniorGolden)aValue).H11Bak;
								break;
							case "SubpathText11":
								((JW_SeniorGolden)aSource).SubpathText11 = ((JW_SeniorGolden)aValue).SubpathText11;
								break;
							case "SubpathText11Bak":
								((JW_SeniorGolden)aSource).SubpathText11Bak = ((JW_SeniorGolden)aValue).SubpathText11Bak;
								break;
							case "SubpathUrl11":
								((JW_SeniorGolden)aSource).SubpathUrl11 = ((JW_SeniorGolden)aValue).SubpathUrl11;
								break;
							case "SubpathUrl11Bak":
								((JW_SeniorGolden)aSource).SubpathUrl11Bak = ((JW_SeniorGolden)aValue).SubpathUrl11Bak;
								break;
							case "SubpathText12":
								((JW_SeniorGolden)aSource).SubpathText12 = ((JW_SeniorGolden)aValue).SubpathText12;
								break;
							case "SubpathText12Bak":
								((JW_SeniorGolden)aSource).SubpathText12Bak = ((JW_SeniorGolden)aValue).SubpathText12Bak;
								break;
							case "SubpathUrl12":
								((JW_SeniorGolden)aSource).SubpathUrl12 = ((JW_SeniorGolden)aValue).SubpathUrl12;
								break;
							case "SubpathUrl12Bak":
								((JW_SeniorGolden)aSource).SubpathUrl12Bak = ((JW_SeniorGolden)aValue).SubpathUrl12Bak;
								break;
							case "SubpathText13":
								((JW_SeniorGolden)aSource).SubpathText13 = ((JW_SeniorGolden)aValue).SubpathText13;
								break;
							case "SubpathText13Bak":
								((JW_SeniorGolden)aSource).SubpathText13Bak = ((JW_SeniorGolden)aValue).SubpathText13Bak;
								break;
							case "SubpathUrl13":
								((JW_SeniorGolden)aSource).SubpathUrl13 = ((JW_SeniorGolden)aValue).SubpathUrl13;
								break;
							case "SubpathUrl13Bak":
								((JW_SeniorGolden)aSource).SubpathUrl13Bak = ((JW_SeniorGolden)aValue).SubpathUrl13Bak;
								break;
							case "H12":
								((JW_SeniorGolden)aSource).H12 = ((JW_SeniorGolden)aValue).H12;
								break;
							case "H12Bak":
								((JW_SeniorGolden)aSource).H12Bak = ((JW_SeniorGolden)aValue).H12Bak;
								break;
							case "SubpathText21":
								((JW_SeniorGolden)aSource).SubpathText21 = ((JW_SeniorGolden)aValue).SubpathText21;
								break;
							case "SubpathText21Bak":
								((JW_SeniorGolden)aSource).SubpathText21Bak = ((JW_SeniorGolden)aValue).SubpathText21Bak;
								break;
							case "SubpathUrl21":
								((JW_SeniorGolden)aSource).SubpathUrl21 = ((JW_SeniorGolden)aValue).SubpathUrl21;
								break;
							case "SubpathUrl21Bak":
								((JW_SeniorGolden)aSource).SubpathUrl21Bak = ((JW_SeniorGolden)aValue).SubpathUrl21Bak;
								break;
							case "SubpathText22":
								((JW_SeniorGolden)aSource).SubpathText22 = ((JW_SeniorGolden)aValue).SubpathText22;
								break;
							case "SubpathText22Bak":
								((JW_SeniorGolden)aSource).SubpathText22Bak = ((JW_SeniorGolden)aValue).SubpathText22Bak;
								break;
							case "SubpathUrl22":
								((JW_SeniorGolden)aSource).SubpathUrl22 = ((JW_SeniorGolden)aValue).SubpathUrl22;
								break;
							case "SubpathUrl22Bak":
								((JW_SeniorGolden)aSource).SubpathUrl22Bak = ((JW_SeniorGolden)aValue).SubpathUrl22Bak;
								break;
							case "SubpathText23":
								((JW_SeniorGolden)aSource).SubpathText23 = ((JW_SeniorGolden)aValue).SubpathText23;
								break;
							case "SubpathText23Bak":
								((JW_SeniorGolden)aSource).SubpathText23Bak = ((JW_SeniorGolden)aValue).SubpathText23Bak;
								break;
							case "SubpathUrl23":
								((JW_SeniorGolden)aSource).SubpathUrl23 = ((JW_SeniorGolden)aValue).SubpathUrl23;
								break;
							case "SubpathUrl23Bak":
								((JW_SeniorGolden)aSource).SubpathUrl23Bak = ((JW_SeniorGolden)aValue).SubpathUrl23Bak;
								break;
							case "H13":
								((JW_SeniorGolden)aSource).H13 = ((JW_SeniorGolden)aValue).H13;
								break;
							case "H13Bak":
								((JW_SeniorGolden)aSource).H13Bak = ((JW_SeniorGolden)aValue).H13Bak;
								break;
							case "SubpathText31":
								((JW_SeniorGolden)aSource).SubpathText31 = ((JW_SeniorGolden)aValue).SubpathText31;
								break;
							case "SubpathText31Bak":
								((JW_SeniorGolden)aSource).SubpathText31Bak = ((JW_SeniorGolden)aValue).SubpathText31Bak;
								break;
							case "SubpathUrl31":
								((JW_SeniorGolden)aSource).SubpathUrl31 = ((JW_SeniorGolden)aValue).SubpathUrl31;
								break;
							case "SubpathUrl31Bak":
								((JW_SeniorGolden)aSource).SubpathUrl31Bak = ((JW_SeniorGolden)aValue).SubpathUrl31Bak;
								break;
							case "SubpathText32":
								((JW_SeniorGolden)aSource).SubpathText32 = ((JW_SeniorGolden)aValue).SubpathText32;
								break;
							case "SubpathText32Bak":
								((JW_SeniorGolden)aSource).SubpathText32Bak = ((JW_SeniorGolden)aValue).SubpathText32Bak;
								break;
							case "SubpathUrl32":
								((JW_SeniorGolden)aSource).SubpathUrl32 = ((JW_SeniorGolden)aValue).SubpathUrl32;
								break;
							case "SubpathUrl32Bak":
								((JW_SeniorGolden)aSource).SubpathUrl32Bak = ((JW_SeniorGolden)aValue).SubpathUrl32Bak;
								break;
							case "SubpathText33":
								((JW_SeniorGolden)aSource).SubpathText33 = ((JW_SeniorGolden)aValue).SubpathText33;
								break;
							case "SubpathText33Bak":
								((JW_SeniorGolden)aSource).SubpathText33Bak = ((JW_SeniorGolden)aValue).SubpathText33Bak;
								break;
							case "SubpathUrl33":
								((JW_SeniorGolden)aSource).SubpathUrl33 = ((JW_SeniorGolden)aValue).SubpathUrl33;
								break;
							case "SubpathUrl33Bak":
								((JW_SeniorGolden)aSource).SubpathUrl33Bak = ((JW_SeniorGolden)aValue).SubpathUrl33Bak;
								break;
							case "Pause":
								((JW_SeniorGolden)aSource).Pause = ((JW_SeniorGolden)aValue).Pause;
								break;
							case "PauseBak":
								((JW_SeniorGolden)aSource).PauseBak = ((JW_SeniorGolden)aValue).PauseBak;
								break;
							case "Repeat":
								((JW_SeniorGolden)aSource).Repeat = ((JW_SeniorGolden)aValue).Repeat;
								break;
							case "RepeatBak":
								((JW_SeniorGolden)aSource).RepeatBak = ((JW_SeniorGolden)aValue).RepeatBak;
								break;
							case "Reason":
								((JW_SeniorGolden)aSource).Reason = ((JW_SeniorGolden)aValue).Reason;
								break;
							// Here the Bak column comes before its current value, unlike the other
							// pairs. Case order in a switch does not affect the result, so only
							// the names passed in decide what is copied.
							case "PhoneLibRelationsBak":
								((JW_SeniorGolden)aSource).PhoneLibRelationsBak = ((JW_SeniorGolden)aValue).PhoneLibRelationsBak;
								break;
							case "PhoneLibRelations":
								((JW_SeniorGolden)aSource).PhoneLibRelations = ((JW_SeniorGolden)aValue).PhoneLibRelations;
								break;
							case "AppLibRelationsBak":
								((JW_SeniorGolden)aSource).AppLibRelationsBak = ((JW_SeniorGolden)aValue).AppLibRelationsBak;
								break;
							case "AppLibRelations":
								((JW_SeniorGolden)aSource).AppLibRelations = ((JW_SeniorGolden)aValue).AppLibRelations;
								break;
							case "ImageLibRelationsBak":
								((JW_SeniorGolden)aSource).ImageLibRelationsBak = ((JW_SeniorGolden)aValue).ImageLibRelationsBak;
								break;
							case "ImageLibRelations":
								((JW_SeniorGolden)aSource).ImageLibRelations = ((JW_SeniorGolden)aValue).ImageLibRelations;
								break;
							// Edit does not stamp LastUpdateTime itself. It changes only when
							// "LastUpdateTime" is in the list, and then it takes aValue's stored
							// time rather than the current time.
							case "LastUpdateTime":
								((JW_SeniorGolden)aSource).LastUpdateTime = ((JW_SeniorGolden)aValue).LastUpdateTime;
								break;
						}
					}
				}
			}
			catch (Exception aException)
			{
				// The exception is logged through the application logger and not rethrown, so the
				// caller carries on as if Edit had finished. Whatever was assigned before the
				// failure stays on aSource.
				LogContext.GetLogger().Print.Error(aException);
			}
		}
	}
}
