/*
 * Appends a parameter code, built from the database key, to the URL columns of senior tag text
 * rows and saves the changed rows in one transaction. It also offers a URL rewrite driven by a
 * condition template and an entry point for track parameters. CheckPara reads every row, passes
 * each to URLEditColumns, and only rows where at least one URL changed are validated, re-tagged,
 * time-stamped, updated and recorded for the tree edit status. The database transaction is
 * committed before the tree edit status, and cancellation or an error discards the whole batch.
 * The static constructor sets the shared DAL that every method here uses.
 */
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Validate.Template;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagText
    {
        #region Construction Function
        /// <summary>
        /// Runs once before any static member is used, so seniorTagTextDal is set before CheckPara
        /// or UpdateTrackPara touch the database.
        /// </summary>
        static BSeniorTagText()
        {
            seniorTagTextDal = DalFactory.EditorDB.SeniorTagText;
        }
        #endregion

        #region Private Functions

		/// <summary>
		/// Rewrites each URL column named in aModel.URLModel.Coloums with URLEditHttp and stores
		/// the new value only when the edit reports success. Returns true if any column changed.
		/// For example, with Coloums {TargetUrl, ProUrl2} where only ProUrl2 succeeds, it returns
		/// true and only ProUrl2 is replaced.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static public bool URLEditFun(MSeniorTagText aSource,MConditionTemplate aModel)
        {
	        bool aResult = false;
            try
            {
                // Names that match none of the four cases are ignored, and a name listed twice is
                // edited twice. A null URLModel or Coloums throws here, and the catch then returns
                // false.
                foreach (string aModelColoum in aModel.URLModel.Coloums)
                {
                    switch (aModelColoum)
                    {
                        case nameof(JW_SeniorTagText.TargetUrl):
                            URLEditResult targetUrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (targetUrlResult.Result)
                            {
                                aSource.TargetUrl = targetUrlResult.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl1):
                            URLEditResult proUrl1Result = URLEditHelper.URLEditHttp(aSource.ProUrl1, aModel);
                            if (proUrl1Result.Result)
                            {
                                aSource.ProUrl1 = proUrl1Result.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl2):
                            URLEditResult proUrl2Result = URLEditHelper.URLEditHttp(aSource.ProUrl2, aModel);
                            if (proUrl2Result.Result)
                            {
                                aSource.ProUrl2 = proUrl2Result.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl3):
                            URLEditResult proUrl3Result = URLEditHelper.URLEditHttp(aSource.ProUrl3, aModel);
                            if (proUrl3Result.Result)
                            {
                                aSource.ProUrl3 = proUrl3Result.NewValue;
                                aResult = true;
                            }

                            break;
                    }
                }
				
			}
			catch (Exception ex)
            {
                // The exception is logged but not rethrown. Columns rewritten before the failure
                // stay changed on aSource, and the method returns whatever aResult held at that
                // point.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

			return aResult;
        }

        /// <summary>
        /// Works like URLEditFun but appends aParaCode with AddUrlParameter to each listed column.
        /// Returns true when at least one column changed, and CheckPara writes a row only in that
        /// case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static bool URLEditColumns(MSeniorTagText aSource, string aParaCode, List<string> aColumns)
        {
            try
			{
	            bool aResult = false;
                foreach (string aColumn in aColumns)
                {
                    switch (aColumn)
                    {
                        case nameof(JW_SeniorTagText.TargetUrl):
                            URLEditResult targetUrlResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.TargetUrl, aParaCode);
                            if (targetUrlResult.Result)
                            {
                                aSource.TargetUrl = targetUrlResult.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl1):
                            URLEditResult proUrl1Result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl1, aParaCode);
                            if (proUrl1Result.Result)
                            {
                                aSource.ProUrl1 = proUrl1Result.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl2):
                            URLEditResult proUrl2Result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl2, aParaCode);
                            if (proUrl2Result.Result)
                            {
                                aSource.ProUrl2 = proUrl2Result.NewValue;
                                aResult = true;
                            }

                            break;
                        case nameof(JW_SeniorTagText.ProUrl3):
                            URLEditResult proUrl3Result = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl3, aParaCode);
                            if (proUrl3Result.Result)
                            {
                                aSource.ProUrl3 = proUrl3Result.NewValue;
                                aResult = true;
                            }

                            break;
                    }
                }
                
				return aResult;
            }
            catch (Exception ex)
			{
				// On any exception this returns false even if some columns were already rewritten
				// on aSource, so CheckPara skips saving that row.
				App.Logging.LogContext.GetLogger().Print.Error($@"SeniorTag", ex);
                return false;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Edits every senior tag text row in one transaction. aCurrentCount is only passed on to
        /// the progress report in the finally block, which runs whether the batch commits, rolls
        /// back or returns early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static public void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction opens before the try block, so every later return, including the
            // early cancel checks, goes through the finally that releases the writer and reports
            // progress.
            DBHelper dBHelper = new DBHelper(aKey);
            dBHelper.BeginTransaction();
            // Collects the group UUIDs of the edited rows. They are committed only after the
            // database commit succeeds.
            TreeEditStatusFactory treeEditStatusFactory = new TreeEditStatusFactory(aKey);
            try
            {
                //0 检测任务是否取消
                if (aComm.IsCancel)
                {
                    return;
                }
                

                // ReaderToModel fills the model from these columns. UUID picks the row for the
                // update, GroupUUID feeds the tree edit status, and the four URLs are edited.
                SqlColumn[] aSelectColumns = new SqlColumn[]
                {
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.UUID),
                        TableName = JW_SeniorTagText.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.GroupUUID),
                        TableName = JW_SeniorTagText.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.TargetUrl),
                        TableName = JW_SeniorTagText.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.ProUrl1),
                        TableName = JW_SeniorTagText.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.ProUrl2),
                        TableName = JW_SeniorTagText.TableName
                    },
                    new SqlColumn()
                    {
                        ColumnName = nameof(JW_SeniorTagText.ProUrl3),
                        TableName = JW_SeniorTagText.TableName
                    }
                };
                // LastUpdateTime is included so the stamp set on each edited row is written
                // together with the new URLs.
                string[] aUpdateColumns = new[]
                {
                    nameof(JW_SeniorTagText.TargetUrl),
                    nameof(JW_SeniorTagText.ProUrl1),
                    nameof(JW_SeniorTagText.ProUrl2),
                    nameof(JW_SeniorTagText.ProUrl3),
                    nameof(JW_SeniorTagText.GroupUUID),
                    nameof(JW_SeniorTagText.LastUpdateTime)
                };
                
                // Only these four URL columns are rewritten; GroupUUID is
                // written back but not edited.
                List<string> aColumns = new List<string>()
                {
                    nameof(JW_SeniorTagText.TargetUrl),
                    nameof(JW_SeniorTagText.ProUrl1),
                    nameof(JW_SeniorTagText.ProUrl2),
                    nameof(JW_SeniorTagText.ProUrl3)
                };

                // One timestamp is taken for the whole batch, so every row updated in this run
                // gets the same LastUpdateTime.
                DateTime aUpdateTime = DateTime.Now;
                // Starts true. When it is false, the read loop stops and the batch is rolled back.
                bool aTaskResult = true;
                //参数编码
                string aParaCode = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);


                //1 检查是否取消
                if (aComm.IsCancel)
                {
                    return;
                }

                // The select, update and default tag commands are built once and reused for every
                // row; only their parameters are reset per row.
                using (DbCommand aSelectCommand = seniorTagTextDal.GetSelectCommand(dBHelper.Conn, null, null, null, aSelectColumns))
                {
                    using (DbCommand aUpdateCommand = seniorTagTextDal.GetUpdateCommand(dBHelper.Conn, 0, aUpdateColumns))
                    {
                        using (DbCommand aDefaultTagCommand =
                               seniorTagTextDal.GetDefaultTagCommand(dBHelper.Conn, 0)
                        )
                        {
                            using (DbDataReader dr = seniorTagTextDal.ExecuteReader(aSelectCommand))
                            {
                                // With a null reader no row is edited, and the flow goes on to an
                                // empty commit.
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        //4 检查任务是否取消
                                        if (!aTaskResult)
                                        {
                                            break;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        MSeniorTagText aItem = new MSeniorTagText();
                                        BSeniorTagText.ReaderToModel(dr, aItem, aSelectColumns);
                                        // A row whose URLs were not changed is skipped entirely:
                                        // no validation, no update and no tree status entry.
                                        if(URLEditColumns(aItem, aParaCode, aColumns))
                                        {
                                            // Validation runs on the edited model. Each result's
                                            // column name and error code are copied into a
                                            // LocalStatusModel.
                                            List<ValidResult> aValidationResultList = BSeniorTagText.ToValid(aKey, aItem);
                                            List<LocalStatusModel> aLocalStatusModelList = null;
                                            if (aValidationResultList != null && aValidationResultList.Count > 0)
                                            {
                                                aLocalStatusModelList = new List<LocalStatusModel>();
                                                foreach (ValidResult aValidResult in aValidationResultList)
                                                {
                                                    LocalStatusModel aLocalStatusModel = new LocalStatusModel();
                                                    aLocalStatusModel.ColumnName = aValidResult.ColumnName;
                                                    aLocalStatusModel.ErrorCode = aValidResult.ErrorCode;
                                                    aLocalStatusModelList.Add(aLocalStatusModel);
                                                }
                                            }

                                            // Only an unchanged (Default) tag is promoted to Update; any
                                            // other existing tag is kept as it is.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }

                                            aItem.LastUpdateTime = aUpdateTime;
                                            // The UUID parameter selects the row to update, and
                                            // the next call fills the update columns from the
                                            // edited model.
                                            seniorTagTextDal.SetParameter(aUpdateCommand, nameof(JW_SeniorTagText.UUID), aItem.UUID);
                                            seniorTagTextDal.SetParameter(aUpdateCommand, aItem, aUpdateColumns);
                                            seniorTagTextDal.ExecuteNonQuery(aUpdateCommand);

                                            // With IgnoreTagCheck equal to 0, the default tag
                                            // command also runs for this UUID after the update.
                                            // Any other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                seniorTagTextDal.SetParameter(aDefaultTagCommand, nameof(JW_SeniorTagText.UUID), aItem.UUID);
                                                seniorTagTextDal.ExecuteNonQuery(aDefaultTagCommand);
                                            }

                                            // The group is recorded for every updated row, but it
                                            // is not kept unless treeEditStatusFactory.Commit runs
                                            // below.
                                            treeEditStatusFactory.Add(EDataType.SeniorTagText, aItem.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A cancellation seen inside the read loop leaves the loop and reaches this
                // check, so the batch is rolled back. A cancel raised after the last row also
                // discards every update in the batch.
                if (aComm.IsCancel || !aTaskResult)
                {
                    dBHelper.Rollback();
                    return;
                }
                // The database commit comes first, so the tree edit status is committed only for
                // edits that were saved. If the database commit throws, the catch rolls back and
                // the tree status is never committed.
                dBHelper.Commit();
                treeEditStatusFactory.Commit();
                return;
            }
            catch (Exception ex)
            {
                // Undoes every row update in the batch. The exception is logged and not rethrown,
                // so the caller sees a normal return.
                dBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("SeniorTag", ex);
            }
            finally
            {
                dBHelper.ReleaseWriter();
                // Progress is reported as aCurrentCount out of MaxValue even after a cancel or an
                // error, so the task's counter still advances.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// A null model returns without doing anything. Otherwise the local track parameter edit is
        /// always applied. The conversion edit with aPCPara follows only when EditorConfig.IsConv
        /// is true. Exceptions are logged and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		static public void UpdateTrackPara(DBKey aKey, MSeniorTagText aModel, List<string> aColumns,string aPCPara)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }

                UpdateLocalTrackPara(aModel, aColumns);

                if (EditorConfig.IsConv == false)
                {
                    return;
                }

                UpdateConvTrackPara(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("SeniorTag", ex); 
            }
        }

        #endregion
    }
}
