/*
 * Rewrites the URL columns of senior goods window records. URLEditFun applies a batch URL edit to
 * the columns named in a template, changing one model in place. CheckPara reads the rows the
 * select command returns inside one transaction and appends a parameter to the five URL columns of
 * each row. For each row where some URL changed, it validates the row, writes it back and queues
 * its group in a TreeEditStatusFactory. It then commits the database first and the factory second,
 * or rolls back. UpdateTrackPara strips track parameters from given columns and re-adds one only
 * when conversion tracking is enabled. Every data access goes through the static iDal set in the
 * static constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;


using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsWindow
	{
		/// <summary>
		/// Runs once before any static member of the class is used, so iDal is always set before
		/// CheckPara builds its commands.
		/// </summary>
		static BSeniorGoodsWindow()
		{
			iDal = DalFactory.EditorDB.SeniorGoodsWindow;
		}

		#region 批量 URL 修改

        /// <summary>
        /// Edits aSource in place and returns true when at least one listed column was changed.
        /// Names in Coloums other than the five URL columns match no case and are ignored. If the
        /// same name appears twice, the edit runs again on the value already changed.
        /// </summary>
        public static bool URLEditFun(MSeniorGoodsWindow aSource, MConditionTemplate aModel)
        {
            bool resultall = false;
			try
			{
				// Columns are handled in the order of Coloums. Each case replaces the field only
				// when the helper reports Result true.
				foreach(string Column in aModel.URLModel.Coloums)
				{
				    switch(Column)
				    {
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
                            {
					            URLEditResult resultTargetUrl = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
					            if(resultTargetUrl.Result)
                                {
						            aSource.TargetUrl = resultTargetUrl.NewValue;
                                    resultall = true;
					            }
					        }
					        break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
					        {
					            URLEditResult resultGoods1Url = URLEditHelper.URLEditHttp(aSource.Goods1Url, aModel);
					            if(resultGoods1Url.Result)
                                {
					                aSource.Goods1Url = resultGoods1Url.NewValue;
                                    resultall = true;
					            }
					        }
					        break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
					        {
					            URLEditResult resultGoods2Url = URLEditHelper.URLEditHttp(aSource.Goods2Url, aModel);
					            if(resultGoods2Url.Result)
                                {
					                aSource.Goods2Url = resultGoods2Url.NewValue;
                                    resultall = true;
					            }
					        }
					        break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
					        {
					            URLEditResult resultGoods3Url = URLEditHelper.URLEditHttp(aSource.Goods3Url, aModel);
					            if(resultGoods3Url.Result)
                                {
					                aSource.Goods3Url = resultGoods3Url.NewValue;
                                    resultall = true;
					            }
					        }
					        break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
					        {
					            URLEditResult resultGoods4Url = URLEditHelper.URLEditHttp(aSource.Goods4Url, aModel);
					            if(resultGoods4Url.Result)
                                {
					                aSource.Goods4Url = resultGoods4Url.NewValue;
                                    resultall = true;
					            }
					        }
					        break;
					}
				}
			}
			catch(Exception ex)
			{
				// The error is logged and not rethrown. Columns changed before the failure stay
				// changed on aSource, and resultall still reports them.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}

            return resultall;
		}
		#endregion

		#region 规范性检查

		/// <summary>
		/// Progress for aCurrentCount is reported in the finally block, so the caller gets it
		/// whether the check completes, is cancelled or throws.
		/// </summary>
		public static void CheckPara(DBKey aKey,TaskCommand aComm,int aCurrentCount)
		{
			// The transaction is opened before the try block so that the catch can roll it back
			// and the finally can release the writer.
			DBHelper dbh = new DBHelper(aKey);
			dbh.BeginTransaction();
			TreeEditStatusFactory editFactory = new TreeEditStatusFactory(aKey);
			try
			{
				// A cancel at this point returns before any command is built. The finally block
				// still runs.
				if(aComm.IsCancel)
				{
					return;
				}

				#region 拼sql

				// These are the only columns selected, so ReaderToModel fills just these fields.
				// The update later writes LastUpdateTime from tagTime rather than from the read.
				SqlColumn[] columnList = new SqlColumn[]
				{
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url,TableName = JW_SeniorGoodsWindow.TableName},
                        new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag,TableName = JW_SeniorGoodsWindow.TableName},
				};

				// This is the set of columns the update command writes for each row. It must cover
				// every field that checkandfix or this loop changes: the URLs, Tag and
				// LastUpdateTime.
				string[] updateColumnName = new string[]
				{
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.GroupUUID,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime,
				};

                // This list limits checkandfix to the five URL columns. Adding a URL column here
                // also needs a matching case in checkandfix.
                List<string> colList = new List<string>() {
                            Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl,
                            Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url,
                            Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url,
                            Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url,
                            Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url,
                };


                // One timestamp is taken for the whole run, so every row updated in this pass gets
                // the same LastUpdateTime.
                DateTime tagTime = DateTime.Now;
                bool needFix = true;
                // The parameter to append is built by formatting DefaultXLPara with the database
                // key. The same string is applied to every URL of every row.
                string regPath = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);


				#endregion

				if(aComm.IsCancel)
				{
					return;
				}

                #region Sql
				// The three commands are created once and reused for every row. Only their
				// parameter values change inside the loop.
				using(DbCommand dbCommandSelect = iDal.GetSelectCommand(dbh.Conn,null,null,null,columnList))
				using(DbCommand dbCommandUpdate = iDal.GetUpdateCommand(dbh.Conn,0,updateColumnName))
				using(DbCommand dbCommandTag = iDal.GetDefaultTagCommand(dbh.Conn,0))
				{
					#endregion

					#region 获取检查数据

					using (DbDataReader DbDataReader = iDal.ExecuteReader(dbCommandSelect))
					{
						if(null != DbDataReader)
						{
							while(DbDataReader.Read())
							{
                                if (!needFix)
                                {
                                    return;
                                }

                                // A cancel is checked before each row, so a long scan stops at the
                                // next row boundary.
                                if (aComm.IsCancel)
                                {
                                    return;
                                }

								MSeniorGoodsWindow ModelItem = new MSeniorGoodsWindow();
								ReaderToModel(DbDataReader,ModelItem,columnList);

                                // A row is skipped when no URL column changed, or when checkandfix
                                // caught an error. Such a row is not validated, updated, tagged or
                                // queued.
                                if (!checkandfix(ModelItem, regPath, colList))
                                {
                                    continue;
                                }

								// The row is validated after its URLs were changed, so the errors
								// found describe the new values.
								List<ValidResult> ValidationResultList = ToValid(aKey,ModelItem);
								List<LocalStatusModel> localStatus = null;
                                // 构建状态
                                if (null != ValidationResultList && ValidationResultList.Count > 0)
                                {
                                    localStatus = new List<LocalStatusModel>();
                                    // Each validation result is copied into a status entry that
                                    // keeps only its column name and error code.
                                    foreach (ValidResult ValidResultItem in ValidationResultList)
                                    {
                                        LocalStatusModel localStatusItem = new LocalStatusModel();
                                        localStatusItem.ColumnName = ValidResultItem.ColumnName;
                                        localStatusItem.ErrorCode = ValidResultItem.ErrorCode;
                                        localStatus.Add(localStatusItem);
                                    }
                                }
								// A Default tag is raised to Update to mark the row as changed.
								// Any other tag is left as it is.
								if(ModelItem.Tag == ETagType.Default)
								{
									ModelItem.Tag = ETagType.Update;
								}

								ModelItem.LastUpdateTime = tagTime;
								// The UUID parameter picks the row to update. The next call copies
								// the model's values for every column in updateColumnName.
								iDal.SetParameter(dbCommandUpdate,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,ModelItem.UUID);
								iDal.SetParameter(dbCommandUpdate,ModelItem,updateColumnName);
								iDal.ExecuteNonQuery(dbCommandUpdate);
								// The tag command runs only when IgnoreTagCheck is 0. Any other
								// value skips it.
								if(EditorConfig.IgnoreTagCheck == 0)
								{
									iDal.SetParameter(dbCommandTag,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,ModelItem.UUID);
									iDal.ExecuteNonQuery(dbCommandTag);
								}
								// The group of each changed row is queued here. It is only
								// published by editFactory.Commit after the database commit below.
								editFactory.Add(EDataType.SeniorGoodsWindow,ModelItem.GroupUUID);



							}
						}
					}

					#endregion
				}
				// A cancel noticed after the reader has closed discards all updates made in this
				// pass.
				if(aComm.IsCancel || !needFix)
				{
					dbh.Rollback();
					return;
				}

				// The database commit comes first, so edit statuses are only published for rows
				// that were actually saved.
				dbh.Commit();
				editFactory.Commit();
				return;
			}
			catch(Exception err)
			{
				// Any exception undoes every row update in this pass. Edit statuses are left
				// unpublished, because editFactory.Commit was never reached.
				dbh.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("SeniorGoodsWindow.规.",err);
				return;
			}
			finally
			{
				dbh.ReleaseWriter();
				// Progress is reported as aCurrentCount against MaxValue in every exit path.
				aComm.ReportValue(aCurrentCount,aComm.MaxValue);
			}
		}

        #endregion

        #region 检查与fix

        /// <summary>
        /// Appends aPCPara to each URL column listed in aColumns and returns true if any of them
        /// changed. On an exception it logs and returns false. The model may still hold changes
        /// made before the error, but CheckPara then skips the row, so those changes are not
        /// written.
        /// </summary>
        static bool checkandfix(MSeniorGoodsWindow aSource, string aPCPara, List<string> aColumns)
        {
            try
            {
                bool result = false;
                foreach (string column in aColumns)
                {
                    switch (column)
                    {
                        // URL 类处理
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
                        {
                            // A Result of false leaves the field unchanged and does not set result
                            // for this column.
                            URLEditResult resultTargetUrl = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.TargetUrl, aPCPara);
                            if (resultTargetUrl.Result)
                            {
                                aSource.TargetUrl = resultTargetUrl.NewValue;
                                result = true;
                            }
                        }
                        break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
                        {
                            URLEditResult resultGoods1Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.Goods1Url, aPCPara);
                            if (resultGoods1Url.Result)
                            {
                                aSource.Goods1Url = resultGoods1Url.NewValue;
                                result = true;
                            }
                        }
                        break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
                        {
                            URLEditResult resultGoods2Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.Goods2Url, aPCPara);
                            if (resultGoods2Url.Result)
                            {
                                aSource.Goods2Url = resultGoods2Url.NewValue;
                                result = true;
                            }
                        }
                        break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
                        {
                            URLEditResult resultGoods3Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.Goods3Url, aPCPara);
                            if (resultGoods3Url.Result)
                            {
                                aSource.Goods3Url = resultGoods3Url.NewValue;
                                result = true;
                            }
                        }
                        break;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
                        {
                            URLEditResult resultGoods4Url = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.Goods4Url, aPCPara);
                            if (resultGoods4Url.Result)
                            {
                                aSource.Goods4Url = resultGoods4Url.NewValue;
                                result = true;
                            }
                        }
                        break;
                    }
                }

                return result;
            }
            catch(Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("SeniorGoodsWindow.",ex);
                return false;
            }
        }
        #endregion 检查与fix

        #region 轨迹

        /// <summary>
        /// Does nothing for a null model. Otherwise it edits aModel in place for the columns listed
        /// in aColumns.
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey,MSeniorGoodsWindow aModel,List<string> aColumns,string aPCPara)
		{
			try
			{
				if(null == aModel)
				{
					return;
				}

				#region 队列

				// Removal runs before the IsConv check. So when conversion tracking is off, the
				// columns end up with their track parameters removed and none added.
				RemoveTrackParaFromColumns(aModel,aColumns);

				#endregion

				#region 转化跟踪

				if(!EditorConfig.IsConv)
				{
					return;
                }

				// The add only happens after the removal above, so aPCPara is applied to the
				// stripped values.
				AddTrackParaToColumns(aModel,aColumns,aPCPara);

                #endregion
            }
			catch(Exception ex)
			{
				// Errors are logged and not rethrown. A failure during the add can leave the
				// columns stripped but not re-tagged.
				App.Logging.LogContext.GetLogger().Print.Error("UISeniorGoodsWindow.Track.",ex);
			}
		}
		#endregion
	}
}
