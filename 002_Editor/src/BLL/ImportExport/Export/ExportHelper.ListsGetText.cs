/*
 * Turns one MLists record into the text of a single export column. The caller passes the column's
 * display name, and the method compares it in turn against names fetched from StringTable,
 * returning the first matching field as text. Dates, numbers and the click-through rate are
 * formatted with format strings taken from the same table. A column with no match yields an empty
 * string, and any exception is logged and yields null.
 */
using System;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.Domain;
using App.Logging;

namespace Editor.BLL.ImportExport.Export;

public partial class ExportHelper
{
	/// <summary>
	/// NoInlining stops the runtime from inlining this method into its callers, so it keeps its own
	/// frame in stack traces.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string Lists_GetText(DBKey aKey, MLists aData, string aColumn)
	{
		// Everything below runs inside the try, so a failure in a string table lookup or a field
		// conversion ends in the catch rather than reaching the caller.
		try
		{
			// A missing record exports as an empty cell, which differs from the null returned on
			// failure.
			if (aData == null)
			{
				return "";
			}
			// result keeps this empty string when no column name matches, so an unknown column
			// exports as empty rather than raising an error.
			string result = "";
			// Each test is an exact, case-sensitive string comparison, and the first match wins,
			// so the column names must equal the string table text exactly.
			if (aColumn == StringTable.StringTable.GetString(50416))
			{
				result = aData.GName;
			}
			else
			{
				if (aColumn == StringTable.StringTable.GetString(50430))
				{
					return aData.PName;
				}
				if (aColumn == StringTable.StringTable.GetString(88138))
				{
					// Plan and group online status are rendered by GetAttachBinderData, not by the
					// GetOnlineStatus helper used for the record's own status further down.
					result = aData.PPlanOnlineStatus.GetAttachBinderData();
				}
				else
				{
					if (aColumn == StringTable.StringTable.GetString(88198))
					{
						result = aData.GGroupOnlineStatus.GetAttachBinderData();
					}
					else
					{
						if (aColumn == StringTable.StringTable.GetString(51934))
						{
							return aData.PlanID.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(51916))
						{
							return aData.GroupID.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(51908))
						{
							return aData.ID.ToString();
						}
						// The six numbered slots each carry Title, Description, Text, ClickTitle
						// and Url. If one of these fields is null, ToString throws, and the catch
						// turns the cell into null.
						if (aColumn == StringTable.StringTable.GetString(68584))
						{
							return aData.Title1.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68600))
						{
							return aData.Description1.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69268))
						{
							return aData.Text1.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69538))
						{
							return aData.ClickTitle1.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(65944))
						{
							return aData.Url1.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68628))
						{
							return aData.Title2.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68644))
						{
							return aData.Description2.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69296))
						{
							return aData.Text2.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69564))
						{
							return aData.ClickTitle2.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(65956))
						{
							return aData.Url2.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68672))
						{
							return aData.Title3.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68688))
						{
							return aData.Description3.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69324))
						{
							return aData.Text3.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69590))
						{
							return aData.ClickTitle3.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(65968))
						{
							return aData.Url3.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68716))
						{
							return aData.Title4.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(68732))
						{
							return aData.Description4.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69352))
						{
							return aData.Text4.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69616))
						{
							return aData.ClickTitle4.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(65980))
						{
							return aData.Url4.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69642))
						{
							return aData.Title5.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69658))
						{
							return aData.Description5.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69380))
						{
							return aData.Text5.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69686))
						{
							return aData.ClickTitle5.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(66418))
						{
							return aData.Url5.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69712))
						{
							return aData.Title6.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69728))
						{
							return aData.Description6.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69408))
						{
							return aData.Text6.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(69756))
						{
							return aData.ClickTitle6.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(66430))
						{
							return aData.Url6.ToString();
						}
						if (aColumn == StringTable.StringTable.GetString(57326))
						{
							// The record's own status and its pause flag go through the
							// GetOnlineStatus and GetPause helpers.
							result = GetOnlineStatus(aData.OnlineStatus);
						}
						else
						{
							if (aColumn == StringTable.StringTable.GetString(58544))
							{
								result = GetPause(aData.Pause);
							}
							else
							{
								if (aColumn == StringTable.StringTable.GetString(65744))
								{
									// The date format string comes from the string table, so
									// changing that entry changes every exported timestamp.
									result = aData.LastUpdateTime.ToString(StringTable.StringTable.GetString(89508));
								}
								else
								{
									if (aColumn == StringTable.StringTable.GetString(88032))
									{
										result = aData.Cause;
									}
									else
									{
										if (aColumn == StringTable.StringTable.GetString(86520))
										{
											// Cost, impressions and CPC share one format string,
											// while clicks use the default ToString.
											result = aData.RCost.ToString(StringTable.StringTable.GetString(89492));
										}
										else
										{
											if (aColumn == StringTable.StringTable.GetString(86534))
											{
												result = aData.RClick.ToString();
											}
											else
											{
												if (aColumn == StringTable.StringTable.GetString(86550))
												{
													result = aData.RImpression.ToString(StringTable.StringTable.GetString(89492));
												}
												else
												{
													if (aColumn == StringTable.StringTable.GetString(86576))
													{
														result = aData.RCpc.ToString(StringTable.StringTable.GetString(89492));
													}
													else
													{
														if (aColumn == StringTable.StringTable.GetString(86588))
														{
															// A zero CTR short-circuits to fixed text and skips
															// the scaling arithmetic below.
															if (aData.RCtr == 0.0)
															{
																result = StringTable.StringTable.GetString(89550);
															}
															else
															{
																// RCtr is stored scaled by MyTools.CtrMultiples, so
																// dividing and then multiplying by 100 gives a
																// percentage. For example, a stored value of 0.025 ×
																// CtrMultiples gives 2.5.
																double num = aData.RCtr / MyTools.CtrMultiples * 100.0;
																// Rates below 0.01 percent get fixed text instead of
																// a number that the formatting would round toward
																// zero.
																if (num < 0.01)
																{
																	result = StringTable.StringTable.GetString(89564);
																}
																else
																{
																	// Formatting with the shared format string and
																	// parsing the result back rounds num the same way
																	// the other numeric columns are shown.
																	num = MyConvert.ToDouble(num.ToString(StringTable.StringTable.GetString(89492)));
																	// Rates above 100 are capped at 100.
																	if (num > 100.0)
																	{
																		num = 100.0;
																	}
																	// The double is concatenated with its default
																	// ToString, which uses the current culture, and then
																	// the suffix text from the string table is appended.
																	result = num + StringTable.StringTable.GetString(68080);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		catch (Exception ex)
		{
			// The error is only logged here, so callers see null and must treat it apart from an
			// empty cell.
			LogContext.GetLogger().Print.Error(ex);
			return null;
		}
	}
}
