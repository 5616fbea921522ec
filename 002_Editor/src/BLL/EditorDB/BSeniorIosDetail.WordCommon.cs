using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Prilarix.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// Clears each column named in aData.Coloums on one record and returns true if at least one
        /// field went from non-empty to "". Names not listed in the switch are ignored. An
        /// exception is logged and swallowed, so fields cleared before it stay cleared and the flag
        /// reflects only those.
        /// </summary>
        private static bool DeleteWord(MSeniorIosDetail aModel, WordDeleteEditModel aData)
        {
            bool _Changed = false;
            try
            {
                foreach (string Coloum in aData.Coloums)
                {
                    switch (Coloum)
                    {
                        case "Title":
                            if (!string.IsNullOrEmpty(aModel.Title))
                            {
                                aModel.Title = "";
                                _Changed = true;
                            }
                            break;
                        case "ShowUrl":
                            if (!string.IsNullOrEmpty(aModel.ShowUrl))
                            {
                                aModel.ShowUrl = "";
                                _Changed = true;
                            }
                            break;
                        case "TargetUrl":
                            if (!string.IsNullOrEmpty(aModel.TargetUrl))
                            {
                                aModel.TargetUrl = "";
                                _Changed = true;
                            }
                            break;
                        case "AppnameH1":
                            if (!string.IsNullOrEmpty(aModel.AppnameH1))
                            {
                                aModel.AppnameH1 = "";
                                _Changed = true;
                            }
                            break;
                        case "AppdescText":
                            if (!string.IsNullOrEmpty(aModel.AppdescText))
                            {
                                aModel.AppdescText = "";
                                _Changed = true;
                            }
                            break;
                        case "AppTag1":
                            if (!string.IsNullOrEmpty(aModel.AppTag1))
                            {
                                aModel.AppTag1 = "";
                                _Changed = true;
                            }
                            break;
                        case "AppTag2":
                            if (!string.IsNullOrEmpty(aModel.AppTag2))
                            {
                                aModel.AppTag2 = "";
                                _Changed = true;
                            }
                            break;
                        case "AppLongDescText":
                            if (!string.IsNullOrEmpty(aModel.AppLongDescText))
                            {
                                aModel.AppLongDescText = "";
                                _Changed = true;
                            }
                            break;
                        case "PicImg":
                            // PicImg is cleared only when it has a value and AppLibRelations is
                            // empty or exactly "/". Any other relation value leaves the image
                            // untouched. Inside the switch, continue simply moves on to the next
                            // column, the same as break here.
                            if (string.IsNullOrEmpty(aModel.PicImg) || ((!string.IsNullOrEmpty(aModel.AppLibRelations)) && !aModel.AppLibRelations.Equals("/"))) continue;
                            aModel.PicImg = "";
                            _Changed = true;
                            break;
                        case "Pic1Img":
                            if (!string.IsNullOrEmpty(aModel.Pic1Img))
                            {
                                aModel.Pic1Img = "";
                                _Changed = true;
                            }
                            break;
                        case "Pic2Img":
                            if (!string.IsNullOrEmpty(aModel.Pic2Img))
                            {
                                aModel.Pic2Img = "";
                                _Changed = true;
                            }
                            break;
                        case "Pic3Img":
                            if (!string.IsNullOrEmpty(aModel.Pic3Img))
                            {
                                aModel.Pic3Img = "";
                                _Changed = true;
                            }
                            break;
                        case "Pic4Img":
                            if (!string.IsNullOrEmpty(aModel.Pic4Img))
                            {
                                aModel.Pic4Img = "";
                                _Changed = true;
                            }
                            break;
                        case "Pic5Img":
                            if (!string.IsNullOrEmpty(aModel.Pic5Img))
                            {
                                aModel.Pic5Img = "";
                                _Changed = true;
                            }
                            break;
                        case "Pic6Img":
                            if (!string.IsNullOrEmpty(aModel.Pic6Img))
                            {
                                aModel.Pic6Img = "";
                                _Changed = true;
                            }
                            break;
                        case "IosdownloadUrl":
                            // IosdownloadUrl follows the same rule as PicImg. It is cleared only
                            // when AppLibRelations is empty or "/", and only when the URL is not
                            // already empty.
                            if ((!string.IsNullOrEmpty(aModel.AppLibRelations)) && (!aModel.AppLibRelations.Equals("/"))
                                || (string.IsNullOrEmpty(aModel.IosdownloadUrl))) continue;
                            aModel.IosdownloadUrl = "";
                            _Changed = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                // The caller sees only the returned flag, so a failure part-way through still
                // reports true if an earlier column changed.
                App.Logging.LogContext.GetLogger().Print.Error(E);
            }
            return _Changed;
        }

#if BSENIORIOSDETAIL_UPDATEUSERNAME_UPDATETIME_UPDATEIP
        // Written for another product's columns UpdateUserName/UpdateTime/UpdateIP (with DalSeniorIosDetail, DBHelper.BackupEditReord and TaskCommand.UserName/Ip/OperationStatus); nothing in the first commit calls it.
        /// <summary>
        /// 词组批量编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
		public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // Runs a phrase edit over every selected record inside one transaction. Any per-record
            // failure, or a cancel seen after the loop, rolls the whole batch back.
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction starts before the cancel check. That is why the early return below
            // still passes through the finally that releases the writer.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                // Cancellation is checked only here and after every record has been processed. A
                // cancel during the loop does not stop it early; it only causes the rollback
                // afterwards.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Only these columns are written on save: the three audit fields plus the columns
                // chosen for editing. Other fields changed on the model are not persisted.
                List<String> _UpdateColumns = new List<String>() {"UpdateUserName", "UpdateTime", "UpdateIP" };
                _UpdateColumns.AddRange(aData.Coloums);

                //开始批量编辑
                DateTime _UpdateTime = DateTime.Now;
                // With an empty selection the loop body never runs, so the percentage division
                // below is never reached. The run then goes straight to commit with nothing
                // changed.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The uuids are split into chunks sized by EditorConfig.TaskCount. Chunks run in
                // parallel, while records within one chunk are handled in order.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _List =>
                {
                    _List.ForEach(O =>
                    {
                        try
                        {
                            MSeniorIosDetail _CurrentModel = DalSeniorIosDetail.Instance.GetModelByUuid(O);
                            // A record is backed up and saved only when WordEdit reports a change.
                            // Unchanged records cost one read and no write.
                            bool _HasChange = WordEdit(_CurrentModel, aData);
                            if (_HasChange)
                            {
                                // The backup is taken before the save, so it holds the record as
                                // it was before this edit.
                                if (aData.NeedBackup)
                                {
                                    _DBHelper.BackupEditReord(_CurrentModel.GetType().Name, O);
                                    _GridAgent.Backup(O);
                                }
                                _CurrentModel.UpdateUserName = aComm.UserName;
                                _CurrentModel.UpdateTime = _UpdateTime;
                                _CurrentModel.UpdateIP = aComm.Ip;
                                bool SaveResult = DalSeniorIosDetail.Instance.WithTransactionSaveContainUuid(_DBHelper, 0, _CurrentModel, _UpdateColumns);
                                if (!SaveResult)
                                {
                                    // A failed save is turned into an exception so that the catch
                                    // below marks the whole task as failed and the batch rolls
                                    // back.
                                    throw new Exception("写数据库出错!");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The error is logged and the loop carries on with the remaining
                            // records. Failure is only acted on after all chunks finish.
                            App.Logging.LogContext.GetLogger().Print.Error(e);
                            _TaskResult = false;
                        }
                        finally
                        {
                            _TaskCurrentCount++;
                            // Progress is reported every fifth record and on the last one. For
                            // example, with 12 records the status reads 5/12, 10/12 and 12/12, and
                            // the progress is 41, 83 and 100, because the division is integer.
                            if (_TaskCurrentCount % 5 == 0 || _TaskCurrentCount == _TaskTotalCount)
                            {
                                aComm.OperationStatus = "批量编辑：" + _TaskCurrentCount + "/" + _TaskTotalCount;
                                aComm.OperationProgress = _TaskCurrentCount * 100 / _TaskTotalCount;
                            }
                        }
                    });
                });

                //终止操作
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Nothing is written if the batch was cancelled or any record failed. The grid
                    // index and tree status are not committed either.
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commit comes first. The grid index backup and tree status are
                // committed only after it succeeds, so they never describe edits that were rolled
                // back.
                _DBHelper.Commit();
                //备份表格索引
                if (aData.NeedBackup)
                {
                    // The grid index is committed only when backups were taken during the loop.
                    _GridAgent.Commit();
                }
                //更新树状态
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any unexpected error outside the per-record handling rolls back the whole
                // transaction.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return and the
                // rollback paths.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// 词组批量编辑
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool WordEdit(MSeniorIosDetail aModel, WordCommonEditModel aData)
        {
            bool _Changed = false;
            try
            {
                foreach (string Coloum in aData.Coloums)
                {
                    switch (Coloum)
                    {
                        case "Title":
                            // With IsSkipNull set, empty fields are left as they are. Without it,
                            // empty fields are also passed to the helper and can receive a value.
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Title)) break;
                            var TitleResult = WordEditHelper.WordEditCommon(aModel.Title, aData.CommonString);
                            if (TitleResult.Result)
                            {
                                aModel.Title = TitleResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "ShowUrl":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.ShowUrl)) break;
                            var ShowUrlResult = WordEditHelper.WordEditCommon(aModel.ShowUrl, aData.CommonString);
                            if (ShowUrlResult.Result)
                            {
                                aModel.ShowUrl = ShowUrlResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "TargetUrl":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl)) break;
                            // TargetUrl, the image fields and IosdownloadUrl go through
                            // WordEditCommonHttp. The plain text fields use WordEditCommon.
                            var TargetUrlResult = WordEditHelper.WordEditCommonHttp(aModel.TargetUrl, aData.CommonString);
                            if (TargetUrlResult.Result)
                            {
                                aModel.TargetUrl = TargetUrlResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "AppnameH1":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppnameH1)) break;
                            var AppnameH1Result = WordEditHelper.WordEditCommon(aModel.AppnameH1, aData.CommonString);
                            if (AppnameH1Result.Result)
                            {
                                aModel.AppnameH1 = AppnameH1Result.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "AppdescText":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppdescText)) break;
                            var AppdescTextResult = WordEditHelper.WordEditCommon(aModel.AppdescText, aData.CommonString);
                            if (AppdescTextResult.Result)
                            {
                                aModel.AppdescText = AppdescTextResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "AppTag1":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppTag1)) break;
                            var AppTag1Result = WordEditHelper.WordEditCommon(aModel.AppTag1, aData.CommonString);
                            if (AppTag1Result.Result)
                            {
                                aModel.AppTag1 = AppTag1Result.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "AppTag2":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppTag2)) break;
                            var AppTag2Result = WordEditHelper.WordEditCommon(aModel.AppTag2, aData.CommonString);
                            if (AppTag2Result.Result)
                            {
                                aModel.AppTag2 = AppTag2Result.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "AppLongDescText":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.AppLongDescText)) break;
                            var AppLongDescTextResult = WordEditHelper.WordEditCommon(aModel.AppLongDescText, aData.CommonString);
                            if (AppLongDescTextResult.Result)
                            {
                                aModel.AppLongDescText = AppLongDescTextResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "PicImg":
                            // PicImg is edited only when AppLibRelations is empty or exactly "/".
                            // This matches the rule used when clearing it.
                            if ((aData.IsSkipNull && string.IsNullOrEmpty(aModel.PicImg)) || ((!string.IsNullOrEmpty(aModel.AppLibRelations)) && !aModel.AppLibRelations.Equals("/"))) break;
                            var PicImgResult = WordEditHelper.WordEditCommonHttp(aModel.PicImg, aData.CommonString);
                            if (PicImgResult.Result)
                            {
                                aModel.PicImg = PicImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic1Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic1Img)) break;
                            var Pic1ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic1Img, aData.CommonString);
                            if (Pic1ImgResult.Result)
                            {
                                aModel.Pic1Img = Pic1ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic2Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic2Img)) break;
                            var Pic2ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic2Img, aData.CommonString);
                            if (Pic2ImgResult.Result)
                            {
                                aModel.Pic2Img = Pic2ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic3Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic3Img)) break;
                            var Pic3ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic3Img, aData.CommonString);
                            if (Pic3ImgResult.Result)
                            {
                                aModel.Pic3Img = Pic3ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic4Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic4Img)) break;
                            var Pic4ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic4Img, aData.CommonString);
                            if (Pic4ImgResult.Result)
                            {
                                aModel.Pic4Img = Pic4ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic5Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic5Img)) break;
                            var Pic5ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic5Img, aData.CommonString);
                            if (Pic5ImgResult.Result)
                            {
                                aModel.Pic5Img = Pic5ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "Pic6Img":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Pic6Img)) break;
                            var Pic6ImgResult = WordEditHelper.WordEditCommonHttp(aModel.Pic6Img, aData.CommonString);
                            if (Pic6ImgResult.Result)
                            {
                                aModel.Pic6Img = Pic6ImgResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        case "IosdownloadUrl":
                            // IosdownloadUrl follows the same AppLibRelations rule as PicImg, on
                            // top of the IsSkipNull check.
                            if ((aData.IsSkipNull && string.IsNullOrEmpty(aModel.IosdownloadUrl))
                                || ((!string.IsNullOrEmpty(aModel.AppLibRelations)) && (!aModel.AppLibRelations.Equals("/")))) break;
                            var IosdownloadUrlResult = WordEditHelper.WordEditCommonHttp(aModel.IosdownloadUrl, aData.CommonString);
                            if (IosdownloadUrlResult.Result)
                            {
                                aModel.IosdownloadUrl = IosdownloadUrlResult.NewValue;
                                _Changed = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception E)
            {
                // The exception is logged and swallowed. Columns already rewritten keep their new
                // values, and the flag reports them.
                App.Logging.LogContext.GetLogger().Print.Error(E);
            }
            return _Changed;
        }

    }
}
