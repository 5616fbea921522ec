using Editor.DalSQLite.EditorDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Turns the six list slots of one MLists record into API items and records every text field
    /// that differs from its backup copy in the record's Modfs list.
    /// </summary>
    public partial class BLists
    {
        /// <summary>
        /// Kept out of inlining so this method stays a separate frame in stack traces and logged
        /// errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem> ConvertToAPIModel(Editor.Domain.EditorDB.MLists aValue)
        {
            // Any exception is logged and turned into a null result, so callers must check for
            // null rather than rely on an exception.
            try
            {
                // Items are added in slot order (1, 2, 3, 4, then 5 and 6), so index 0 of the
                // result is always slot 1.
                List<Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem> aResult = new List<Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem>();

                {
                    // Slots 1 to 4 are always emitted, even when every field in them is null or
                    // empty, so the result always holds at least four items.
                    Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                    item.clicktitle = aValue.ClickTitle1;
                    item.description = aValue.Description1;
                    item.text = aValue.Text1;
                    item.title = aValue.Title1;
                    item.url = aValue.Url1;
                    aResult.Add(item);

                    // Strings are compared by value, so a field that changed from null to empty,
                    // or the reverse, still counts as an edit.
                    if (aValue.ClickTitle1 != aValue.ClickTitle1Bak)
                    {
                        // Modfs is only appended to and never cleared here, so calling this twice
                        // on the same record adds every change a second time.
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle1Bak,
                            ColumnAfter = aValue.ClickTitle1,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle1Column,
                        });
                    }
                    if (aValue.Description1 != aValue.Description1Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description1Bak,
                            ColumnAfter = aValue.Description1,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description1Column,
                        });
                    }
                    if (aValue.Text1 != aValue.Text1Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text1Bak,
                            ColumnAfter = aValue.Text1,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text1Column,
                        });
                    }
                    if (aValue.Title1 != aValue.Title1Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title1Bak,
                            ColumnAfter = aValue.Title1,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title1Column,
                        });
                    }
                    if (aValue.Url1 != aValue.Url1Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url1Bak,
                            ColumnAfter = aValue.Url1,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url1Column,
                        });
                    }

                    // Slot 2 follows the same pattern as slot 1: always emitted, with each changed
                    // field logged against its own column constant.
                    Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item2 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                    item2.clicktitle = aValue.ClickTitle2;
                    item2.description = aValue.Description2;
                    item2.text = aValue.Text2;
                    item2.title = aValue.Title2;
                    item2.url = aValue.Url2;
                    aResult.Add(item2);

                    if (aValue.ClickTitle2 != aValue.ClickTitle2Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle2Bak,
                            ColumnAfter = aValue.ClickTitle2,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle2Column,
                        });
                    }
                    if (aValue.Description2 != aValue.Description2Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description2Bak,
                            ColumnAfter = aValue.Description2,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description2Column,
                        });
                    }
                    if (aValue.Text2 != aValue.Text2Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text2Bak,
                            ColumnAfter = aValue.Text2,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text2Column,
                        });
                    }
                    if (aValue.Title2 != aValue.Title2Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title2Bak,
                            ColumnAfter = aValue.Title2,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title2Column,
                        });
                    }
                    if (aValue.Url2 != aValue.Url2Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url2Bak,
                            ColumnAfter = aValue.Url2,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url2Column,
                        });
                    }

                    // Slot 3 is always emitted and its edits are always recorded, the same as
                    // slots 1 and 2.
                    Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item3 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                    item3.clicktitle = aValue.ClickTitle3;
                    item3.description = aValue.Description3;
                    item3.text = aValue.Text3;
                    item3.title = aValue.Title3;
                    item3.url = aValue.Url3;
                    aResult.Add(item3);

                    if (aValue.ClickTitle3 != aValue.ClickTitle3Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle3Bak,
                            ColumnAfter = aValue.ClickTitle3,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle3Column,
                        });
                    }
                    if (aValue.Description3 != aValue.Description3Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description3Bak,
                            ColumnAfter = aValue.Description3,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description3Column,
                        });
                    }
                    if (aValue.Text3 != aValue.Text3Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text3Bak,
                            ColumnAfter = aValue.Text3,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text3Column,
                        });
                    }
                    if (aValue.Title3 != aValue.Title3Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title3Bak,
                            ColumnAfter = aValue.Title3,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title3Column,
                        });
                    }
                    if (aValue.Url3 != aValue.Url3Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url3Bak,
                            ColumnAfter = aValue.Url3,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url3Column,
                        });
                    }

                    // Slot 4 is the last slot that is emitted unconditionally.
                    Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item4 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                    item4.clicktitle = aValue.ClickTitle4;
                    item4.description = aValue.Description4;
                    item4.text = aValue.Text4;
                    item4.title = aValue.Title4;
                    item4.url = aValue.Url4;
                    aResult.Add(item4);

                    if (aValue.ClickTitle4 != aValue.ClickTitle4Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle4Bak,
                            ColumnAfter = aValue.ClickTitle4,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle4Column,
                        });
                    }
                    if (aValue.Description4 != aValue.Description4Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description4Bak,
                            ColumnAfter = aValue.Description4,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description4Column,
                        });
                    }
                    if (aValue.Text4 != aValue.Text4Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text4Bak,
                            ColumnAfter = aValue.Text4,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text4Column,
                        });
                    }
                    if (aValue.Title4 != aValue.Title4Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title4Bak,
                            ColumnAfter = aValue.Title4,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title4Column,
                        });
                    }
                    if (aValue.Url4 != aValue.Url4Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url4Bak,
                            ColumnAfter = aValue.Url4,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url4Column,
                        });
                    }

                    // If any field of slot 6 has content, both slot 5 and slot 6 are emitted, even
                    // when slot 5 is entirely empty. This keeps slot 6 at index 5 of the result.
                    // For example, with only Url6 set, the result has six items and the fifth is
                    // blank.
                    if (!string.IsNullOrEmpty(aValue.ClickTitle6) || !string.IsNullOrEmpty(aValue.Description6) || !string.IsNullOrEmpty(aValue.Text6) || !string.IsNullOrEmpty(aValue.Title6) || !string.IsNullOrEmpty(aValue.Url6))
                    {
                        // Slot 5 is added before slot 6 so the positions in the result match the
                        // slot numbers.
                        Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item5 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                        item5.clicktitle = aValue.ClickTitle5;
                        item5.description = aValue.Description5;
                        item5.text = aValue.Text5;
                        item5.title = aValue.Title5;
                        item5.url = aValue.Url5;
                        aResult.Add(item5);

                        // Slot 6 is emitted only in this branch.
                        Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item6 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                        item6.clicktitle = aValue.ClickTitle6;
                        item6.description = aValue.Description6;
                        item6.text = aValue.Text6;
                        item6.title = aValue.Title6;
                        item6.url = aValue.Url6;
                        aResult.Add(item6);
                    }
                    else if (!string.IsNullOrEmpty(aValue.ClickTitle5) || !string.IsNullOrEmpty(aValue.Description5) || !string.IsNullOrEmpty(aValue.Text5) || !string.IsNullOrEmpty(aValue.Title5) || !string.IsNullOrEmpty(aValue.Url5))
                    {
                        // Slot 6 is empty here, so slot 5 alone is emitted when any of its fields
                        // has content. The result then has five items.
                        Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem item5 = new Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem();
                        item5.clicktitle = aValue.ClickTitle5;
                        item5.description = aValue.Description5;
                        item5.text = aValue.Text5;
                        item5.title = aValue.Title5;
                        item5.url = aValue.Url5;
                        aResult.Add(item5);
                    }

                    // Slot 5 and slot 6 edits are recorded whether or not the slot is emitted, so
                    // a cleared slot is recorded too.
                    if (aValue.ClickTitle5 != aValue.ClickTitle5Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle5Bak,
                            ColumnAfter = aValue.ClickTitle5,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle5Column,
                        });
                    }
                    if (aValue.Description5 != aValue.Description5Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description5Bak,
                            ColumnAfter = aValue.Description5,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description5Column,
                        });
                    }
                    if (aValue.Text5 != aValue.Text5Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text5Bak,
                            ColumnAfter = aValue.Text5,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text5Column,
                        });
                    }
                    if (aValue.Title5 != aValue.Title5Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title5Bak,
                            ColumnAfter = aValue.Title5,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title5Column,
                        });
                    }
                    if (aValue.Url5 != aValue.Url5Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url5Bak,
                            ColumnAfter = aValue.Url5,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url5Column,
                        });
                    }

                    if (aValue.ClickTitle6 != aValue.ClickTitle6Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.ClickTitle6Bak,
                            ColumnAfter = aValue.ClickTitle6,
                            Column = Editor.Domain.EditorDB.JW_Lists.ClickTitle6Column,
                        });
                    }
                    if (aValue.Description6 != aValue.Description6Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Description6Bak,
                            ColumnAfter = aValue.Description6,
                            Column = Editor.Domain.EditorDB.JW_Lists.Description6Column,
                        });
                    }
                    if (aValue.Text6 != aValue.Text6Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Text6Bak,
                            ColumnAfter = aValue.Text6,
                            Column = Editor.Domain.EditorDB.JW_Lists.Text6Column,
                        });
                    }
                    if (aValue.Title6 != aValue.Title6Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Title6Bak,
                            ColumnAfter = aValue.Title6,
                            Column = Editor.Domain.EditorDB.JW_Lists.Title6Column,
                        });
                    }
                    if (aValue.Url6 != aValue.Url6Bak)
                    {
                        aValue.Modfs.Add(new Editor.Domain.Common.ModfColumn()
                        {
                            ColumnBefore = aValue.Url6Bak,
                            ColumnAfter = aValue.Url6,
                            Column = Editor.Domain.EditorDB.JW_Lists.Url6Column,
                        });
                    }
                }
                // Holds 4, 5 or 6 items. Five items only when slot 5 has content and slot 6 is
                // empty. Six items whenever slot 6 has any content.
                return aResult;
            }
            catch(Exception ex)
            {
                // The record may already hold some Modfs entries added before the failure.
                App.Logging.LogContext.GetLogger().Print.Error("更新[BLists]数据字段时错误", ex);
                return null;
            }
        }


        // EditPause is written for another product's tables (JW_ZiDingYi_TiWen, DBListsDAL, EPause.A_交稿模式/B_封面模式,
        // EJiaogao), which no part holds under any name, and nothing calls it: it stays out of the build.
#if LISTS_ZIDINGYI_TIWEN
        /// <summary>
        /// Applies one EPause mode to every selected UUID in parallel batches inside a single write
        /// transaction. Returns true only after both the database and the tree status have been
        /// committed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectedUuid, Editor.Domain.CommEnum.EPause aData)
        {
            // The transaction is opened before the try block, so the finally block releases the
            // writer on every path, including the cancel return.
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Tree edit status is committed only after the database commit succeeds, so the tree
            // never reflects changes that were rolled back.
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
            try
            {
                // Checks for cancellation before any batch starts work.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // The selected columns are given to the DAL, which reads them for every UUID in a
                // batch.
                Editor.Domain.SQL.Model.SqlColumn[] _SelectColumns = new Editor.Domain.SQL.Model.SqlColumn[]
                {
                new Editor.Domain.SQL.Model.SqlColumn(){ ColumnName="UUID" , TableName= Editor.Domain.EditorDB.JW_Lists.TableName},
                new Editor.Domain.SQL.Model.SqlColumn(){ ColumnName="JW_Text" , TableName= Editor.Domain.EditorDB.JW_Lists.TableName},
                new Editor.Domain.SQL.Model.SqlColumn(){ ColumnName="JW_Text" , TableName= Editor.Domain.EditorDB.JW_Lists.TableName},
                };
                // These are the target columns written for each copied row. The DAL is expected to
                // match them up with the selected columns.
                string[] _UpdateColumns = new string[] { "ZiDingYi_TiWen", "JW_Text", "UUIDtemp" };
                // One timestamp is taken up front so that every batch writes the same update time.
                DateTime _UpdateTime = DateTime.Now;

                // These counters are set but not changed by the loop below.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Every batch chooses its case from this copy, taken before any callback runs.
                Editor.Domain.CommEnum.EPause _Mode = aData;
                // The UUID list is split into chunks of EditorConfig.TaskCount, and each chunk
                // runs as one parallel task on the shared writer and transaction. For example, 250
                // UUIDs with a TaskCount of 100 give chunks of 100, 100 and 50.
                Parallel.ForEach(Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Domain.Config.EditorConfig.TaskCount), keys =>
                {
                    // Each batch checks for cancellation on its own. A batch that starts after a
                    // cancel marks the whole run as failed instead of writing anything.
                    if (!aComm.IsCancel)
                    {
                        switch (_Mode)
                        {
                            // Submission mode: rows are copied through
                            // EditListCopyArrangementText, and the callback decides each row from
                            // the configured JiaogaoMoshi.
                            case Domain.CommEnum.EPause.A_交稿模式:
                                {
                                    var _List = Editor.DalSQLite.EditorDB.DBListsDAL.EditListCopyArrangementText(_DBHelper.Writer, _UpdateColumns, _SelectColumns, keys, arr =>
                                    {
                                        // The configuration is read inside the callback, so each
                                        // call uses the current ConfigHelper instance.
                                        Editor.Domain.Config.Econfig _Config = Domain.Config.ConfigHelper.Instance;
                                        switch (_Config.JiaogaoMoshi)
                                        {
                                            // Under 默认, 内页, 内页_预排 and 封面, an A_交稿模式 request is
                                            // switched to C_默认, and the callback returns false.
                                            case Domain.CommEnum.EJiaogao.默认:
                                                {
                                                    switch (aData)
                                                    {
                                                        // aData is the method parameter captured by the
                                                        // lambda, so assigning it here changes the value
                                                        // that later callbacks see.
                                                        case Domain.CommEnum.EPause.A_交稿模式:
                                                            aData = Domain.CommEnum.EPause.C_默认;
                                                            break;

                                                        // B_封面模式 makes the callback return true under every
                                                        // configured mode.
                                                        case Domain.CommEnum.EPause.B_封面模式:
                                                            return true;
                                                    }
                                                }
                                                break;

                                            case Domain.CommEnum.EJiaogao.内页:
                                                switch (aData)
                                                {
                                                    case Domain.CommEnum.EPause.A_交稿模式:
                                                        aData = Domain.CommEnum.EPause.C_默认;
                                                        break;

                                                    case Domain.CommEnum.EPause.B_封面模式:
                                                        return true;
                                                }
                                                break;

                                            case Domain.CommEnum.EJiaogao.内页_预排:
                                                {
                                                    switch (aData)
                                                    {
                                                        case Domain.CommEnum.EPause.A_交稿模式:
                                                            aData = Domain.CommEnum.EPause.C_默认;
                                                            break;

                                                        case Domain.CommEnum.EPause.B_封面模式:
                                                            return true;
                                                    }
                                                }
                                                break;

                                            case Editor.Domain.CommEnum.EJiaogao.封面:
                                                switch (aData)
                                                {
                                                    case Domain.CommEnum.EPause.A_交稿模式:
                                                        aData = Domain.CommEnum.EPause.C_默认;
                                                        break;

                                                    case Domain.CommEnum.EPause.B_封面模式:
                                                        return true;

                                                }
                                                break;

                                            // Under ISBN, A_交稿模式 is left unchanged and the
                                            // callback returns false.
                                            case Editor.Domain.CommEnum.EJiaogao.ISBN:
                                                switch (aData)
                                                {
                                                    case Domain.CommEnum.EPause.A_交稿模式:
                                                        break;

                                                    case Domain.CommEnum.EPause.B_封面模式:
                                                        return true;
                                                }
                                                break;
                                        }

                                        // Any mode or EPause value not listed above also returns
                                        // false.
                                        return false;
                                    });
                                    // BulkInsert runs only when the DAL produced rows. Both a null
                                    // result and an empty result skip the insert.
                                    if (_List != null && _List.Count > 0)
                                    {
                                        // All batches insert into JW_ZiDingYi_TiWen through the
                                        // same writer and with the same _UpdateTime.
                                        _DBHelper.Writer.BulkInsert<Editor.Domain.EditorDB.JW_ZiDingYi_TiWen>(Editor.Domain.EditorDB.JW_ZiDingYi_TiWen.TableName, _List, _UpdateTime);
                                    }
                                    break;
                                }
                            // Cover mode: rows are copied through EditListCopyArrangementText1
                            // with a callback that always returns false.
                            case Domain.CommEnum.EPause.B_封面模式:
                                {
                                    var _List = Editor.DalSQLite.EditorDB.DBListsDAL.EditListCopyArrangementText1(_DBHelper.Writer, _UpdateColumns, _SelectColumns, keys, arr =>
                                    {
                                        return false;
                                    });
                                    if (_List != null && _List.Count > 0)
                                    {
                                        _DBHelper.Writer.BulkInsert<Editor.Domain.EditorDB.JW_ZiDingYi_TiWen>(Editor.Domain.EditorDB.JW_ZiDingYi_TiWen.TableName, _List, _UpdateTime);
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // This flag is only ever set to false, so when several tasks write it
                        // concurrently they all store the same value.
                        _TaskResult = false;
                    }
                });
                // A cancel that arrives after the last batch has finished still rolls back
                // everything the batches wrote.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database is committed before the tree status, so a failure in the tree
                // status commit still leaves the database changes in place.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback covers the partial writes of every batch, because all batches share
                // one transaction.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released whether the method commits, rolls back, or returns early.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

    }

}
