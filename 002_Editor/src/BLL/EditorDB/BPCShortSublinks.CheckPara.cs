/*
 * Rewrites tracking parameters in the up-to-ten URL columns of every short-sublink row in one
 * database transaction. CheckPara reads each row, and MatchAndEditUrls applies a track-mode
 * parameter string to each URL field. Only rows where at least one URL changed are written back,
 * and their group UUIDs are recorded in a status factory that is committed after the database
 * commit. UpdateTrackPara is a separate single-model path that normalizes the listed URL fields
 * and replaces parameters only when conversion is enabled in configuration.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.Config;
using App.Logging;
using UrlParameterEditing;
using JW_PCShortSublinks = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;

namespace Editor.BLL.EditorDB
{
	public partial class BPCShortSublinks
	{
		/// <summary>
		/// Resolves the data access object once per type, so every static method in this class
		/// shares the same DAL instance.
		/// </summary>
		static BPCShortSublinks()
		{
			pcShortSublinksDal = DalFactory.EditorDB.PCShortSublinks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
		{
			// The transaction opened here covers every row update and every tag update, so a
			// rollback undoes all rows together.
			DBHelper sAccess = new DBHelper(aKey);
			sAccess.BeginTransaction();

			// Collects the group UUIDs of changed rows; nothing is committed to it unless the
			// database commit succeeds first.
			TreeEditStatusFactory sStatusFactory = new TreeEditStatusFactory(aKey);

			try
			{
				// Returning here still runs the finally block, which releases the writer and
				// reports progress.
				if (aComm.IsCancel)
					return;

				// Maps reader columns to model properties in this order; ReaderToModel depends on
				// this array to fill the model.
				SqlColumn[] sAlias = new SqlColumn[]
				{
						new SqlColumn(){ColumnName=JW_PCShortSublinks.UUID,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.GroupUUID,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Tag,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url1,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url2,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url3,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url4,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url5,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url6,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url7,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url8,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url9,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.Url10,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
						new SqlColumn(){ColumnName=JW_PCShortSublinks.LastUpdateTime,TableName=Editor.Domain.EditorDB.JW_PCShortSublinks.TableName},
				};

				// Columns the update command writes; it includes LocalStatus, which is not
				// selected above, while UUID is bound separately as the row key.
				string[] sUpColumns = new string[] { JW_PCShortSublinks.Url1,JW_PCShortSublinks.Url2,JW_PCShortSublinks.Url3,JW_PCShortSublinks.Url4,JW_PCShortSublinks.Url5,JW_PCShortSublinks.Url6,JW_PCShortSublinks.Url7,JW_PCShortSublinks.Url8,JW_PCShortSublinks.Url9,JW_PCShortSublinks.Url10,JW_PCShortSublinks.Tag,JW_PCShortSublinks.LastUpdateTime,JW_PCShortSublinks.LocalStatus };

				// The URL columns handed to MatchAndEditUrls; a column missing from this list is
				// never rewritten.
				List<string> sCollum = new List<string>() { JW_PCShortSublinks.Url1, JW_PCShortSublinks.Url2, JW_PCShortSublinks.Url3, JW_PCShortSublinks.Url4, JW_PCShortSublinks.Url5, JW_PCShortSublinks.Url6, JW_PCShortSublinks.Url7, JW_PCShortSublinks.Url8, JW_PCShortSublinks.Url9, JW_PCShortSublinks.Url10 };

				// Captured once, so every row updated in this run gets the same LastUpdateTime.
				DateTime sLastUpdatetime = DateTime.Now;

				bool blContinue = true;

				//特殊链接转换
				string sDefaultXLPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)ETrackMode.Track);
				// Both strings fill DefaultXLPara's placeholders with the database key and a track
				// mode value.
				string uDefaultXLPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)ETrackMode.Untrack);

				if (aComm.IsCancel)
					return;

				// The select, update and tag commands are prepared once and reused for every row,
				// with only their parameters rebound.
				using (DbCommand sSqlComm = pcShortSublinksDal.GetSelectCommand(sAccess.Conn, null, null, null, sAlias))
				{
					using (DbCommand sUpComm = pcShortSublinksDal.GetUpdateCommand(sAccess.Conn, 0, sUpColumns))
					{
						using (DbCommand sTagComm = pcShortSublinksDal.GetDefaultTagCommand(sAccess.Conn, 0))
						{
							using (DbDataReader iReader = pcShortSublinksDal.ExecuteReader(sSqlComm))
							{
								if (iReader != null)
								{
									while (iReader.Read())
									{
										if (!blContinue)
										{
											break;
										}

										// Cancelling mid-scan stops the loop, and the check after
										// the loop then rolls back every update already executed.
										if (aComm.IsCancel)
											break;

										MPCShortSublinks sModel = new MPCShortSublinks();

										ReaderToModel(iReader, sModel, sAlias);

										// Only rows where at least one URL was actually rewritten
										// are validated and saved; unchanged rows cause no writes.
										if (MatchAndEditUrls(sModel, sDefaultXLPara, sCollum))
										{
											//list_valid_error
											List<ValidResult> sModelValid = ToValid(aKey, sModel);
											List<LocalStatusModel> status = null;

											// Converts each validation result into a column name
											// and error code pair.
											if (sModelValid != null && sModelValid.Count > 0)
											{
												status = new List<LocalStatusModel>();
												foreach (var temp in sModelValid)
												{
													LocalStatusModel result = new LocalStatusModel();
													result.ColumnName = temp.ColumnName;
													result.ErrorCode = temp.ErrorCode;

													status.Add(result);
												}
											}

											// A row still tagged Default is marked Update so the
											// edit is visible, while other tags are kept as they
											// are.
											if (sModel.Tag == ETagType.Default)
											{
												sModel.Tag = ETagType.Update;
											}

											sModel.LastUpdateTime = sLastUpdatetime;

											pcShortSublinksDal.SetParameter(sUpComm, JW_PCShortSublinks.UUID, sModel.UUID);

											// Binds all update columns from the edited model,
											// including the rewritten URLs, Tag and the shared
											// timestamp.
											pcShortSublinksDal.SetParameter(sUpComm, sModel, sUpColumns);

											pcShortSublinksDal.ExecuteNonQuery(sUpComm);

											// When IgnoreTagCheck is 0, the default-tag command is
											// also run against the same row after its update.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												pcShortSublinksDal.SetParameter(sTagComm, JW_PCShortSublinks.UUID, sModel.UUID);

												pcShortSublinksDal.ExecuteNonQuery(sTagComm);
											}

											// A group with several changed rows is passed to the
											// factory once per row.
											sStatusFactory.Add(EDataType.PCShortSublinks, sModel.GroupUUID);
										}
									}
								}
							}
						}
					}
				}

				if (aComm.IsCancel || !blContinue)
				{
					sAccess.Rollback();
					return;
				}
				else
				{
					// The database commit comes first; if it throws, the catch rolls back and the
					// status factory is never committed.
					sAccess.Commit();

					sStatusFactory.Commit();

					return;
				}
			}
			catch (Exception e)
			{
				// The exception is logged and not rethrown, so callers cannot tell a failed run
				// from a successful one.
				sAccess.Rollback();
				LogContext.GetLogger().Print.Error("段落短链替换跳转链操作失败", e);
			}
			finally
			{
				sAccess.ReleaseWriter();

				// Reports aCurrentCount against MaxValue on every exit path, including
				// cancellation and failure.
				aComm.ReportValue(aCurrentCount, aComm.MaxValue);
			}
		}

		/// <summary>
		/// Returns true if any listed URL column was rewritten. For example, if ReplaceUrlParameter
		/// succeeds for Url3 and Url7 only, those two fields take the new values and the result is
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool MatchAndEditUrls(MPCShortSublinks aModel, string sDefaultXLPara, List<string> aCollum)
		{
			try
			{
				bool bl = false;

				// Column names are matched against the ten URL constants; any other name is
				// skipped by the switch.
				foreach (string col in aCollum)
				{
					switch (col)
					{
						case JW_PCShortSublinks.Url1:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url1, sDefaultXLPara);

								// A field changes only when the editor reports success, so a URL
								// the editor does not match keeps its current value.
								if (result.Result)
								{
									aModel.Url1 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url2:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url2, sDefaultXLPara);

								if (result.Result)
								{
									aModel.Url2 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url3:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url3, sDefaultXLPara);

								if (result.Result)
								{
									aModel.Url3 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url4:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url4, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url4 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url5:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url5, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url5 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url6:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url6, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url6 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url7:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url7, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url7 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url8:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url8, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url8 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url9:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url9, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url9 = result.NewValue;
									bl = true;
								}
							}
							break;
						case JW_PCShortSublinks.Url10:
							{
								URLEditResult result = UrlParameterEditor.ReplaceUrlParameter(aModel.Url10, sDefaultXLPara);
								if (result.Result)
								{
									aModel.Url10 = result.NewValue;
									bl = true;
								}
							}
							break;
					}
				}

				return bl;
			}
			catch (Exception e)
			{
				// Any exception makes the whole call return false, so CheckPara does not save the
				// row even if some URL fields were already changed on the model.
				LogContext.GetLogger().Print.Error("TXML解析链接转换失败", e);
				return false;
			}
		}


		/// <summary>
		/// Edits aModel in place: the listed URL fields are always normalized, and parameters are
		/// replaced using the PC and M strings only when EditorConfig.IsConv is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateTrackPara(DBKey aKey, MPCShortSublinks aModel, List<string> aColumns, string aPCPara,string aMPara)
		{
			try
			{
				// A null model is ignored rather than reported.
				if (aModel == null)
					return;

				NormalizeUrlFields(aModel, aColumns);

				if (!EditorConfig.IsConv)
					return;

				ReplaceUrlFields(aModel, aColumns, aPCPara, aMPara);
			}
			catch (Exception e)
			{
				// Failures are logged and swallowed, so the model may be left partly normalized or
				// partly replaced.
				LogContext.GetLogger().Print.Error("段落短链更新溯源参数失败", e);
			}
		}
	}
}
