using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
public partial class BLists
{

    /// <summary>
    /// Applies the model's word edit to each named column of aSource in place, and returns true if
    /// at least one column changed. Names that match no case are ignored. If an edit throws, the
    /// error is logged and the remaining columns are skipped. Edits already made stay on aSource,
    /// and the return value still reports them.
    /// </summary>
    private static bool ApplyWordEdits(MLists aSource, WordCommonEditModel aModel){
            Boolean lresut = false;
            try{
                foreach(var col in aModel.Coloums){
                        switch(col){
                            case "Title1":
                                // With IsSkipNull set, a null or empty column is left untouched.
                                // The continue moves the foreach on to the next column name, not
                                // just out of the switch.
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title1)) continue;
                                 WordEditResult reTitle1 = WordEditHelper.WordEditCommon(aSource.Title1 , aModel.CommonString);
                                if (reTitle1.Result)
                                {
                                    aSource.Title1 = reTitle1.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Title2":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title2)) continue;
                                 WordEditResult reTitle2 = WordEditHelper.WordEditCommon(aSource.Title2 , aModel.CommonString);
                                if (reTitle2.Result)
                                {
                                    aSource.Title2 = reTitle2.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Title3":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title3)) continue;
                                 WordEditResult reTitle3 = WordEditHelper.WordEditCommon(aSource.Title3 , aModel.CommonString);
                                if (reTitle3.Result)
                                {
                                    aSource.Title3 = reTitle3.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Title4":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title4)) continue;
                                 WordEditResult reTitle4 = WordEditHelper.WordEditCommon(aSource.Title4 , aModel.CommonString);
                                if (reTitle4.Result)
                                {
                                    aSource.Title4 = reTitle4.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Title5":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title5)) continue;
                                 WordEditResult reTitle5 = WordEditHelper.WordEditCommon(aSource.Title5 , aModel.CommonString);
                                if (reTitle5.Result)
                                {
                                    aSource.Title5 = reTitle5.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Title6":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Title6)) continue;
                                 WordEditResult reTitle6 = WordEditHelper.WordEditCommon(aSource.Title6 , aModel.CommonString);
                                if (reTitle6.Result)
                                {
                                    aSource.Title6 = reTitle6.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Text1":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text1)) continue;
                                 WordEditResult reText1 = WordEditHelper.WordEditCommon(aSource.Text1 , aModel.CommonString);
                                if (reText1.Result)
                                {
                                    aSource.Text1 = reText1.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Text2":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text2)) continue;
                                 WordEditResult reText2 = WordEditHelper.WordEditCommon(aSource.Text2 , aModel.CommonString);
                                if (reText2.Result)
                                {
                                    aSource.Text2 = reText2.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Text3":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text3)) continue;
                                 WordEditResult reText3 = WordEditHelper.WordEditCommon(aSource.Text3 , aModel.CommonString);
                                if (reText3.Result)
                                {
                                    aSource.Text3 = reText3.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Text4":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text4)) continue;
                                 WordEditResult reText4 = WordEditHelper.WordEditCommon(aSource.Text4 , aModel.CommonString);
                                if (reText4.Result)
                                {
                                    aSource.Text4 = reText4.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Text5":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text5)) continue;
                                 WordEditResult reText5 = WordEditHelper.WordEditCommon(aSource.Text5 , aModel.CommonString);
                                if (reText5.Result)
                                {
                                    aSource.Text5 = reText5.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Text6":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Text6)) continue;
                                 WordEditResult reText6 = WordEditHelper.WordEditCommon(aSource.Text6 , aModel.CommonString);
                                if (reText6.Result)
                                {
                                    aSource.Text6 = reText6.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Description1":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description1)) continue;
                                 WordEditResult reDescription1 = WordEditHelper.WordEditCommon(aSource.Description1 , aModel.CommonString);
                                if (reDescription1.Result)
                                {
                                    aSource.Description1 = reDescription1.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Description2":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description2)) continue;
                                 WordEditResult reDescription2 = WordEditHelper.WordEditCommon(aSource.Description2 , aModel.CommonString);
                                if (reDescription2.Result)
                                {
                                    aSource.Description2 = reDescription2.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Description3":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description3)) continue;
                                 WordEditResult reDescription3 = WordEditHelper.WordEditCommon(aSource.Description3 , aModel.CommonString);
                                if (reDescription3.Result)
                                {
                                    aSource.Description3 = reDescription3.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Description4":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description4)) continue;
                                 WordEditResult reDescription4 = WordEditHelper.WordEditCommon(aSource.Description4 , aModel.CommonString);
                                if (reDescription4.Result)
                                {
                                    aSource.Description4 = reDescription4.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Description5":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description5)) continue;
                                 WordEditResult reDescription5 = WordEditHelper.WordEditCommon(aSource.Description5 , aModel.CommonString);
                                if (reDescription5.Result)
                                {
                                    aSource.Description5 = reDescription5.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Description6":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Description6)) continue;
                                 WordEditResult reDescription6 = WordEditHelper.WordEditCommon(aSource.Description6 , aModel.CommonString);
                                if (reDescription6.Result)
                                {
                                    aSource.Description6 = reDescription6.NewValue;
                                    lresut = true;
                                }
                                break;
                            // Link columns go through WordEditCommonHttp instead of
                            // WordEditCommon, so they are edited by a different rule than title,
                            // text and description columns.
                            case "Url1":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url1)) continue;
                                 WordEditResult reUrl1 = WordEditHelper.WordEditCommonHttp(aSource.Url1 , aModel.CommonString);
                                if (reUrl1.Result)
                                {
                                    aSource.Url1 = reUrl1.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Url2":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url2)) continue;
                                 WordEditResult reUrl2 = WordEditHelper.WordEditCommonHttp(aSource.Url2 , aModel.CommonString);
                                if (reUrl2.Result)
                                {
                                    aSource.Url2 = reUrl2.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Url3":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url3)) continue;
                                 WordEditResult reUrl3 = WordEditHelper.WordEditCommonHttp(aSource.Url3 , aModel.CommonString);
                                if (reUrl3.Result)
                                {
                                    aSource.Url3 = reUrl3.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Url4":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url4)) continue;
                                 WordEditResult reUrl4 = WordEditHelper.WordEditCommonHttp(aSource.Url4 , aModel.CommonString);
                                if (reUrl4.Result)
                                {
                                    aSource.Url4 = reUrl4.NewValue;
                                    lresut = true;
                                }
                                break;
                             case "Url5":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url5)) continue;
                                 WordEditResult reUrl5 = WordEditHelper.WordEditCommonHttp(aSource.Url5 , aModel.CommonString);
                                if (reUrl5.Result)
                                {
                                    aSource.Url5 = reUrl5.NewValue;
                                    lresut = true;
                                }
                                break;
                            case "Url6":
                                if (aModel.IsSkipNull)
                                    if (string.IsNullOrEmpty(aSource.Url6)) continue;
                                 WordEditResult reUrl6 = WordEditHelper.WordEditCommonHttp(aSource.Url6 , aModel.CommonString);
                                if (reUrl6.Result)
                                {
                                    aSource.Url6 = reUrl6.NewValue;
                                    lresut = true;
                                }
                                break;
                    }
                }
            }catch(Exception ex){
                LogContext.GetLogger().Print.Error(ex);
            }
            return lresut;
        }
  

#if BLISTS_CCID_TRACK // TrackURL: another product's columns CID, CCID, IsNew (MLists holds none) read through DBHelper.GetItems, MConditionTemplate.QueryDic, MListsConstant.TableName, UpdateFun.DelimiterConcat, which no part holds; 001's TrackURL command reaches BLists.TrackEntry's TrackURL (around the first commit's TemplateUpdateContext.ApplyTemplateUpdates, .WordAndTemplateWorkers)
    /// <summary>
    /// Adds tracking parameters to the link columns of the given rows. All batches write through
    /// one DBHelper transaction. It is committed only if no batch failed and no cancel was seen,
    /// and rolled back otherwise. The Result flag tells the caller which happened.
    /// </summary>
    public static AdvEditResult TrackURL(TaskCommand aComm,DBKey aKey, List<long> UUIDs,MConditionTemplate aTemplate)
    {
        var _DBHelper = new DBHelper(aKey);
        // The transaction starts before the try, and the finally always calls ReleaseWriter,
        // whichever path returns.
        _DBHelper.BeginTransaction();
        var _TreeStatus = new TreeEditStatusFactory(aKey);
        var _EditResult = new AdvEditResult();
        try
        {
            // A cancel seen before any work ends the call here with a false result, before any row
            // is read or written.
            if (aComm.IsCancel)
            {
                aComm.Complate(null, null, "主动取消");
                _EditResult.Result = false;
                return _EditResult;
            }
            // CID, CCID and IsNew are always written back with the chosen link columns, because
            // every changed row gets IsNew and CCID updated below.
            var _UpdateColumns = new List<string>() { "CID", "CCID", "IsNew" };

            // With no columns chosen, only the three fixed columns would be written. URLTrackFun
            // then reports no change, so no row is updated at all.
            if (aTemplate.URLModel.Coloums != null)
                _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
            // Assigned here but not read again in this method.
            var _UpdateTime = DateTime.Now;
            // Progress is rows handled over all requested ids. For example, 250 rows handled out
            // of 1000 ids gives Progress 25.
            var _TaskTotalCount = UUIDs.Count;
            var _TaskCurrentCount = 0;
            var _TaskResult = true;

            // The ids are split into batches sized by EditorConfig.TaskCount. Each batch runs in
            // parallel against the same DBHelper and transaction.
            var temp = TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);
            Parallel.ForEach(temp, (it) =>
            {
                try
                {
                    // Once any batch has failed or seen a cancel, batches that start later do
                    // nothing. That leaves the rollback below as the only outcome.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel)
                    {
                        // A batch skipped for cancel still adds its full size to the count, so the
                        // progress bar moves on as if it were done.
                        _TaskCurrentCount = _TaskCurrentCount + it.Count;
                        aComm.Progress = (double)_TaskCurrentCount / _TaskTotalCount * 100;
                        _TaskResult = false;
                        aComm.Complate(null, null, "主动取消");
                        return;
                    }

                    // Rows are loaded by this batch's ids and filtered by the template's QueryDic.
                    // Ids that match no row simply do not appear, so Progress may end below 100.
                    var lists = _DBHelper.GetItems<MLists>(aTemplate.QueryDic, it, MListsConstant.TableName);

                    foreach (var item in lists)
                    {
                        // A failure on one row is logged and that row is counted as handled. The
                        // batch goes on with the next row, and the task is not failed.
                        try
                        {
                            // Only rows where at least one link changed are written. They are
                            // flagged as new, and "2" is joined onto CCID through DelimiterConcat.
                            if (!BLists.URLTrackFun(item, aTemplate)) continue;                          
                                item.IsNew = true;  item.CCID = UpdateFun.DelimiterConcat(item.CCID, "2");                            
                            _DBHelper.Update(item, _UpdateColumns, MListsConstant.TableName);
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                        }
                        _TaskCurrentCount++;
                        aComm.Progress = (double)_TaskCurrentCount / _TaskTotalCount * 100;
                    }
                }
                catch (Exception ex)
                {
                    // An error outside the per-row handling fails the whole task. The other
                    // batches then stop at their next check, and the transaction is rolled back
                    // after the loop.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                    aComm.Complate(null, null, "主动取消");
                    return;
                }
            });
            // A cancel that arrives after all batches finished is also honoured here. None of the
            // parallel work is kept in that case.
            if (aComm.IsCancel || !_TaskResult)
            {
                _DBHelper.Rollback();
                _EditResult.Result = false;
                return _EditResult;
            }

            // The database commit comes before the tree status commit, so tree status is only
            // committed for data that was actually saved.
            _DBHelper.Commit();
            _TreeStatus.Commit();
            _EditResult.Result = true;
            return _EditResult;
        }
        catch (Exception ex)
        {
            // Covers failures outside the parallel loop, including an exception raised from
            // Parallel.ForEach itself.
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
    /// Adds tracking to each chosen link column of aSource in place through URLEditHttp, and
    /// returns true if any column changed. Unlike the word edit, empty columns are not skipped
    /// here, and URLEditHttp decides what to do with them. A null column list throws inside the
    /// try, is logged, and gives false.
    /// </summary>
    public static Boolean URLTrackFun(MLists aSource, MConditionTemplate aModel)
    {
        Boolean lresut = false;

        try
        {
            foreach (var col in aModel.URLModel.Coloums)
            {
                switch (col)
                {
                    // Only Url1 to Url6 are handled. Any other chosen column name is ignored, even
                    // if it appears in the update column list.
                    case "Url1":
                        URLEditResult reUrl1 = URLEditHelper.URLEditHttp(aSource.Url1, aModel);
                        if (reUrl1.Result)
                        {
                            aSource.Url1 = reUrl1.NewValue;
                            lresut = true;
                        }
                        break;
                    case "Url2":
                        URLEditResult reUrl2 = URLEditHelper.URLEditHttp(aSource.Url2, aModel);
                        if (reUrl2.Result)
                        {
                            aSource.Url2 = reUrl2.NewValue;
                            lresut = true;
                        }
                        break;
                    case "Url3":
                        URLEditResult reUrl3 = URLEditHelper.URLEditHttp(aSource.Url3, aModel);
                        if (reUrl3.Result)
                        {
                            aSource.Url3 = reUrl3.NewValue;
                            lresut = true;
                        }
                        break;
                    case "Url4":
                        URLEditResult reUrl4 = URLEditHelper.URLEditHttp(aSource.Url4, aModel);
                        if (reUrl4.Result)
                        {
                            aSource.Url4 = reUrl4.NewValue;
                            lresut = true;
                        }
                        break;
                    case "Url5":
                        URLEditResult reUrl5 = URLEditHelper.URLEditHttp(aSource.Url5, aModel);
                        if (reUrl5.Result)
                        {
                            aSource.Url5 = reUrl5.NewValue;
                            lresut = true;
                        }
                        break;
                    case "Url6":
                        URLEditResult reUrl6 = URLEditHelper.URLEditHttp(aSource.Url6, aModel);
                        if (reUrl6.Result)
                        {
                            aSource.Url6 = reUrl6.NewValue;
                            lresut = true;
                        }
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            // An exception part way through leaves the earlier columns already changed. The return
            // value still reflects those earlier changes.
            LogContext.GetLogger().Print.Error(ex);
        }
        return lresut;
    }
}
}
