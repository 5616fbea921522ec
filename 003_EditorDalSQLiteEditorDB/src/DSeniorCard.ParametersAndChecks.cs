/*
 * Copies values from a senior card model into the named parameters of a database command, picking
 * the values by column name, as part of a partial SQLite data-access class. The caller builds a
 * DbCommand whose SQL uses named parameters, then passes the command, the model and the column
 * names it needs. SetParameter goes through that list in order. For each name it knows, it reads
 * the model's matching SqlGet accessor and passes the name and value to the base class's
 * SetParameter. The listed name is also the exact parameter name the base method receives, so the
 * command text and the column list have to agree. Names it does not know cause no error and bind
 * nothing.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorCard : DBasic, ISeniorCard, IBasic
	{
		/// <summary>
		/// Adds one parameter to aComm for each known entry in aColumns, in the order the entries
		/// appear. Example: with aColumns = {"Title", "ID", "title"}, Title is bound from
		/// SqlGetTitle and ID from SqlGetID, while "title" binds nothing because matching is
		/// case-sensitive. An empty array binds nothing, and a null array makes the foreach throw
		/// NullReferenceException. NoInlining stops the JIT from folding this method into its
		/// callers, so it keeps its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_SeniorCard aModel, params string[] aColumns)
		{
			// Each entry is handled on its own, so a name listed twice reaches base.SetParameter
			// twice. What happens to a parameter that already exists is up to the base class.
			foreach (string a in aColumns)
			{
				// The chain uses string ==, an ordinal, case-sensitive test that accepts null. A
				// null entry equals none of the names, falls through every test and is ignored.
				// The names are all different, so at most one branch runs per entry, and the order
				// of the tests does not change which value is bound.
				if (!(a == "UUID"))
				{
					// ID and UUID are separate columns. Listing UUID binds only SqlGetUUID and
					// leaves ID unbound unless ID is listed too.
					if (!(a == "ID"))
					{
						// The plan and group keys come next. PlanUUID, PlanID, GroupUUID and
						// GroupID each bind one model value, and each value is cast to object
						// before it is passed on.
						if (!(a == "PlanUUID"))
						{
							if (!(a == "PlanID"))
							{
								if (!(a == "GroupUUID"))
								{
									if (!(a == "GroupID"))
									{
										// The four status columns bind independently.
										// ConflictsStatus, RepeatStatus and OnlineStatus are cast
										// to object, but LocalStatus is passed without a cast.
										if (!(a == "ConflictsStatus"))
										{
											if (!(a == "RepeatStatus"))
											{
												if (!(a == "OnlineStatus"))
												{
													if (!(a == "LocalStatus"))
													{
														// From Tag onward most columns come in pairs: a
														// value plus a matching Bak column. Each half has
														// its own test and its own getter, so listing Title
														// binds only SqlGetTitle, and a caller that needs
														// both halves must list both names.
														if (!(a == "Tag"))
														{
															if (!(a == "TagBak"))
															{
																if (!(a == "Title"))
																{
																	if (!(a == "TitleBak"))
																	{
																		if (!(a == "DescText"))
																		{
																			if (!(a == "DescTextBak"))
																			{
																				if (!(a == "ShowUrl"))
																				{
																					if (!(a == "ShowUrlBak"))
																					{
																						if (!(a == "TargetUrl"))
																						{
																							if (!(a == "TargetUrlBak"))
																							{
																								// The product fields repeat the same five fields
																								// (title, description, price, URL and picture image)
																								// for slot 1 and slot 2, each with a Bak twin. That
																								// makes twenty names, and each has its own branch
																								// and its own getter on the model.
																								if (!(a == "ProTitle1"))
																								{
																									if (!(a == "ProTitle1Bak"))
																									{
																										if (!(a == "ProDesc1"))
																										{
																											if (!(a == "ProDesc1Bak"))
																											{
																												if (!(a == "ProPrice1"))
																												{
																													if (!(a == "ProPrice1Bak"))
																													{
																														if (!(a == "ProUrl1"))
																														{
																															if (!(a == "ProUrl1Bak"))
																															{
																																if (!(a == "ProPicImg1"))
																																{
																																	if (!(a == "ProPicImg1Bak"))
																																	{
																																		if (!(a == "ProTitle2"))
																																		{
																																			if (!(a == "ProTitle2Bak"))
																																			{
																																				if (!(a == "ProDesc2"))
																																				{
																																					if (!(a == "ProDesc2Bak"))
																																					{
																																						if (!(a == "ProPrice2"))
																																						{
																																							if (!(a == "ProPrice2Bak"))
																																							{
																																								if (!(a == "ProUrl2"))
																																								{
																																									if (!(a == "ProUrl2Bak"))
																																									{
																																										if (!(a == "ProPicImg2"))
																																										{
																																											if (!(a == "ProPicImg2Bak"))
																																											{
																																												// Pause and Repeat are paired with Bak columns in
																																												// the same way as the text fields. Reason, tested
																																												// right after them, has no Bak twin among these
																																												// names.
																																												if (!(a == "Pause"))
																																												{
																																													if (!(a == "PauseBak"))
																																													{
																																														if (!(a == "Repeat"))
																																														{
																																															if (!(a == "RepeatBak"))
																																															{
																																																if (!(a == "Reason"))
																																																{
																																																	// For the three library-relation columns, the Bak
																																																	// name is tested before the plain name, the reverse
																																																	// of the earlier pairs. Because every name is
																																																	// distinct, this order does not affect the result.
																																																	if (!(a == "PhoneLibRelationsBak"))
																																																	{
																																																		if (!(a == "PhoneLibRelations"))
																																																		{
																																																			if (!(a == "AppLibRelationsBak"))
																																																			{
																																																				if (!(a == "AppLibRelations"))
																																																				{
																																																					if (!(a == "ImageLibRelationsBak"))
																																																					{
																																																						if (!(a == "ImageLibRelations"))
																																																						{
																																																							// LastUpdateTime is the last name tried. An entry
																																																							// that fails this test too matches no branch, and
																																																							// the loop moves on to the next entry without
																																																							// touching aComm.
																																																							if (a == "LastUpdateTime")
																																																							{
																																																								// As with the key and most status columns, this
																																																								// value is cast to object, so overload resolution
																																																								// picks a base SetParameter overload that takes
																																																								// object. Calls without the cast bind to whichever
																																																								// overload fits the getter's own return type.
																																																								base.SetParameter(aComm, "LastUpdateTime", (object)aModel.SqlGetLastUpdateTime());
																																																							}
																																																						}
																																																						else
																																																						{
																																																							// The name passed here is the same literal that the
																																																							// test above matched. This holds in every branch, so
																																																							// the parameter name always equals the column name
																																																							// the caller listed.
																																																							base.SetParameter(aComm, "ImageLibRelations", aModel.SqlGetImageLibRelations());
																																																						}
																																																					}
																																																					else
																																																					{
																																																						base.SetParameter(aComm, "ImageLibRelationsBak", aModel.SqlGetImageLibRelationsBak());
																																																					}
																																																				}
																																																				else
																																																				{
																																																					base.SetParameter(aComm, "AppLibRelations", aModel.SqlGetAppLibRelations());
																																																				}
																																																			}
																																																			else
																																																			{
																																																				base.SetParameter(aComm, "AppLibRelationsBak", aModel.SqlGetAppLibRelationsBak());
																																																			}
																																																		}
																																																		else
																																																		{
																																																			base.SetParameter(aComm, "PhoneLibRelations", aModel.SqlGetPhoneLibRelations());
																																																		}
																																																	}
																																																	else
																																																	{
																																																		// Each relation value is read from the model only
																																																		// when its own name is listed, so an unlisted
																																																		// column's getter is never called.
																																																		base.SetParameter(aComm, "PhoneLibRelationsBak", aModel.SqlGetPhoneLibRelationsBak());
																																																	}
																																																}
																																																else
																																																{
																																																	base.SetParameter(aComm, "Reason", aModel.SqlGetReason());
																																																}
																																															}
																																															else
																																															{
																																																base.SetParameter(aComm, "RepeatBak", aModel.SqlGetRepeatBak());
																																															}
																																														}
																																														else
																																														{
																																															base.SetParameter(aComm, "Repeat", aModel.SqlGetRepeat());
																																														}
																																													}
																																													else
																																													{
																																														base.SetParameter(aComm, "PauseBak", aModel.SqlGetPauseBak());
																																													}
																																												}
																																												else
																																												{
																																													base.SetParameter(aComm, "Pause", aModel.SqlGetPause());
																																												}
																																											}
																																											else
																																											{
																																												base.SetParameter(aComm, "ProPicImg2Bak", aModel.SqlGetProPicImg2Bak());
																																											}
																																										}
																																										else
																																										{
																																											base.SetParameter(aComm, "ProPicImg2", aModel.SqlGetProPicImg2());
																																										}
																																									}
																																									else
																																									{
																																										base.SetParameter(aComm, "ProUrl2Bak", aModel.SqlGetProUrl2Bak());
																																									}
																																								}
																																								else
																																								{
																																									base.SetParameter(aComm, "ProUrl2", aModel.SqlGetProUrl2());
																																								}
																																							}
																																							else
																																							{
																																								base.SetParameter(aComm, "ProPrice2Bak", aModel.SqlGetProPrice2Bak());
																																							}
																																						}
																																						else
																																						{
																																							base.SetParameter(aComm, "ProPrice2", aModel.SqlGetProPrice2());
																																						}
																																					}
																																					else
																																					{
																																						base.SetParameter(aComm, "ProDesc2Bak", aModel.SqlGetProDesc2Bak());
																																					}
																																				}
																																				else
																																				{
																																					base.SetParameter(aComm, "ProDesc2", aModel.SqlGetProDesc2());
																																				}
																																			}
																																			else
																																			{
																																				base.SetParameter(aComm, "ProTitle2Bak", aModel.SqlGetProTitle2Bak());
																																			}
																																		}
																																		else
																																		{
																																			base.SetParameter(aComm, "ProTitle2", aModel.SqlGetProTitle2());
																																		}
																																	}
																																	else
																																	{
																																		base.SetParameter(aComm, "ProPicImg1Bak", aModel.SqlGetProPicImg1Bak());
																																	}
																																}
																																else
																																{
																																	// The slot 1 picture image and its Bak twin are read
																																	// through separate getters. Binding one never
																																	// supplies a value for the other.
																																	base.SetParameter(aComm, "ProPicImg1", aModel.SqlGetProPicImg1());
																																}
																															}
																															else
																															{
																																base.SetParameter(aComm, "ProUrl1Bak", aModel.SqlGetProUrl1Bak());
																															}
																														}
																														else
																														{
																															base.SetParameter(aComm, "ProUrl1", aModel.SqlGetProUrl1());
																														}
																													}
																													else
																													{
																														base.SetParameter(aComm, "ProPrice1Bak", aModel.SqlGetProPrice1Bak());
																													}
																												}
																												else
																												{
																													base.SetParameter(aComm, "ProPrice1", aModel.SqlGetProPrice1());
																												}
																											}
																											else
																											{
																												base.SetParameter(aComm, "ProDesc1Bak", aModel.SqlGetProDesc1Bak());
																											}
																										}
																										else
																										{
																											base.SetParameter(aComm, "ProDesc1", aModel.SqlGetProDesc1());
																										}
																									}
																									else
																									{
																										base.SetParameter(aComm, "ProTitle1Bak", aModel.SqlGetProTitle1Bak());
																									}
																								}
																								else
																								{
																									base.SetParameter(aComm, "ProTitle1", aModel.SqlGetProTitle1());
																								}
																							}
																							else
																							{
																								base.SetParameter(aComm, "TargetUrlBak", aModel.SqlGetTargetUrlBak());
																							}
																						}
																						else
																						{
																							base.SetParameter(aComm, "TargetUrl", aModel.SqlGetTargetUrl());
																						}
																					}
																					else
																					{
																						base.SetParameter(aComm, "ShowUrlBak", aModel.SqlGetShowUrlBak());
																					}
																				}
																				else
																				{
																					base.SetParameter(aComm, "ShowUrl", aModel.SqlGetShowUrl());
																				}
																			}
																			else
																			{
																				base.SetParameter(aComm, "DescTextBak", aModel.SqlGetDescTextBak());
																			}
																		}
																		else
																		{
																			base.SetParameter(aComm, "DescText", aModel.SqlGetDescText());
																		}
																	}
																	else
																	{
																		base.SetParameter(aComm, "TitleBak", aModel.SqlGetTitleBak());
																	}
																}
																else
																{
																	// Title, DescText and the other text and URL columns
																	// are passed without an object cast, unlike Tag and
																	// TagBak just below.
																	base.SetParameter(aComm, "Title", aModel.SqlGetTitle());
																}
															}
															else
															{
																base.SetParameter(aComm, "TagBak", (object)aModel.SqlGetTagBak());
															}
														}
														else
														{
															// Tag and TagBak are cast to object, unlike the text
															// columns next to them, which affects which base
															// SetParameter overload the compiler chooses.
															base.SetParameter(aComm, "Tag", (object)aModel.SqlGetTag());
														}
													}
													else
													{
														base.SetParameter(aComm, "LocalStatus", aModel.SqlGetLocalStatus());
													}
												}
												else
												{
													base.SetParameter(aComm, "OnlineStatus", (object)aModel.SqlGetOnlineStatus());
												}
											}
											else
											{
												base.SetParameter(aComm, "RepeatStatus", (object)aModel.SqlGetRepeatStatus());
											}
										}
										else
										{
											base.SetParameter(aComm, "ConflictsStatus", (object)aModel.SqlGetConflictsStatus());
										}
									}
									else
									{
										base.SetParameter(aComm, "GroupID", (object)aModel.SqlGetGroupID());
									}
								}
								else
								{
									base.SetParameter(aComm, "GroupUUID", (object)aModel.SqlGetGroupUUID());
								}
							}
							else
							{
								base.SetParameter(aComm, "PlanID", (object)aModel.SqlGetPlanID());
							}
						}
						else
						{
							base.SetParameter(aComm, "PlanUUID", (object)aModel.SqlGetPlanUUID());
						}
					}
					else
					{
						base.SetParameter(aComm, "ID", (object)aModel.SqlGetID());
					}
				}
				else
				{
					// UUID is the first name tested, so it needs a single comparison. A name near
					// the end of the chain, such as LastUpdateTime, is compared against every
					// earlier name before it matches.
					base.SetParameter(aComm, "UUID", (object)aModel.SqlGetUUID());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
		{
			return null;
		}
	}
}
