/*
 * Copies a chosen set of fields from one senior goods window record onto another, in place,
 * picking the fields by column name. Edit walks the caller's column names in order. For each name
 * that equals a CSeniorGoodsWindow column constant, it assigns the matching property from aValue
 * to aSource; aValue is only read. Nothing is returned or saved here: the changed aSource object
 * is the result, and any exception is logged instead of thrown.
 */
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsWindow
	{
		/// <summary>
		/// Updates aSource with the values aValue holds for the named columns. For example, Edit(a,
		/// b, CSeniorGoodsWindow.Title, CSeniorGoodsWindow.Pause) sets a.Title to b.Title and
		/// a.Pause to b.Pause, and leaves every other property of a as it was, including TitleBak
		/// and LastUpdateTime. NoInlining stops the JIT from merging this method into its callers,
		/// so it keeps its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(Editor.Domain.EditorDB.MSeniorGoodsWindow aSource, Editor.Domain.EditorDB.MSeniorGoodsWindow aValue, params string[] aValueColumns)
		{
			// Any exception raised below is caught and logged, including one from a property
			// setter or from a null aValueColumns array passed explicitly. Assignments made before
			// the failure stay on aSource, so the record can end up partly updated.
			try
			{
				// If either object is null, the call does nothing: no field changes and nothing is
				// logged.
				if ((aSource != null) && (aValue != null))
				{
					// Columns are applied in the order given. Naming a column twice copies the
					// same value again, and an empty list changes nothing.
					foreach (string lvValueColumn in aValueColumns)
					{
						// The switch compares exact, case-sensitive strings against the column
						// constants. A name with no matching case meets no default branch and is
						// skipped without error. Each case label must be a compile-time constant
						// for this switch to compile.
						switch (lvValueColumn)
						{
							// Identity fields can be overwritten too: listing UUID or ID gives
							// aSource the key values that aValue carries.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID:
									aSource.UUID = aValue.UUID;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ID:
									aSource.ID = aValue.ID;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.PlanUUID:
									aSource.PlanUUID = aValue.PlanUUID;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.PlanID:
									aSource.PlanID = aValue.PlanID;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID:
									aSource.GroupUUID = aValue.GroupUUID;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupID:
									aSource.GroupID = aValue.GroupID;
									break;
							// The status fields are copied as plain values; nothing here checks
							// them or recomputes them from the content fields.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ConflictsStatus:
									aSource.ConflictsStatus = aValue.ConflictsStatus;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.RepeatStatus:
									aSource.RepeatStatus = aValue.RepeatStatus;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.OnlineStatus:
									aSource.OnlineStatus = aValue.OnlineStatus;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LocalStatus:
									aSource.LocalStatus = aValue.LocalStatus;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag:
									aSource.Tag = aValue.Tag;
									break;
							// Each field and its Bak counterpart are separate columns. Copying Tag
							// does not touch TagBak, so a caller that wants both must name both.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TagBak:
									aSource.TagBak = aValue.TagBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Title:
									aSource.Title = aValue.Title;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TitleBak:
									aSource.TitleBak = aValue.TitleBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrl:
									aSource.ShowUrl = aValue.ShowUrl;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrlBak:
									aSource.ShowUrlBak = aValue.ShowUrlBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
									aSource.TargetUrl = aValue.TargetUrl;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrlBak:
									aSource.TargetUrlBak = aValue.TargetUrlBak;
									break;
							// The four goods slots share the same Title, Text and Url pattern,
							// each with its own Bak column, and the slots are fixed at one to four
							// here.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Title:
									aSource.Goods1Title = aValue.Goods1Title;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1TitleBak:
									aSource.Goods1TitleBak = aValue.Goods1TitleBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Text:
									aSource.Goods1Text = aValue.Goods1Text;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1TextBak:
									aSource.Goods1TextBak = aValue.Goods1TextBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
									aSource.Goods1Url = aValue.Goods1Url;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1UrlBak:
									aSource.Goods1UrlBak = aValue.Goods1UrlBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Title:
									aSource.Goods2Title = aValue.Goods2Title;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2TitleBak:
									aSource.Goods2TitleBak = aValue.Goods2TitleBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Text:
									aSource.Goods2Text = aValue.Goods2Text;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2TextBak:
									aSource.Goods2TextBak = aValue.Goods2TextBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
									aSource.Goods2Url = aValue.Goods2Url;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2UrlBak:
									aSource.Goods2UrlBak = aValue.Goods2UrlBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Title:
									aSource.Goods3Title = aValue.Goods3Title;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3TitleBak:
									aSource.Goods3TitleBak = aValue.Goods3TitleBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Text:
									aSource.Goods3Text = aValue.Goods3Text;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3TextBak:
									aSource.Goods3TextBak = aValue.Goods3TextBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
									aSource.Goods3Url = aValue.Goods3Url;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3UrlBak:
									aSource.Goods3UrlBak = aValue.Goods3UrlBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Title:
									aSource.Goods4Title = aValue.Goods4Title;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4TitleBak:
									aSource.Goods4TitleBak = aValue.Goods4TitleBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Text:
									aSource.Goods4Text = aValue.Goods4Text;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4TextBak:
									aSource.Goods4TextBak = aValue.Goods4TextBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
									aSource.Goods4Url = aValue.Goods4Url;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4UrlBak:
									aSource.Goods4UrlBak = aValue.Goods4UrlBak;
									break;
							// Picture columns come after all text columns. Each case is
							// independent, so the order of the cases has no effect on the result.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic:
									aSource.Goods1Pic = aValue.Goods1Pic;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1PicBak:
									aSource.Goods1PicBak = aValue.Goods1PicBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic:
									aSource.Goods2Pic = aValue.Goods2Pic;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2PicBak:
									aSource.Goods2PicBak = aValue.Goods2PicBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic:
									aSource.Goods3Pic = aValue.Goods3Pic;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3PicBak:
									aSource.Goods3PicBak = aValue.Goods3PicBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic:
									aSource.Goods4Pic = aValue.Goods4Pic;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4PicBak:
									aSource.Goods4PicBak = aValue.Goods4PicBak;
									break;
							// Pause and Repeat, with their Bak columns, and Reason are copied the
							// same way, and no range is enforced on their values.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Pause:
									aSource.Pause = aValue.Pause; 
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.PauseBak:
									aSource.PauseBak = aValue.PauseBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Repeat:
									aSource.Repeat = aValue.Repeat;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.RepeatBak:
									aSource.RepeatBak = aValue.RepeatBak;
									break;
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Reason:
									aSource.Reason = aValue.Reason;
									break;
							// LastUpdateTime is not stamped automatically. It changes only when
							// the caller lists this column, and then takes whatever aValue
							// carries.
							case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime:
								aSource.LastUpdateTime = aValue.LastUpdateTime;
									break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error goes to the application logger and is swallowed. Since the method
				// returns nothing, callers cannot tell whether the edit completed.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
