/*
 * Rewrites URL parameters in the mobile short sublink rows of one database and saves the changed
 * rows. CheckPara reads the UUID, Tag and ten URL columns of each row returned by the select
 * command. It passes the ten URLs to ApplyUrlEdits, which calls
 * UrlParameterEditor.ReplaceUrlParameter on each one. Only rows with at least one changed URL are
 * validated, tagged, timestamped and written back through reused update and tag commands. All
 * writes share one helper transaction, which is committed unless the run is cancelled or throws.
 * UpdateTrackPara clears the given URL columns on a model and then adds tracking parameters only
 * when conversion is enabled.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	///     (M)(JW_MobileShortSublinks)业务逻辑层
	/// </summary>
	public partial class BMobileShortSublinks
	{
		/// <summary>
		/// aCurrentCount is always passed to ReportValue in the finally block, whether the run
		/// commits, rolls back or returns early.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
		{
			DBHelper lHelper = new DBHelper(aKey);
			// The transaction opens before the try. An early return inside it calls neither Commit
			// nor Rollback, but the finally block still releases the writer.
			lHelper.BeginTransaction();
			// Collects the group UUIDs of edited rows. Its Commit runs only after the database
			// commit succeeds.
			TreeEditStatusFactory tEidtFac = new TreeEditStatusFactory(aKey);

			try
			{
				if (aComm.IsCancel)
				{
					return;
				}

				//先查询出一部分
				SqlColumn[] lSqlColumn = {
					new SqlColumn { ColumnName = "UUID", TableName = JW_MobileShortSublinks.TableName }, 

					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url1), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url2), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url3), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url4), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url5), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url6), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url7), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url8), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url9), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Url10), TableName=JW_MobileShortSublinks.TableName},
					new SqlColumn{ColumnName=nameof(JW_MobileShortSublinks.Tag), TableName=JW_MobileShortSublinks.TableName}
				};

				// These columns are bound from the model by SetParameter for each row. UUID is
				// bound separately as the key.
				string[] lUpdate = {
                    nameof(JW_MobileShortSublinks.Url1), nameof(JW_MobileShortSublinks.Url2), nameof(JW_MobileShortSublinks.Url3), nameof(JW_MobileShortSublinks.Url4), nameof(JW_MobileShortSublinks.Url5), nameof(JW_MobileShortSublinks.Url6), nameof(JW_MobileShortSublinks.Url7), nameof(JW_MobileShortSublinks.Url8), nameof(JW_MobileShortSublinks.Url9), nameof(JW_MobileShortSublinks.Url10), 
                    nameof(JW_MobileShortSublinks.LocalStatus),
                    nameof(JW_MobileShortSublinks.Tag), 
                    nameof(JW_MobileShortSublinks.LastUpdateTime)};

				// Sets the order in which ApplyUrlEdits visits the columns. A name that matches
				// none of its cases is ignored.
				List<string> lChecklName = new List<string>()
                { 
                    nameof(JW_MobileShortSublinks.Url1), nameof(JW_MobileShortSublinks.Url2), nameof(JW_MobileShortSublinks.Url3), nameof(JW_MobileShortSublinks.Url4), nameof(JW_MobileShortSublinks.Url5), nameof(JW_MobileShortSublinks.Url6), nameof(JW_MobileShortSublinks.Url7), nameof(JW_MobileShortSublinks.Url8), nameof(JW_MobileShortSublinks.Url9), nameof(JW_MobileShortSublinks.Url10),
                };

				// Taken once, so every row updated in one run gets the same LastUpdateTime.
				DateTime lUpdateTm = DateTime.Now;

				bool lParaIsHide = true;

				// Built from DefaultXLPara with this database's key and index 1. This is the only
				// value that is handed to ReplaceUrlParameter.
				string lhKuoHao = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
				string lwKuoHao = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);

				if (aComm.IsCancel)
				{
					return;
				}

				using (DbCommand lCmd = mobileShortSublinksDal.GetSelectCommand(lHelper.Conn, null, null, null, lSqlColumn))
				{
					// The update and tag commands are created once with 0 and reused for every
					// row; only their parameter values change between rows.
					using (DbCommand lUpCmd = mobileShortSublinksDal.GetUpdateCommand(lHelper.Conn, 0, lUpdate))
					{
						using (DbCommand lTagCmd = mobileShortSublinksDal.GetDefaultTagCommand(lHelper.Conn, 0))
						{
							using (DbDataReader dr = mobileShortSublinksDal.ExecuteReader(lCmd))
							{
								// If the reader is null, no rows are processed and control goes on
								// to the commit branch.
								if (dr != null)
								{
									while (dr.Read())
									{
										if (!lParaIsHide)
										{//停止检查了
											break;
										}
										// Checked on every row, so cancellation takes effect
										// between rows; the break leads to the rollback below.
										if (aComm.IsCancel)
										{
											break;
										}

										MMobileShortSublinks lModel = new MMobileShortSublinks();
										// Only the columns in lSqlColumn are read into the new
										// model.
										ReaderToModel(dr, lModel, lSqlColumn);

										// Rows where no URL changed are skipped, with no
										// validation, write or tag.
										if (ApplyUrlEdits(lModel, lhKuoHao, lChecklName))
										{
											List<ValidResult> lVResult = ToValid(aKey, lModel);

											List<LocalStatusModel> lLocalStatus = null;
											if (lVResult != null && lVResult.Count > 0)
											{
												lLocalStatus = new List<LocalStatusModel>();
												foreach (ValidResult sVrs in lVResult)
												{
													LocalStatusModel lStatus = new LocalStatusModel();
													lStatus.ColumnName = sVrs.ColumnName;
													lStatus.ErrorCode = sVrs.ErrorCode;
													lLocalStatus.Add(lStatus);
												}
											}

											// A Default tag becomes Update; any other tag value is
											// kept as read.
											if (lModel.Tag == ETagType.Default)
											{
												//修改为辅助标记
												lModel.Tag = ETagType.Update;
											}
											lModel.LastUpdateTime = lUpdateTm;

											// The key parameter is set before the column values.
											// Each ExecuteNonQuery then writes the current row.
											mobileShortSublinksDal.SetParameter(lUpCmd, nameof(JW_MobileShortSublinks.UUID), lModel.UUID);
											mobileShortSublinksDal.SetParameter(lUpCmd, lModel, lUpdate);
											mobileShortSublinksDal.ExecuteNonQuery(lUpCmd);

											// The default-tag command runs only when
											// IgnoreTagCheck is 0; any other value skips it.
											if (EditorConfig.IgnoreTagCheck == 0)
											{
												mobileShortSublinksDal.SetParameter(lTagCmd, nameof(JW_MobileShortSublinks.UUID), lModel.UUID);
												mobileShortSublinksDal.ExecuteNonQuery(lTagCmd);
											}

											tEidtFac.Add(EDataType.MobileShortSublinks, lModel.GroupUUID);
										}
									}
								}
							}
						}
					}
				}
				// A cancel during the loop breaks out of it, and the writes already made for
				// earlier rows are discarded here.
				if (aComm.IsCancel || !lParaIsHide)
				{
					lHelper.Rollback();
				}
				else
				{
					lHelper.Commit();
					// Runs after the database commit, so edit statuses are recorded only for
					// changes that were saved.
					tEidtFac.Commit();
				}
			}
			catch (Exception dbex)
			{
				// The exception is logged and not rethrown, so the caller sees a normal return.
				// Progress is still reported in the finally block.
				lHelper.Rollback();
				LogContext.GetLogger().Print.Error("Handle execute sql failed", dbex);
			}
			finally
			{
				lHelper.ReleaseWriter();
				aComm.ReportValue(aCurrentCount, aComm.MaxValue);
			}
		}

		/// <summary>
		///     路径参数检查。
		/// </summary>
		/// <param name="aModel">检查模型</param>
		/// <param name="aGkuohao">替换前括号（Key，1）</param>
		/// <param name="aGName">要检查的列名称</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool ApplyUrlEdits(MMobileShortSublinks aModel, string aGkuohao, List<string> aGName)
		{
			// Returns true if any visited column was replaced. For example, if only Url3 and Url7
			// report Result true, both are overwritten and the method returns true.
			try
			{
				bool lEditor = false;

				foreach (string sGName in aGName)
				{
					// Each case takes NewValue only when Result is true. A column whose Result is
					// false keeps its old value.
					switch (sGName)
					{
						case nameof(JW_MobileShortSublinks.Url1):
							URLEditResult lHttp1 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url1, aGkuohao);
							if (lHttp1.Result)
							{
								aModel.Url1 = lHttp1.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url2):
							URLEditResult lHttp2 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url2, aGkuohao);
							if (lHttp2.Result)
							{
								aModel.Url2 = lHttp2.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url3):
							URLEditResult lHttp3 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url3, aGkuohao);
							if (lHttp3.Result)
							{
								aModel.Url3 = lHttp3.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url4):
							URLEditResult lHttp4 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url4, aGkuohao);
							if (lHttp4.Result)
							{
								aModel.Url4 = lHttp4.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url5):
							URLEditResult lHttp5 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url5, aGkuohao);
							if (lHttp5.Result)
							{
								aModel.Url5 = lHttp5.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url6):
							URLEditResult lHttp6 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url6, aGkuohao);
							if (lHttp6.Result)
							{
								aModel.Url6 = lHttp6.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url7):
							URLEditResult lHttp7 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url7, aGkuohao);
							if (lHttp7.Result)
							{
								aModel.Url7 = lHttp7.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url8):
							URLEditResult lHttp8 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url8, aGkuohao);
							if (lHttp8.Result)
							{
								aModel.Url8 = lHttp8.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url9):
							URLEditResult lHttp9 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url9, aGkuohao);
							if (lHttp9.Result)
							{
								aModel.Url9 = lHttp9.NewValue;
								lEditor = true;
							}
							break;

						case nameof(JW_MobileShortSublinks.Url10):
							URLEditResult lHttp10 = UrlParameterEditor.ReplaceUrlParameter(aModel.Url10, aGkuohao);
							if (lHttp10.Result)
							{
								aModel.Url10 = lHttp10.NewValue;
								lEditor = true;
							}
							break;
					}
				}
				return lEditor;
			}
			catch (Exception ex)
			{
				// Columns edited before the exception stay changed on the model. Returning false
				// makes CheckPara skip writing this row.
				LogContext.GetLogger().Print.Error("ApplyUrlEdits", ex);
				return false;
			}
		}

		/// <summary>
		///     采集q数据调整路径参数。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void UpdateTrackPara(DBKey aKey, MMobileShortSublinks aModel, List<string> aColumns, string aPCPara, string aMPara)
		{
			// A null model returns silently without clearing anything.
			try
			{
				if (aModel == null)
				{
					return;
				}
                // Runs before the IsConv check, so the listed columns are cleared even when no
                // tracking parameters get added.
                ClearUrls(aModel, aColumns);

                if (!EditorConfig.IsConv)
                {
                    return;
                }

                // AddTrackPara receives aMPara before aPCPara, the reverse of this method's
                // parameter order.
                AddTrackPara(aModel, aColumns, aMPara, aPCPara);
            }
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed. The model may be left with its URLs cleared
				// but without tracking parameters.
				LogContext.GetLogger().Print.Error("UpdateTrackPara", ex);
			}
		}
	}
}
