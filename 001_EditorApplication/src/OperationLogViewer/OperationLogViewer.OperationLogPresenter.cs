/*
 * Loads operation log entries from a remote SDK call or from a given list, sorts them by the
 * current grid column and binds them to a paged in-memory grid of the view. The host must set the
 * Func and Action delegates before any load runs, because the constructor queues a delayed first
 * load on the thread pool that calls them. A remote load pages through all results on a worker,
 * maps each item to MOperationLog, caches the list, announces it through LogsLoaded and binds it.
 * The loading and reload states are switched off before that fetch and back on when the worker
 * ends.
 */
using AppLogging;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorLog;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.ExControls.Windows;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace OperationLogViewer;

internal class OperationLogPresenter
{
    /// <summary>
    /// Start of the time range for the remote request, read in BuildSoftOpLogRequest.
    /// </summary>
    public Func<DateTime> StartTimeProvider;

    public Func<DateTime> EndTimeProvider;

    /// <summary>
    /// Called on every grid sort to get the list to re-sort and rebind; a null result makes
    /// LoadLogs fetch remotely instead.
    /// </summary>
    public Func<List<MOperationLog>> LogSourceProvider;

    public Func<string> AccountIdProvider;

    /// <summary>
    /// Receives false before a remote fetch is queued and true in the worker's finally block.
    /// </summary>
    public Action<bool> LoadingStateChanged;

    public Action<bool> ReloadStateChanged;

    /// <summary>
    /// Receives the full list before it is sorted and bound, both for a given list and for a
    /// fetched one.
    /// </summary>
    public Action<List<MOperationLog>> LogsLoaded;

    private Editor.Application.CustomControls.CustomDataGrid.MemoryGridHelper<MOperationLog> gridHelper;

    private Editor.Application.Center.CenterOperationLog view;

    /// <summary>
    /// Read by BindLogs; the "Guid" column is sorted by ModificationTime, not by the Guid value.
    /// </summary>
    private string sortColumn;

    private ESqlOrder sortOrder;

    private Editor.Domain.Common.DBKey dbKey;

    /// <summary>
    /// Maps AccountId to a bound row; with duplicate ids only the last row in grid order is kept.
    /// </summary>
    private ConcurrentDictionary<long, MOperationLog> logsByAccount;

    /// <summary>
    /// Replaced, not merged, by each remote fetch that reaches the mapping step.
    /// </summary>
    private List<MOperationLog> cachedLogs;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public OperationLogPresenter(Editor.Application.Center.CenterOperationLog view, Editor.Domain.Common.DBKey dbKey)
    {
        // Defaults are set before InitGrid, which queues the first load.
        sortColumn = "Guid";
        sortOrder = ESqlOrder.Desc;
        logsByAccount = new ConcurrentDictionary<long, MOperationLog>();
        cachedLogs = new List<MOperationLog>();
        this.dbKey = dbKey;
        this.view = view;
        InitGrid();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitGrid()
    {
        gridHelper = new Editor.Application.CustomControls.CustomDataGrid.MemoryGridHelper<MOperationLog>(view, view.DataGrid_Log, view.MyScrollBar);
        gridHelper.GridCopyItem = CopyItem;
        gridHelper.GridSortBindingDataIndex = OnGridSort;
        gridHelper.InitControl();
        view.OpenCsv = OpenCsvFile;
        // The first load runs on a pool thread after the one-second wait in DelayedInitialLoad, so
        // the delegates must be assigned by then or the load fails into LoadLogs' catch.
        ThreadPool.QueueUserWorkItem(DelayedInitialLoad);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGridSort(string column, ListSortDirection? direction)
    {
        try
        {
            sortColumn = column;
            // A blank column resets to the default column and order whatever the direction is.
            if (string.IsNullOrWhiteSpace(column))
            {
                sortColumn = "Guid";
                sortOrder = ESqlOrder.Desc;
            }
            else
            {
                // A null direction falls to the default branch and sorts with Acs.
                switch (direction)
                {
                    case ListSortDirection.Descending:
                        sortOrder = ESqlOrder.Desc;
                        break;
                    default:
                        sortOrder = ESqlOrder.Acs;
                        break;
                }
            }
            // A null list from LogSourceProvider turns this re-sort into a remote fetch.
            RefreshLogs(LogSourceProvider());
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error(ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearBindingData()
    {
        try
        {
            gridHelper.ToBindingDataClear();
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error("NextPage(e):", ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CopyItem(object target, object source)
    {
        // Used by the grid helper to copy one row's values into another row.
        MOperationLog targetLog = target as MOperationLog;
        MOperationLog sourceLog = source as MOperationLog;
        targetLog.Copy(sourceLog);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenCsvFile(MOperationLog log)
    {
        try
        {
            string text = Editor.Domain.Config.EditorConfig.EditorLogDataPath;
            if (text == string.Empty)
            {
                return;
            }
            // Log files are looked up in a folder named by the current account id under the
            // configured data path.
            text = Path.Combine(text, Editor.Application.Manager.SettingManager.OperationLogCurrentAccountId);
            // Reads the file name from the account's SQLite database by the log's Guid; with no
            // matching row the name becomes empty.
            List<MOperationLog> list = Editor.BLL.EditorLog.BOperationLog.GetList(new Editor.Domain.Common.DBKey
            {
                DBType = EDBType.SQLite,
                Key = Editor.Application.Manager.SettingManager.OperationLogCurrentAccountId
            }, new List<SqlWhere>
            {
                new SqlWhere
                {
                    ColumnName = "Guid",
                    Search = ESqlSearchSign.Equal,
                    Value = log.Guid
                }
            });
            log.LogFileName = ((list != null && list.Count > 0) ? list[0].LogFileName : "");
            text = Path.Combine(text, log.LogFileName + ".csv");
            // First try the account folder's <LogFileName>.csv and open it through the shell.
            if (File.Exists(text))
            {
                Process.Start(text);
                return;
            }
            // Fallback: cut the path just before its last "operationLog" and look for <UUID>.csv
            // there, so a\operationLog\b\c.csv becomes a\<UUID>.csv.
            text = text.Substring(0, text.LastIndexOf("operationLog"));
            text = Path.Combine(text, log.UUID.ToString() + ".csv");
            if (File.Exists(text))
            {
                Process.Start(text);
            }
            else
            {
                MessageDialog.Show("未找到相关日志文件！", "提示");
            }
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error(ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BindLogs(List<MOperationLog> logs)
    {
        try
        {
            List<MOperationLog> list = logs;
            // A null or empty list, or a blank sort column, is bound without sorting.
            if (list != null && list.Count > 0 && !string.IsNullOrEmpty(sortColumn))
            {
                // The multiplier flips each comparison: times 5 and 3 give 1 ascending and -1
                // descending.
                int SortDirection = 1;
                if (sortOrder == ESqlOrder.Desc)
                {
                    SortDirection = -1;
                }
                // Sorts the caller's list in place, so that instance, including cachedLogs when
                // passed, is reordered; an unlisted column returns 1 for every pair.
                list.Sort((MOperationLog x, MOperationLog y) => sortColumn switch
                {
                    "Guid" => SortDirection * x.ModificationTime.CompareTo(y.ModificationTime),
                    "Remarks" => SortDirection * x.Remarks.CompareTo(y.Remarks),
                    "Function" => SortDirection * x.Function.CompareTo(y.Function),
                    "LogData" => SortDirection * x.LogData.CompareTo(y.LogData),
                    "Tag" => SortDirection * x.Tag.CompareTo(y.Tag),
                    _ => 1,
                });
            }
            // Clear, load, then update is the sequence used to replace the grid's rows.
            gridHelper.ToBindingDataClear();
            gridHelper.ToLoadBindingDataIndex(list);
            gridHelper.ToBindingDataUpdate();
            // Rebuilt from the grid's rows after binding, not from the input list.
            logsByAccount.Clear();
            List<MOperationLog> list2 = gridHelper.ToGetAllDatas();
            if (list2 != null && list2.Count > 0)
            {
                foreach (MOperationLog item in list2)
                {
                    logsByAccount[item.AccountId] = item;
                }
            }
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error("(NewBindingData(m)):", ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshLogs(List<MOperationLog> logs)
    {
        try
        {
            LoadLogs(logs);
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error(ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogReq BuildSoftOpLogRequest()
    {
        Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogReq softOpLogReq = new Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogReq
        {
            dts = StartTimeProvider(),
            dte = EndTimeProvider(),
            paids = new Dictionary<Prilarix.Common.EPlatform, List<long>>()
        };
        // Requests logs for the one account id from AccountIdProvider; Convert.ToInt64 throws on a
        // non-numeric id.
        softOpLogReq.paids[Prilarix.Common.EPlatform.Plat_4399] = new List<long> { Convert.ToInt64(AccountIdProvider()) };
        softOpLogReq.proids = new List<Prilarix.Common.EProduct> { Editor.Domain.Config.EditorConfig.ProductType };
        // Page size 15 from page 1; LoadLogs advances page on this same request object.
        softOpLogReq.page_size = 15;
        softOpLogReq.page = 1;
        return softOpLogReq;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadLogs(List<MOperationLog> Logs = null)
    {
        try
        {
            // A given list skips the fetch and only gets announced and bound; it does not replace
            // cachedLogs.
            if (Logs != null)
            {
                LogsLoaded(Logs);
                BindLogs(Logs);
                return;
            }
            // Both states are turned back on at the end of the worker, also when the fetch
            // fails.
            LoadingStateChanged(false);
            ReloadStateChanged(false);
            Logs = new List<MOperationLog>();
            // Built on the calling thread, so the time range and account id are read before the
            // worker starts.
            Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogReq _softOpLogReq = BuildSoftOpLogRequest();
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                List<Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogItemRsp> list = new List<Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogItemRsp>();
                Editor.BLL.Factory.SDKManager sdkManager = new Editor.BLL.Factory.SDKManager();
                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.dsSearchData<Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogItemRsp>> softOpLog = sdkManager.getSoftOpLog(_softOpLogReq);
                if (softOpLog.body != null && softOpLog.body.list != null)
                {
                    list.AddRange(softOpLog.body.list);
                    // Page count from the first response: with 40 total and size 15, 40 / 15 = 2,
                    // plus 1 is 3, so pages 2 and 3 are fetched.
                    int num = softOpLog.body.page_info.total_number / _softOpLogReq.page_size + 1;
                    for (int i = 2; i <= num; i++)
                    {
                        _softOpLogReq.page = i;
                        softOpLog = sdkManager.getSoftOpLog(_softOpLogReq);
                        // A page without a body or list is skipped and the loop goes on.
                        if (softOpLog.body != null && softOpLog.body.list != null)
                        {
                            list.AddRange(softOpLog.body.list);
                        }
                    }
                }
                if (list != null)
                {
                    foreach (Privonex.MainSDK.V2.MyModels.Soft.SoftOpLogItemRsp itemRsp in list)
                    {
                        MOperationLog operationLog = new MOperationLog();
                        operationLog.AccountId = itemRsp.aid;
                        operationLog.AccountName = itemRsp.an;
                        // Each tag gets a trailing ';', so a and b become "a;b;"; TrimEnd only
                        // strips whitespace, so the last ';' stays.
                        string text = "";
                        if (itemRsp.tags != null)
                        foreach (string item in itemRsp.tags)
                        {
                            text = text + item + ";";
                        }
                        text = text.TrimEnd();
                        operationLog.Guid = itemRsp.guid;
                        operationLog.Tag = text;
                        operationLog.ModificationTime = itemRsp.opdt;
                        operationLog.LogData = itemRsp.opc;
                        operationLog.Remarks = itemRsp.des;
                        operationLog.VFunction = itemRsp.op;
                        // An operation name equal to this literal maps to AddUpdateDeleteSelect;
                        // any other value maps to UpdateFile.
                        if ("增删改查".Equals(operationLog.VFunction))
                        {
                            operationLog.Function = EFunctionType.AddUpdateDeleteSelect;
                        }
                        else
                        {
                            operationLog.Function = EFunctionType.UpdateFile;
                        }
                        Logs.Add(operationLog);
                    }
                    // With no results the empty list is still cached, announced and bound, which
                    // clears the grid.
                    cachedLogs = Logs;
                    LogsLoaded(Logs);
                    BindLogs(Logs);
                }
                }
                catch (Exception ex)
                {
                    LoggerHost.Log.Print.Error(ex);
                }
                finally
                {
                    // Runs after success or failure, turning back on both states switched off
                    // before queuing.
                    LoadingStateChanged(true);
                    ReloadStateChanged(true);
                }
            });
        }
        catch (Exception ex)
        {
            LoggerHost.Log.Print.Error("InitBindingData(m):", ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<MOperationLog> GetCachedLogs()
    {
        // Never returns null: a null cache is replaced with an empty list first.
        if (cachedLogs == null)
        {
            cachedLogs = new List<MOperationLog>();
        }
        return cachedLogs;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DelayedInitialLoad(object state)
    {
        // One-second wait on the pool thread before the first remote load.
        Thread.Sleep(1000);
        RefreshLogs(null);
    }
}
