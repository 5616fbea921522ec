using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.DalSQLite;
using log4net;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorNavigationSupremacy
	{
		/// <summary>
		/// Applies the word edit to each column named in the model and returns true if at least one
		/// column changed. Column names that match no case are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WordEditFun(MSeniorNavigationSupremacy aSource, WordCommonEditModel aModel)
		{
			// Starts false, so a record with no matching or changed column is reported as
			// unchanged and the caller skips writing it.
			bool _result = false;
			try
			{
				// The "continue" in each case below applies to this loop, so a skipped empty field
				// moves on to the next column rather than leaving the switch.
				foreach (string _column in aModel.Coloums)
				{
					switch (_column)
					{
						case "Title":
							{
								// With IsSkipNull set, null and empty fields are left as they are
								// instead of being passed to the edit helper.
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.Title = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "DescText":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.DescText = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "ShowUrl":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.ShowUrl = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "TargetUrl":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
								{
									continue;
								}
								// URL columns go through the Http variant of the edit helper,
								// while the other text columns use the common one.
								WordEditResult _Result = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.TargetUrl = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "PicImg1Title":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg1Title))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.PicImg1Title, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.PicImg1Title = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "PicImg2Title":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg2Title))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.PicImg2Title, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.PicImg2Title = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "PicImg3Title":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg3Title))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.PicImg3Title, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.PicImg3Title = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H11":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H11))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H11, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H11 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H12":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H12))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H12, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H12 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H13":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H13))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H13, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H13 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H14":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H14))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H14, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H14 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H21":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H21))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H21, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H21 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H22":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H22))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H22, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H22 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H23":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H23))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H23, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H23 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "H24":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.H24))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.H24, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.H24 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "More":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.More))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.More, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.More = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "TargetUrl1":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl1))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl1, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.TargetUrl1 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "TargetUrl2":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl2))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommonHttp(aSource.TargetUrl2, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.TargetUrl2 = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "Pic1Img":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic1Img))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Pic1Img, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.Pic1Img = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "Pic2Img":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic2Img))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Pic2Img, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.Pic2Img = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "Pic3Img":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic3Img))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Pic3Img, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.Pic3Img = _Result.NewValue;
									_result = true;
								}
							}
							break;
						case "Pic4Img":
							{
								if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Pic4Img))
								{
									continue;
								}
								WordEditResult _Result = WordEditHelper.WordEditCommon(aSource.Pic4Img, aModel.CommonString);
								if (_Result.Result)
								{
									aSource.Pic4Img = _Result.NewValue;
									_result = true;
								}
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Fields already changed before an exception stay changed on aSource, and the flag
				// keeps whatever value it had reached.
				LogContext.GetLogger().Print.Error(ex);
			}
			return _result;
		}

#if NAVIGATIONSUPREMACY_COEFFICIENT_RULES // ImageEdit: over an active-record model (new MSeniorNavigationSupremacy(helper), SelectByUUID, UpdateTime, Update), DBHelper.NoticeUpdate and TreeEditStatusFactory.AddUserKeyword, which no part holds; nothing calls it
		/// <summary>
		/// Sets one image path on the chosen picture columns of every selected record, inside a
		/// single transaction. Either all changes are committed or all are rolled back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
		{
			TaskCommand _TaskCommand = aComm;
			ImageEditModel _Data = aData;
			DBKey _Key = aKey;
			DBHelper _DBHelper = new DBHelper(_Key);
			// The transaction is opened before the try block, and the finally block releases the
			// writer on every path, including the early return on cancel.
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_Key);
			AdvEditResult _EditResult = new AdvEditResult();
			try
			{
				if (_TaskCommand.IsCancel)
				{
					_EditResult.Result = false;
					return _EditResult;
				}

				#region Start

				// These three flag columns are always written, together with the columns the user
				// chose.
				List<string> _UpdateColumns = new List<string>() { "IsTask", "SyncFlag", "CommandFlag" };
				_UpdateColumns.AddRange(_Data.Coloums);
				// Taken once, so every record in the run gets the same UpdateTime.
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;

				// The selection is split into batches of EditorConfig.TaskCount. Batches run in
				// parallel, and the records within one batch run in order.
				Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _item =>
				{
					foreach (Int64 _UUID in _item)
					{
						// A failure in any batch clears _TaskResult, which makes the other batches
						// stop at their next record.
						if (_TaskCommand.IsCancel || !_TaskResult)
						{
							break;
						}
						MSeniorNavigationSupremacy _Source = new MSeniorNavigationSupremacy(_Key);
						// A record that can no longer be loaded fails the whole run, which leads
						// to a rollback below.
						if (!_Source.SelectByUUID(_UUID))
						{
							_TaskResult = false;
							continue;
						}
						bool _Result = BSeniorNavigationSupremacy.ImageEditFun(_Source, _Data);
						// Records whose picture fields already hold the path are not written, so
						// their UpdateTime stays unchanged.
						if (!_Result)
						{
							continue;
						}
						_Source.UpdateTime = _UpdateTime;
						if (!_Source.Update(_UpdateColumns))
						{
							_TaskResult = false;
							continue;
						}
						_DBHelper.NoticeUpdate(_Source);
						_TreeStatus.AddUserKeyword(_Source);
						#region 统计参数
						_TaskTotalCount++;
						#endregion
					}
				});

				#endregion

				// A cancel during the parallel loop also rolls back work that earlier records had
				// already done.
				if (_TaskCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult;
				}
				// The database is committed before the tree status, so the tree status is only
				// committed once the data is stored.
				_DBHelper.Commit();
				_TreeStatus.Commit();
				_EditResult.Result = true;
				return _EditResult;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

#endif

		/// <summary>
		/// Assigns the path only to fields that differ from it, so the return value is true only
		/// when the record really changed. Columns other than Pic1Img to Pic4Img are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ImageEditFun(MSeniorNavigationSupremacy aSource, ImageEditModel aModel)
		{
			bool _result = false;
			try
			{
				foreach (string _column in aModel.Coloums)
				{
					switch (_column)
					{
						case "Pic1Img":
							{
								if (aSource.Pic1Img != aModel.ImagePath)
								{
									aSource.Pic1Img = aModel.ImagePath;
									_result = true;
								}
							}
							break;
						case "Pic2Img":
							{
								if (aSource.Pic2Img != aModel.ImagePath)
								{
									aSource.Pic2Img = aModel.ImagePath;
									_result = true;
								}
							}
							break;
						case "Pic3Img":
							{

								if (aSource.Pic3Img != aModel.ImagePath)
								{
									aSource.Pic3Img = aModel.ImagePath;
									_result = true;
								}
							}
							break;
						case "Pic4Img":
							{

								if (aSource.Pic4Img != aModel.ImagePath)
								{
									aSource.Pic4Img = aModel.ImagePath;
									_result = true;
								}
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
			return _result;
		}

#if NAVIGATIONSUPREMACY_COEFFICIENT_RULES // TrackURL: over a coefficient-rule engine (TrackingRuleOption, ExcuteCommonParam, TemplateURLCoefficientRuleData, RuleExcuterCommon, DBHelper.SearchConfig, TreeBasic, CFunction, CommonConstant_*, URLEditModel.MainType/SubType/Coefficient, MConditionTemplate.LinkPage/ModelPage) and an active-record model (SelectByUUID, Update), which no part holds; the written TrackURL (BSeniorNavigationSupremacy.TrackURL, around .ApplyUrlTemplate's worker) stands in
		/// <summary>
		/// Builds the tracking URL for each selected record from the template and stores the tree
		/// entries, all in one transaction that is rolled back on cancel or failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
		{
			TaskCommand _TaskCommand = aComm;
			DBKey _Key = aKey;
			MConditionTemplate _Template = aTemplate;
			DBHelper _DBHelper = new DBHelper(_Key);
			_DBHelper.BeginTransaction();
			TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_Key);
			AdvEditResult _EditResult = new AdvEditResult();
			try
			{
				if (_TaskCommand.IsCancel)
				{
					_EditResult.Result = false;
					return _EditResult;
				}

				#region Start

				List<string> _UpdateColumns = new List<string>() { "IsTask", "SyncFlag", "CommandFlag" };
				// The template may have no column list, and in that case only the three flag
				// columns are written.
				if (_Template.URLModel.Coloums != null)
				{
					_UpdateColumns.AddRange(_Template.URLModel.Coloums);
				}
				DateTime _UpdateTime = DateTime.Now;

				int _TaskTotalCount = UUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), _item =>
				{
					foreach (Int64 _UUID in _item)
					{
						if (_TaskCommand.IsCancel || !_TaskResult)
						{
							break;
						}
						MSeniorNavigationSupremacy _Source = new MSeniorNavigationSupremacy(_Key);
						if (!_Source.SelectByUUID(_UUID))
						{
							_TaskResult = false;
							continue;
						}
						TrackingRuleOption _RuleOption = _Source.ToModel<TrackingRuleOption>();
						// A record that cannot be converted to a rule option is skipped without
						// failing the run.
						if (_RuleOption == null)
						{
							continue;
						}
						_RuleOption.RuleType = _Template.URLModel.MainType;
						ExcuteCommonParam _ExcuteCommonParam = new ExcuteCommonParam();
						_ExcuteCommonParam.ReplaceParam.Current = _Source.UUID.ToString();
						_ExcuteCommonParam.ReplaceParam.Other = new Dictionary<string, string>
						{
							{"Rule_C_DoMainName", _DBHelper.SearchConfig("Rule_C_DoMainName")},
							{"Rule_C_UrlName", _DBHelper.SearchConfig("Rule_C_UrlName")},
							{"Rule_C_Delimite", _DBHelper.SearchConfig("Rule_C_Delimite")}
						};
						// The path starts from the configured domain name, and the show path
						// starts from the configured delimiter. Both are rebuilt for every record.
						string _OldUrl = _DBHelper.SearchConfig("Rule_C_DoMainName");
						string _OldShowUrl = _DBHelper.SearchConfig("Rule_C_Delimite");
						Dictionary<string, string> _Dictionary = _ExcuteCommonParam.ReplaceParam.Other;
						List<TemplateURLCoefficientRuleData> _Coefficient = _Template.URLModel.CoefficientRule.GetNotNullCoefficient();
						// With no coefficient rules there is nothing to build, so the record is
						// skipped.
						if (_Coefficient == null)
						{
							continue;
						}
						// The directory category comes from the link page for line templates and
						// from the model page for model templates.
						switch (_Template.URLModel.MainType)
						{
							case CommonConstant_CoefficientMainType.LineTemplateRule:
								{
									_RuleOption.DirCategory = _Template.LinkPage.TemplateFileName;
								}
								break;
							case CommonConstant_CoefficientMainType.ModelTemplateRule:
								{
									_RuleOption.DirCategory = _Template.ModelPage.TemplateFileName;
								}
								break;
						}
						switch (_Template.URLModel.SubType)
						{
							case CommonConstant_CoefficientSubType.USMALL:
							case CommonConstant_CoefficientSubType.USMAX:
								{
									// Without a target URL the record is skipped. This continue
									// applies to the record loop.
									if (string.IsNullOrEmpty(_Source.TargetUrl))
									{
										continue;
									}
									if (_Template.URLModel.SubType == CommonConstant_CoefficientSubType.USMALL)
									{
										// USMALL makes the values unique by adding the UUID. For
										// example, UUID 42 turns title "News" into "News_42" and
										// does the same to the URL and to the delimiter entry.
										_Dictionary["Rule_C_Delimite"] = _DBHelper.SearchConfig("Rule_C_Delimite") + "_" + _Source.UUID.ToString();
										_RuleOption.Title = _RuleOption.Title + "_" + _Source.UUID.ToString();
										_RuleOption.Url = _RuleOption.Url + "_" + _Source.UUID.ToString();
									}
									else
									{
										// USMAX leaves the title as it is and provides the UUID
										// through the "{id}" placeholder.
										_Dictionary["{id}"] = _Source.UUID.ToString();
									}
									TemplateURLCoefficientRuleData _URLData = _Coefficient.Find(c => c.CoefficientType == CommonConstant_CoefficientPrefixType.Directory);
									if (_Template.URLModel.SubType == CommonConstant_CoefficientSubType.USMAX)
									{
										// With no directory rule the path becomes domain/Title.
										// Otherwise each tag adds one or more segments in the
										// order the tags are listed.
										if (_URLData == null)
										{
											_OldUrl = _OldUrl + @"/" + _Source.Title;
										}
										else
										{
											foreach (string _item1 in _URLData.Tags)
											{
												if (_item1 == CommonConstant_ConstrPath.Current)
												{
													_OldUrl = _OldUrl + @"/" + _Source.Title;
												}
												else
												{
													TreeBasic _TreeBasic = _DBHelper.SelectTreeBasicByIdentity3(_RuleOption.Title, _OldUrl, _OldShowUrl);
													if (_TreeBasic == null)
													{
														// If no tree node is found, only this tag is
														// skipped. The remaining tags are still applied.
														continue;
													}
													switch (_item1)
													{
														case CommonConstant_ConstrPath.Parent:
															{
																_OldUrl = _OldUrl + @"/" + _TreeBasic.NAME;
															}
															break;
														case CommonConstant_ConstrPath.Ancestor:
															{
																Int64 _UID = _TreeBasic.OID;
																string _Parent = CFunction.GetTextMiddle(_TreeBasic.CHILD_ID, _Source.UUID.ToString() + "-");
																// Climbs through parents of the same type until it
																// reaches a different type or finds no parent. Both
																// of those endings add the source title, and setting
																// _Parent to "0" ends the loop.
																while (true)
																{
																	TreeBasic _ParentTreeBasic = _DBHelper.SelectTreeBasicByIdentity1(_UID.ToString(), _Parent);
																	if (_ParentTreeBasic == null)
																	{
																		_OldUrl = _OldUrl + @"/" + _Source.Title;
																		_Parent = "0";
																	}
																	else
																	{
																		if (_ParentTreeBasic.TYPE == "SeniorNavigationSupremacy")
																		{
																			_Parent = _ParentTreeBasic.OID.ToString();
																			_UID = _ParentTreeBasic.UID;
																			continue;
																		}
																		else
																		{
																			_OldUrl = _OldUrl + @"/" + _Source.Title;
																			_Parent = "0";
																		}
																		if (_TreeBasic.TYPE == "SeniorNavigationSupremacy")
																		{
																			_OldUrl = _OldUrl + @"/" + _ParentTreeBasic.NAME;
																		}
																	}
																	if (_Parent == "0")
																	{
																		break;
																	}
																}
															}
															break;
														case CommonConstant_ConstrPath.Top:
															{
																// Same climb as Ancestor, but it keeps the highest
																// node of this type and appends that node's name
																// once the loop ends.
																Int64 _UID = _TreeBasic.OID;
																string _Parent = CFunction.GetTextMiddle(_TreeBasic.CHILD_ID, _Source.UUID.ToString() + "-");
																while (true)
																{
																	TreeBasic _ParentTreeBasic = _DBHelper.SelectTreeBasicByIdentity1(_UID.ToString(), _Parent);
																	if (_ParentTreeBasic == null)
																	{
																		_OldUrl = _OldUrl + @"/" + _Source.Title;
																		_Parent = "0";
																	}
																	else
																	{
																		if (_ParentTreeBasic.TYPE == "SeniorNavigationSupremacy")
																		{
																			_Parent = _ParentTreeBasic.OID.ToString();
																			_TreeBasic = _ParentTreeBasic;
																			_UID = _ParentTreeBasic.UID;
																			continue;
																		}
																		else
																		{
																			_OldUrl = _OldUrl + @"/" + _Source.Title;
																			_Parent = "0";
																		}
																	}
																	if (_Parent == "0")
																	{
																		_OldUrl = _OldUrl + @"/" + _TreeBasic.NAME;
																		break;
																	}
																}
															}
															break;
													}
													// Adds the delimiter segment after each tag that is
													// not Current.
													if (_Template.URLModel.SubType == CommonConstant_CoefficientSubType.Prefix2Directory)
													{
														_OldUrl = _OldUrl + @"/" + _DBHelper.SearchConfig("Rule_C_Delimite");
													}
												}
											}
										}
									}
								}
								break;
						}
						switch (_Template.URLModel.MainType)
						{
							case CommonConstant_CoefficientMainType.LineTemplateRule:
								{
									// With CreatePath off, ShowUrl simply mirrors Url. With it on,
									// both are built from the collected paths.
									if (_Template.LinkPage.CreatePath)
									{
										_RuleOption.Url = CFunction.ConstrUrl(_OldUrl, _RuleOption.Url);
										_RuleOption.ShowUrl = CFunction.ConstrShowUrl(_OldShowUrl, _RuleOption.Url);
									}
									else
									{
										_RuleOption.Url = _RuleOption.Url;
										_RuleOption.ShowUrl = _RuleOption.Url;
									}
								}
								break;
							case CommonConstant_CoefficientMainType.ModelTemplateRule:
								{
									if (_Template.LinkPage.CreatePath)
									{
										_RuleOption.Status404Url = CFunction.ConstrShowUrl(_OldShowUrl, _RuleOption.Status404Url);
										_RuleOption.Status404ShowUrl = _RuleOption.Status404Url;
										_RuleOption.Url = CFunction.ConstrUrl(_OldUrl, _RuleOption.Url);
										_RuleOption.ShowUrl = CFunction.ConstrShowUrl(_OldShowUrl, _RuleOption.Url);
									}
									else
									{
										_RuleOption.Url = _RuleOption.Url;
										_RuleOption.ShowUrl = _RuleOption.Url;
										_RuleOption.Status404Url = _RuleOption.Status404Url;
										_RuleOption.Status404ShowUrl = _RuleOption.Status404ShowUrl;
									}
								}
								break;
						}
						RuleExcuteOption _RuleExcuter = _RuleOption.ToModel<RuleExcuteOption>();
						RuleExcuterCommon _RuleExcuterCommon = AbstractFactory.GetRuleExcuterCommon();
						// Records that fail the rule condition are neither written nor added to
						// the tree.
						if (!_RuleExcuterCommon.RuleCondition(_RuleExcuter))
						{
							continue;
						}
						_TreeStatus.AddTreeBasic((MSeniorNavigationSupremacy)_RuleOption);
						_DBHelper.AddTreeBasic(_Source.UUID, _RuleOption.DirCategory, _RuleOption.ToJsonString());
						// Only Coefficient6 model templates also store a 404 entry, under the
						// "DeleteSelfUrl" category.
						if (_Template.URLModel.MainType == CommonConstant_CoefficientMainType.ModelTemplateRule && _Template.URLModel.Coefficient == CommonConstant_UrlCoefficientType.Coefficient6)
						{
							_TreeStatus.AddTreeBasic((MSeniorNavigationSupremacy)_RuleOption.Status404);
							_DBHelper.AddTreeBasic(_Source.UUID, "DeleteSelfUrl", _RuleOption.Status404.ToJsonString());
						}
						_Source.UpdateTime = _UpdateTime;
						if (!_Source.Update(_UpdateColumns))
						{
							_TaskResult = false;
							continue;
						}
						_DBHelper.NoticeUpdate(_Source);
						_TreeStatus.AddUserKeyword(_Source);
						#region 统计参数
						_TaskTotalCount++;
						#endregion
					}
				});

				#endregion

				// Any failure or cancel rolls back every record in the run, the same way ImageEdit
				// does.
				if (_TaskCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				_EditResult.Result = true;
				return _EditResult;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
