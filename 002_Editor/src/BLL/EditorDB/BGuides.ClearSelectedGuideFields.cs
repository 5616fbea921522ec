/*
 * Clears chosen text fields on an MGuides object, based on the column names listed in a
 * WordDeleteEditModel. Each name in model.Coloums is compared with 63 fixed labels: three Title
 * fields, thirty Text fields and thirty Url fields. Any matching field that holds a value is set
 * to an empty string. The guide is changed only in memory, and the bool result reports whether at
 * least one field was actually cleared. Exceptions raised during the loop are logged through
 * LogContext and swallowed, so the caller gets a flag rather than an exception.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Runtime.CompilerServices;
using App.Logging;
namespace Editor.BLL.EditorDB
{
	public partial class BGuides
	{
		/// <summary>
		/// The JIT will not inline this private static helper, so it stays a separate frame in
		/// stack traces. It returns true only when some field went from non-empty to empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool ClearSelectedGuideFields(MGuides guide, WordDeleteEditModel model)
		{
			// Starts false and only ever flips to true, never back. An empty Coloums list, a list
			// with no recognised names, or a list whose named fields are all already empty or null
			// returns false.
			bool result = false;
			// Everything is inside the try. If model.Coloums is null, the foreach throws before
			// any change and the method returns false. If guide is null, the throw comes only when
			// the first recognised name is reached. Fields cleared before a failure stay cleared.
			try
			{
				// Names are handled in list order, but the result does not depend on order. A
				// duplicate name finds its field already empty on the second pass and changes
				// nothing. For example, ["Url12", "Url12"] clears Url12 once and returns true.
				foreach (string coloum in model.Coloums)
				{
					// String switch matching is exact and case-sensitive. Names such as "title1"
					// or "Title1 " match no label and, with no default branch, are skipped without
					// any error.
					switch (coloum)
					{
					case "Title1":
						// null and "" both count as empty, so a null field is left null rather
						// than turned into "". A whitespace-only value such as " " counts as
						// content: it is cleared and result becomes true.
						if (!string.IsNullOrEmpty(guide.Title1))
						{
							guide.Title1 = "";
							result = true;
						}
						break;
					case "Title2":
						if (!string.IsNullOrEmpty(guide.Title2))
						{
							guide.Title2 = "";
							result = true;
						}
						break;
					case "Title3":
						if (!string.IsNullOrEmpty(guide.Title3))
						{
							guide.Title3 = "";
							result = true;
						}
						break;
					// Text labels come in three runs of ten. Text11 to Text19 then Text110, Text21
					// to Text29 then Text210, and Text31 to Text39 then Text310. Each case follows
					// the same check-then-clear pattern as the Title cases.
					case "Text11":
						if (!string.IsNullOrEmpty(guide.Text11))
						{
							guide.Text11 = "";
							result = true;
						}
						break;
					case "Text12":
						if (!string.IsNullOrEmpty(guide.Text12))
						{
							guide.Text12 = "";
							result = true;
						}
						break;
					case "Text13":
						if (!string.IsNullOrEmpty(guide.Text13))
						{
							guide.Text13 = "";
							result = true;
						}
						break;
					case "Text14":
						if (!string.IsNullOrEmpty(guide.Text14))
						{
							guide.Text14 = "";
							result = true;
						}
						break;
					case "Text15":
						if (!string.IsNullOrEmpty(guide.Text15))
						{
							guide.Text15 = "";
							result = true;
						}
						break;
					case "Text16":
						if (!string.IsNullOrEmpty(guide.Text16))
						{
							guide.Text16 = "";
							result = true;
						}
						break;
					case "Text17":
						if (!string.IsNullOrEmpty(guide.Text17))
						{
							guide.Text17 = "";
							result = true;
						}
						break;
					case "Text18":
						if (!string.IsNullOrEmpty(guide.Text18))
						{
							guide.Text18 = "";
							result = true;
						}
						break;
					case "Text19":
						if (!string.IsNullOrEmpty(guide.Text19))
						{
							guide.Text19 = "";
							result = true;
						}
						break;
					// The labels are compared as whole strings, so "Text110" and "Text11" are
					// distinct cases. A name only selects the field whose label it matches in
					// full.
					case "Text110":
						if (!string.IsNullOrEmpty(guide.Text110))
						{
							guide.Text110 = "";
							result = true;
						}
						break;
					case "Text21":
						if (!string.IsNullOrEmpty(guide.Text21))
						{
							guide.Text21 = "";
							result = true;
						}
						break;
					case "Text22":
						if (!string.IsNullOrEmpty(guide.Text22))
						{
							guide.Text22 = "";
							result = true;
						}
						break;
					case "Text23":
						if (!string.IsNullOrEmpty(guide.Text23))
						{
							guide.Text23 = "";
							result = true;
						}
						break;
					case "Text24":
						if (!string.IsNullOrEmpty(guide.Text24))
						{
							guide.Text24 = "";
							result = true;
						}
						break;
					case "Text25":
						if (!string.IsNullOrEmpty(guide.Text25))
						{
							guide.Text25 = "";
							result = true;
						}
						break;
					case "Text26":
						if (!string.IsNullOrEmpty(guide.Text26))
						{
							guide.Text26 = "";
							result = true;
						}
						break;
					case "Text27":
						if (!string.IsNullOrEmpty(guide.Text27))
						{
							guide.Text27 = "";
							result = true;
						}
						break;
					case "Text28":
						if (!string.IsNullOrEmpty(guide.Text28))
						{
							guide.Text28 = "";
							result = true;
						}
						break;
					case "Text29":
						if (!string.IsNullOrEmpty(guide.Text29))
						{
							guide.Text29 = "";
							result = true;
						}
						break;
					case "Text210":
						if (!string.IsNullOrEmpty(guide.Text210))
						{
							guide.Text210 = "";
							result = true;
						}
						break;
					case "Text31":
						if (!string.IsNullOrEmpty(guide.Text31))
						{
							guide.Text31 = "";
							result = true;
						}
						break;
					case "Text32":
						if (!string.IsNullOrEmpty(guide.Text32))
						{
							guide.Text32 = "";
							result = true;
						}
						break;
					case "Text33":
						if (!string.IsNullOrEmpty(guide.Text33))
						{
							guide.Text33 = "";
							result = true;
						}
						break;
					case "Text34":
						if (!string.IsNullOrEmpty(guide.Text34))
						{
							guide.Text34 = "";
							result = true;
						}
						break;
					case "Text35":
						if (!string.IsNullOrEmpty(guide.Text35))
						{
							guide.Text35 = "";
							result = true;
						}
						break;
					case "Text36":
						if (!string.IsNullOrEmpty(guide.Text36))
						{
							guide.Text36 = "";
							result = true;
						}
						break;
					case "Text37":
						if (!string.IsNullOrEmpty(guide.Text37))
						{
							guide.Text37 = "";
							result = true;
						}
						break;
					case "Text38":
						if (!string.IsNullOrEmpty(guide.Text38))
						{
							guide.Text38 = "";
							result = true;
						}
						break;
					case "Text39":
						if (!string.IsNullOrEmpty(guide.Text39))
						{
							guide.Text39 = "";
							result = true;
						}
						break;
					case "Text310":
						if (!string.IsNullOrEmpty(guide.Text310))
						{
							guide.Text310 = "";
							result = true;
						}
						break;
					// Url labels follow the same three runs of ten as the Text labels, from Url11
					// through Url310. Adding a new field means adding another case here, because
					// nothing maps names to properties automatically.
					case "Url11":
						if (!string.IsNullOrEmpty(guide.Url11))
						{
							guide.Url11 = "";
							result = true;
						}
						break;
					case "Url12":
						if (!string.IsNullOrEmpty(guide.Url12))
						{
							guide.Url12 = "";
							result = true;
						}
						break;
					case "Url13":
						if (!string.IsNullOrEmpty(guide.Url13))
						{
							guide.Url13 = "";
							result = true;
						}
						break;
					case "Url14":
						if (!string.IsNullOrEmpty(guide.Url14))
						{
							guide.Url14 = "";
							result = true;
						}
						break;
					case "Url15":
						if (!string.IsNullOrEmpty(guide.Url15))
						{
							guide.Url15 = "";
							result = true;
						}
						break;
					case "Url16":
						if (!string.IsNullOrEmpty(guide.Url16))
						{
							guide.Url16 = "";
							result = true;
						}
						break;
					case "Url17":
						if (!string.IsNullOrEmpty(guide.Url17))
						{
							guide.Url17 = "";
							result = true;
						}
						break;
					case "Url18":
						if (!string.IsNullOrEmpty(guide.Url18))
						{
							guide.Url18 = "";
							result = true;
						}
						break;
					case "Url19":
						if (!string.IsNullOrEmpty(guide.Url19))
						{
							guide.Url19 = "";
							result = true;
						}
						break;
					case "Url110":
						if (!string.IsNullOrEmpty(guide.Url110))
						{
							guide.Url110 = "";
							result = true;
						}
						break;
					case "Url21":
						if (!string.IsNullOrEmpty(guide.Url21))
						{
							guide.Url21 = "";
							result = true;
						}
						break;
					case "Url22":
						if (!string.IsNullOrEmpty(guide.Url22))
						{
							guide.Url22 = "";
							result = true;
						}
						break;
					case "Url23":
						if (!string.IsNullOrEmpty(guide.Url23))
						{
							guide.Url23 = "";
							result = true;
						}
						break;
					case "Url24":
						if (!string.IsNullOrEmpty(guide.Url24))
						{
							guide.Url24 = "";
							result = true;
						}
						break;
					case "Url25":
						if (!string.IsNullOrEmpty(guide.Url25))
						{
							guide.Url25 = "";
							result = true;
						}
						break;
					case "Url26":
						if (!string.IsNullOrEmpty(guide.Url26))
						{
							guide.Url26 = "";
							result = true;
						}
						break;
					case "Url27":
						if (!string.IsNullOrEmpty(guide.Url27))
						{
							guide.Url27 = "";
							result = true;
						}
						break;
					case "Url28":
						if (!string.IsNullOrEmpty(guide.Url28))
						{
							guide.Url28 = "";
							result = true;
						}
						break;
					case "Url29":
						if (!string.IsNullOrEmpty(guide.Url29))
						{
							guide.Url29 = "";
							result = true;
						}
						break;
					case "Url210":
						if (!string.IsNullOrEmpty(guide.Url210))
						{
							guide.Url210 = "";
							result = true;
						}
						break;
					case "Url31":
						if (!string.IsNullOrEmpty(guide.Url31))
						{
							guide.Url31 = "";
							result = true;
						}
						break;
					case "Url32":
						if (!string.IsNullOrEmpty(guide.Url32))
						{
							guide.Url32 = "";
							result = true;
						}
						break;
					case "Url33":
						if (!string.IsNullOrEmpty(guide.Url33))
						{
							guide.Url33 = "";
							result = true;
						}
						break;
					case "Url34":
						if (!string.IsNullOrEmpty(guide.Url34))
						{
							guide.Url34 = "";
							result = true;
						}
						break;
					case "Url35":
						if (!string.IsNullOrEmpty(guide.Url35))
						{
							guide.Url35 = "";
							result = true;
						}
						break;
					case "Url36":
						if (!string.IsNullOrEmpty(guide.Url36))
						{
							guide.Url36 = "";
							result = true;
						}
						break;
					case "Url37":
						if (!string.IsNullOrEmpty(guide.Url37))
						{
							guide.Url37 = "";
							result = true;
						}
						break;
					case "Url38":
						if (!string.IsNullOrEmpty(guide.Url38))
						{
							guide.Url38 = "";
							result = true;
						}
						break;
					case "Url39":
						if (!string.IsNullOrEmpty(guide.Url39))
						{
							guide.Url39 = "";
							result = true;
						}
						break;
					case "Url310":
						if (!string.IsNullOrEmpty(guide.Url310))
						{
							guide.Url310 = "";
							result = true;
						}
						break;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown. The method then falls through to
				// return whatever result was reached before the failure. A partly cleared guide
				// can therefore come back with true.
				LogContext.GetLogger().Print.Error(ex);
			}
			// true means guide was modified in memory only. This method saves nothing, so any
			// persistence of the cleared fields depends on what the caller does with this flag.
			return result;
		}
	}
}
