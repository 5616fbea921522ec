using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        // EditPause, EditDefault, EditDelete3And4 and AddTrackPara (and DelTrackPara below) are written over another
        // product's data layer and columns: EditorCommFactory.SelectByPageSql, SqlBuilder/EColumn<>/SqlInfo, VariantHelper,
        // MShortGuides(DataRow), SGHelper/EDataHelper, the Mode/Trial/Valud/IsValid/Name1-14/IDCode/T_Uuid columns and
        // Url51-64/Name61-74; this product runs these jobs through the contexts of BShortGuides.QuickEditContexts/.DeleteCopyContexts.
#if SHORTGUIDES_COMM_FACTORY
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool flag = aComm.IsCancel;
                bool result;
                if (flag)
                {
                    result = false;
                }
                else
                {
                    SqlColumn[] _SelectColumns = new SqlColumn[]
                    {
                        new SqlColumn
                        {
                            ColumnName = "T_Uuid",
                            TableName = JW_ShortGuides.TableName
                        },
                        new SqlColumn
                        {
                            ColumnName = "Pause",
                            TableName = JW_ShortGuides.TableName
                        },
                        new SqlColumn
                        {
                            ColumnName = "IsValid",
                            TableName = JW_ShortGuides.TableName
                        },
                        new SqlColumn
                        {
                            ColumnName = "UpdateTime",
                            TableName = JW_ShortGuides.TableName
                        }
                    };
                    string[] _UpdateColumns = new string[]
                    {
                        "Pause",
                        "IsValid",
                        "UpdateTime"
                    };
                    DateTime _UpdateTime = DateTime.Now;
                    int _TaskTotalCount = aSelectedUuid.Count;
                    int _TaskCurrentCount = 0;
                    bool _TaskResult = true;

                    // The ids are split into chunks of EditorConfig.TaskCount, and each chunk runs
                    // on its own worker while all writes go through one shared _DBHelper
                    // transaction. _TaskResult is a plain shared flag, so a worker may not see
                    // another worker's failure until its own next check.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> aSplitedUuid)
                    {
                        int num = 0;
                        int aPageSize = EditorConfig.DBSelectCount;
                        bool flag3;
                        do
                        {
                            // The select goes through a builder keyed to EditorCenterDB, but it
                            // runs on a DBHelper for aKey, so the key only affects how the SQL
                            // text is built. The read also uses a new helper, not the one holding
                            // the transaction.
                            SqlInfo sqlInfo = new SqlBuilder(EditorCenterDB.GetKey(), null).FROM(_SelectColumns).WHERE(((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid")).In(aSplitedUuid.Skip(num).Take(aPageSize))).Build();
                            DataTable dataTable = new DBHelper(aKey).ExecDataTable(sqlInfo);
                            DataRow[] array = ((dataTable != null) ? dataTable.Select() : null);
                            // Progress counts rows actually fetched, not ids requested, so ids
                            // with no matching row keep it from ever reaching 1.0. The shared
                            // counter is bumped with Interlocked because several chunks run at
                            // once, but the Progress and ProgressText writes that follow are not
                            // synchronised and may interleave.
                            Interlocked.Add(ref _TaskCurrentCount, (array != null) ? array.Length : 0);
                            // The multiply by 1.0 forces floating-point division. For example, 250
                            // of 1000 gives 0.25 instead of the integer result 0.
                            aComm.Progress = _TaskCurrentCount * 1.0 / _TaskTotalCount;
                            aComm.ProgressText = string.Format("{0} {1}/{2}", LanguageFactory.GetString("UIPause", ""), _TaskCurrentCount, _TaskTotalCount);
                            bool flag4 = array == null || array.Length == 0 || aComm.IsCancel || !_TaskResult;
                            if (flag4)
                            {
                                break;
                            }
                            DataRow[] array2 = array;
                            for (int i = 0; i < array2.Length; i++)
                            {
                                DataRow aRow = array2[i];
                                // With the first pause value, a row whose stored Pause is 0 is
                                // left alone if it is already valid. Otherwise IsValid becomes
                                // true, and a row with any non-zero Pause becomes invalid.
                                bool flag5 = aData == JW_ShortGuides._Pause.First;
                                if (flag5)
                                {
                                    bool flag6 = VariantHelper.ToUInt32(aRow["Pause"]) == 0U;
                                    if (flag6)
                                    {
                                        bool flag7 = VariantHelper.ToBool(aRow["IsValid"]);
                                        if (flag7)
                                        {
                                            continue;
                                        }
                                        aRow["IsValid"] = true;
                                    }
                                    else
                                    {
                                        aRow["IsValid"] = false;
                                    }
                                }
                                else
                                {
                                    // For any other pause value, the row becomes invalid whatever
                                    // its IsValid is now.
                                    bool flag8 = VariantHelper.ToBool(aRow["IsValid"]);
                                    if (flag8)
                                    {
                                        aRow["IsValid"] = false;
                                    }
                                    else
                                    {
                                        aRow["IsValid"] = false;
                                    }
                                }
                                // Pause is written even when the new value equals the old one, so
                                // UpdateTime changes on every row that reaches this point.
                                aRow["Pause"] = (int)aData;
                                aRow["UpdateTime"] = _UpdateTime;
                                SqlInfo sqlInfo2 = new SqlBuilder(aKey, null).UPDATE(JW_ShortGuides.TableName).SET(_UpdateColumns, aRow).WHERE((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid") == VariantHelper.ToInt64(aRow["T_Uuid"])).Build();
                                // An update that touches zero rows is treated as a failure and
                                // reported with the message "timeout". It stops this chunk and,
                                // through the check after the loop, the whole batch.
                                int num2 = _DBHelper.Exec(sqlInfo2);
                                bool flag9 = num2 > 0;
                                if (flag9)
                                {
                                    _TreeStatus.SetShortGuidesModify(VariantHelper.ToInt64(aRow["T_Uuid"]));
                                }
                                else
                                {
                                    _TaskResult = false;
                                    aComm.ExeResult = false;
                                    aComm.ExeMessage = "timeout";
                                }
                                bool flag10 = _TaskResult;
                                if (!flag10)
                                {
                                    break;
                                }
                            }
                            // The page offset moves through this chunk's id list, not through the
                            // table. Each query asks for at most aPageSize of the chunk's ids, so
                            // an id that matches no row is dropped without error.
                            num += aPageSize;
                            // A short page means this chunk's ids are used up. An exactly full
                            // last page costs one extra query, which comes back empty and ends the
                            // loop through the break above.
                            flag3 = (array.Length == aPageSize);
                        }
                        while (flag3);
                    });
                    bool flag2 = aComm.IsCancel || !_TaskResult;
                    if (flag2)
                    {
                        // The tree edit marks are only committed after the database commit, so
                        // marks gathered by a rolled-back run are never published.
                        _DBHelper.Rollback();
                        result = false;
                    }
                    else
                    {
                        _DBHelper.Commit();
                        _TreeStatus.Commit();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                // The writer is released on every exit path, including an early cancel and an
                // exception, because the transaction was begun before the try.
                _DBHelper.ReleaseWriter();
            }
            // Reached only after an exception, which has already rolled back and been logged.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool flag = aComm.IsCancel;
                bool result;
                if (flag)
                {
                    result = false;
                }
                else
                {
                    // The SET uses these columns from aRow, not from oModel. Whatever the model
                    // changed reaches the database only if MShortGuides writes back into the
                    // DataRow it was built from.
                    List<string> _UpdateColumns = new List<string>
                    {
                        aColumn,
                        "UpdateTime",
                        "Valud",
                        "IsValid"
                    };
                    DateTime _UpdateTime = DateTime.Now;
                    int _TaskTotalCount = aSelectedUuid.Count;
                    int _TaskCurrentCount = 0;
                    bool _TaskResult = true;

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> aSplitedUuid)
                    {
                        int num = 0;
                        int aPageSize = EditorConfig.DBSelectCount;
                        bool flag3;
                        do
                        {
                            // Only aColumn is asked of the paging query, yet the loop reads Pause,
                            // Mode and Trial through the model. Which columns actually come back
                            // depends on SelectByPageSql.
                            DataTable dataTable = new EditorCommFactory(aKey).SelectByPageSql(aSplitedUuid, num, aPageSize, aColumn);
                            DataRow[] array = ((dataTable != null) ? dataTable.Select() : null);
                            Interlocked.Add(ref _TaskCurrentCount, (array != null) ? array.Length : 0);
                            aComm.Progress = _TaskCurrentCount * 1.0 / _TaskTotalCount;
                            aComm.ProgressText = string.Format("{0} {1}/{2}", LanguageFactory.GetString("UIChange", ""), _TaskCurrentCount, _TaskTotalCount);
                            bool flag4 = array == null || array.Length == 0 || aComm.IsCancel || !_TaskResult;
                            if (flag4)
                            {
                                break;
                            }
                            DataRow[] array2 = array;
                            for (int i = 0; i < array2.Length; i++)
                            {
                                DataRow aRow = array2[i];
                                var oModel = new MShortGuides(aRow);
                                var iData= aData.Trim();
                                switch (aColumn)
                                {
                                    case "OrderBy":
                                        // OrderBy, Mode and Pause are converted with
                                        // VariantHelper, while the Name, Url and Remark columns
                                        // take the trimmed text as it is.
                                        oModel.OrderBy = VariantHelper.ToInt32(iData);
                                        break;
                                    case "IDCode":
                                        oModel.IDCode = VariantHelper.ToString(iData);
                                        break;
                                    case "Name":
                                        oModel.Name = iData;
                                        break;
                                    case "Name2":
                                        oModel.Name2 = iData;
                                        break;
                                    case "Name3":
                                        oModel.Name3 = iData;
                                        break;
                                    case "Name4":
                                        oModel.Name4 = iData;
                                        break;
                                    case "Name5":
                                        oModel.Name5 = iData;
                                        break;
                                    case "Name6":
                                        oModel.Name6 = iData;
                                        break;
                                    case "Name7":
                                        oModel.Name7 = iData;
                                        break;
                                    case "Name8":
                                        oModel.Name8 = iData;
                                        break;
                                    case "Name9":
                                        oModel.Name9 = iData;
                                        break;
                                    case "Name10":
                                        oModel.Name10 = iData;
                                        break;
                                    case "Name11":
                                        oModel.Name11 = iData;
                                        break;
                                    case "Name12":
                                        oModel.Name12 = iData;
                                        break;
                                    case "Name13":
                                        oModel.Name13 = iData;
                                        break;
                                    case "Name14":
                                        oModel.Name14 = iData;
                                        break;
                                    case "Url11":
                                        oModel.Url11 = iData;
                                        break;
                                    case "Url12":
                                        oModel.Url12 = iData;
                                        break;
                                    case "Url13":
                                        oModel.Url13 = iData;
                                        break;
                                    case "Url14":
                                        oModel.Url14 = iData;
                                        break;
                                    case "Url21":
                                        oModel.Url21 = iData;
                                        break;
                                    case "Url22":
                                        oModel.Url22 = iData;
                                        break;
                                    case "Url23":
                                        oModel.Url23 = iData;
                                        break;
                                    case "Url24":
                                        oModel.Url24 = iData;
                                        break;
                                    case "Url31":
                                        oModel.Url31 = iData;
                                        break;
                                    case "Url32":
                                        oModel.Url32 = iData;
                                        break;
                                    case "Url33":
                                        oModel.Url33 = iData;
                                        break;
                                    case "Url34":
                                        oModel.Url34 = iData;
                                        break;
                                    case "Mode":
                                        oModel.Mode = VariantHelper.ToUInt32(iData);
                                        break;
                                    case "Pause":
                                        oModel.Pause = VariantHelper.ToUInt32(iData);
                                        break;
                                    case "Remark":
                                        oModel.Remark = iData;
                                        break;

                                }
                                oModel.UpdateTime = _UpdateTime;
                                // Valud is 2 when Pause, Mode and Trial are all 1, 1 when Pause
                                // and Mode are 1 but Trial is not, and 0 in every other case.
                                oModel.Valud = (oModel.Pause == 1 ? (oModel.Mode == 1 ? oModel.Trial == 1 ? 2 : 1 : 0) : 0);
                                // IsValid depends only on the untrimmed aData equalling the
                                // literal "启用", not on the column being edited. Any other input
                                // writes false.
                                oModel.IsValid = aData == "启用"? true : false;
                                WhenIDModify(aKey, oModel);

                                SqlInfo sqlInfo2 = new SqlBuilder(aKey).UPDATE(JW_ShortGuides.TableName).SET(_UpdateColumns, aRow).WHERE((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid") == VariantHelper.ToInt64(aRow["T_Uuid"])).Build();
                                int num2 = _DBHelper.Exec(sqlInfo2);
                                bool flag9 = num2 > 0;
                                if (flag9)
                                {
                                    _TreeStatus.SetShortGuidesModify(VariantHelper.ToInt64(aRow["T_Uuid"]));
                                }
                                else
                                {
                                    _TaskResult = false;
                                    aComm.ExeResult = false;
                                    aComm.ExeMessage = "timeout";
                                }
                                bool flag10 = _TaskResult;
                                if (!flag10)
                                {
                                    break;
                                }
                            }
                            num += aPageSize;
                            flag3 = (array.Length == aPageSize);
                        }
                        while (flag3);
                    });
                    bool flag2 = aComm.IsCancel || !_TaskResult;
                    if (flag2)
                    {
                        _DBHelper.Rollback();
                        result = false;
                    }
                    else
                    {
                        _DBHelper.Commit();
                        _TreeStatus.Commit();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDelete3And4(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool flag = aComm.IsCancel;
                bool result;
                if (flag)
                {
                    result = false;
                }
                else
                {
                    List<string> _UpdateColumns = new List<string>
                    {
                        "Url31",
                        "Url32",
                        "Url33",
                        "Url34",
                        "Url41",
                        "Url42",
                        "Url43",
                        "Url44",
                        "Url51",
                        "Url52",
                        "Url53",
                        "Url54",
                        "Url61",
                        "Url62",
                        "Url63",
                        "Url64",
                        "Name61",
                        "Name62",
                        "Name63",
                        "Name64",
                        "Name71",
                        "Name72",
                        "Name73",
                        "Name74",
                        "UpdateTime",
                        "Valud",
                        "IsValid"
                    };
                    DateTime _UpdateTime = DateTime.Now;
                    int _TaskTotalCount = aSelectedUuid.Count;
                    int _TaskCurrentCount = 0;
                    bool _TaskResult = true;

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), delegate (List<long> aSplitedUuid)
                    {
                        int num = 0;
                        int aPageSize = EditorConfig.DBSelectCount;
                        bool flag3;
                        do
                        {
                            // "*" loads every column, because the model built below and the Valud
                            // calculation need Pause, Mode, Trial and the remaining links.
                            DataTable dataTable = new EditorCommFactory(aKey).SelectByPageSql(aSplitedUuid, num, aPageSize, "*");
                            DataRow[] array = ((dataTable != null) ? dataTable.Select() : null);
                            // Unlike the other methods, this loop ends only on an empty page, a
                            // cancel or a failure, so every chunk always runs one last query that
                            // comes back empty. It also reports no progress.
                            flag3 = (array == null || array.Length == 0 || aComm.IsCancel || !_TaskResult);
                            if (!flag3)
                            {
                                DataRow[] array2 = array;
                                for (int i = 0; i < array2.Length; i++)
                                {
                                    DataRow aRow = array2[i];
                                    aRow["Url31"] = "";
                                    aRow["Url32"] = "";
                                    aRow["Url33"] = "";
                                    aRow["Url34"] = "";
                                    aRow["Url41"] = "";
                                    aRow["Url42"] = "";
                                    aRow["Url43"] = "";
                                    aRow["Url44"] = "";
                                    aRow["Url51"] = "";
                                    aRow["Url52"] = "";
                                    aRow["Url53"] = "";
                                    aRow["Url54"] = "";
                                    aRow["Url61"] = "";
                                    aRow["Url62"] = "";
                                    aRow["Url63"] = "";
                                    aRow["Url64"] = "";
                                    aRow["Name61"] = "";
                                    aRow["Name62"] = "";
                                    aRow["Name63"] = "";
                                    aRow["Name64"] = "";
                                    aRow["Name71"] = "";
                                    aRow["Name72"] = "";
                                    aRow["Name73"] = "";
                                    aRow["Name74"] = "";
                                    aRow["UpdateTime"] = _UpdateTime;
                                    // The model is built after the blanking, so ValidUrl judges
                                    // the row without its level-3 and level-4 links.
                                    var oModel = new MShortGuides(aRow);
                                    string valid = SGHelper.ValidUrl(oModel);
                                    long valud = EDataHelper.GetValud(VariantHelper.ToInt64(aRow["Pause"]), VariantHelper.ToInt32(aRow["Mode"]), VariantHelper.ToInt32(aRow["Trial"]), valid);
                                    aRow["Valud"] = valud;
                                    aRow["IsValid"] = EDataHelper.GetIsValid(valud);
                                    WhenIDModify(aKey, oModel);
                                    SqlInfo sqlInfo = new SqlBuilder(aKey).UPDATE(JW_ShortGuides.TableName).SET(_UpdateColumns, aRow).WHERE((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid") == VariantHelper.ToInt64(aRow["T_Uuid"])).Build();
                                    int num2 = _DBHelper.Exec(sqlInfo);
                                    bool flag4 = num2 > 0;
                                    if (flag4)
                                    {
                                        _TreeStatus.SetShortGuidesModify(VariantHelper.ToInt64(aRow["T_Uuid"]), _UpdateTime);
                                    }
                                    else
                                    {
                                        _TaskResult = false;
                                        aComm.ExeResult = false;
                                        aComm.ExeMessage = "timeout";
                                    }
                                    bool flag5 = _TaskResult;
                                    if (!flag5)
                                    {
                                        break;
                                    }
                                }
                            }
                            num += aPageSize;
                        }
                        while (!flag3);
                    });
                    bool flag2 = aComm.IsCancel || !_TaskResult;
                    if (flag2)
                    {
                        _DBHelper.Rollback();
                        result = false;
                    }
                    else
                    {
                        _DBHelper.Commit();
                        _TreeStatus.Commit();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool flag = aCommand.IsCancel;
                bool result;
                if (flag)
                {
                    result = false;
                }
                else
                {
                    string[] _UpdateColumn = new string[]
                    {
                        "Url11",
                        "Url12",
                        "Url13",
                        "Url14",
                        "Url21",
                        "Url22",
                        "Url23",
                        "Url24",
                        "Url31",
                        "Url32",
                        "Url33",
                        "Url34",
                        "UpdateTime",
                        "Valud",
                        "IsValid"
                    };
                    List<string> _ValidColumns = new List<string>
                    {
                        "Url11",
                        "Url12",
                        "Url13",
                        "Url14",
                        "Url21",
                        "Url22",
                        "Url23",
                        "Url24",
                        "Url31",
                        "Url32",
                        "Url33",
                        "Url34"
                    };
                    // These lines only index element 0 and discard it, so an empty allow-domain
                    // list throws here. That lands in the catch, which rolls back before any row
                    // is touched.
                    _ = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                    _ = AllowDomainFactory.GetMobileAllowDomain(aKey)[0];
                    // Each parameter string comes from formatting DefaultXLPara with the database
                    // key and the PIDEnum value for that platform, so the PC and mobile variants
                    // differ only in that value.
                    string _PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)PIDEnum.PC);
                    string _MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, (int)PIDEnum.Mobile);
                    DateTime _UpdateTime = DateTime.Now;
                    int _TaskTotalCount = aUUIDs.Count;
                    int _TaskCurrentCount = 0;
                    bool _TaskResult = true;

                    // At most 8 chunks run at a time, even when more chunks exist.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                    {
                        MaxDegreeOfParallelism = 8
                    }, delegate (List<long> aSplitedUuid)
                    {
                        int num = 0;
                        int aPageSize = EditorConfig.DBSelectCount;
                        bool flag3;
                        do
                        {
                            DataTable dataTable = new EditorCommFactory(aKey).SelectByPageSql(aSplitedUuid, num, aPageSize, "*");
                            DataRow[] array = ((dataTable != null) ? dataTable.Select() : null);
                            Interlocked.Add(ref _TaskCurrentCount, (array != null) ? array.Length : 0);
                            aCommand.Progress = _TaskCurrentCount * 1.0 / _TaskTotalCount;
                            aCommand.ProgressText = string.Format("{0} {1}/{2}", LanguageFactory.GetString("UIAddTrackPara", ""), _TaskCurrentCount, _TaskTotalCount);
                            bool flag4 = array == null || array.Length == 0 || aCommand.IsCancel || !_TaskResult;
                            if (flag4)
                            {
                                break;
                            }
                            DataRow[] array2 = array;
                            for (int i = 0; i < array2.Length; i++)
                            {
                                DataRow dataRow = array2[i];
                                var mshortGuides = new MShortGuides(dataRow);
                                // The PC and mobile parameters are applied one after the other to
                                // the same model, so a URL can receive both. The empty domain
                                // argument is not used by UpdateUrlFields.
                                bool flag5 = BShortGuides.UpdateUrlFields(mshortGuides, _ValidColumns, _PCPara, string.Empty);
                                bool flag6 = BShortGuides.UpdateUrlFields(mshortGuides, _ValidColumns, _MPara, string.Empty);
                                bool flag7 = flag5 || flag6;
                                if (flag7)
                                {
                                    // UpdateTime in the model changes only when some URL actually
                                    // changed, but every row is still written and marked with
                                    // _UpdateTime in the tree status.
                                    mshortGuides.UpdateTime = _UpdateTime;
                                }
                                string valid = SGHelper.ValidUrl(mshortGuides);
                                long valud = EDataHelper.GetValud(mshortGuides.Pause, mshortGuides.Mode, mshortGuides.Trial, valid);

                                mshortGuides.IsValid = EDataHelper.GetIsValid(valud);
                                mshortGuides.Valud = valud;
                                BShortGuides.WhenIDModify(aKey, mshortGuides);
                                // Values come from mshortGuides.ToParameters(), not from the
                                // DataRow, so the model's edits are what get written here.
                                SqlInfo sqlInfo = new SqlBuilder(aKey).UPDATE(JW_ShortGuides.TableName).SET(_UpdateColumn, mshortGuides.ToParameters()).WHERE((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid") == VariantHelper.ToInt64(dataRow["T_Uuid"])).Build();
                                int num2 = _DBHelper.Exec(sqlInfo);
                                bool flag9 = num2 > 0;
                                if (flag9)
                                {
                                    _TreeStatus.SetShortGuidesModify(VariantHelper.ToInt64(dataRow["T_Uuid"]), _UpdateTime);
                                }
                                else
                                {
                                    _TaskResult = false;
                                    aCommand.ExeResult = false;
                                    aCommand.ExeMessage = "timeout";
                                }
                                bool flag10 = _TaskResult;
                                if (!flag10)
                                {
                                    break;
                                }
                            }
                            num += aPageSize;
                            flag3 = (array.Length == aPageSize);
                        }
                        while (flag3);
                    });
                    bool flag2 = aCommand.IsCancel || !_TaskResult;
                    if (flag2)
                    {
                        _DBHelper.Rollback();
                        result = false;
                    }
                    else
                    {
                        _DBHelper.Commit();
                        _TreeStatus.Commit();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(LanguageFactory.GetString("UIAddTrackPara", ""), ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return false;
        }

#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool UpdateUrlFields(MShortGuides aShortGuides, List<string> aValColumns, string aPara, string aDomain)
        {
            try
            {
                bool flag = false;
                if (aShortGuides == null)
                {
                    return false;
                }
                // Column names not in the switch are skipped silently, and the list order only
                // decides the order in which the columns are edited.
                foreach (string text in aValColumns)
                {
                    URLEditResult urlEditResult;
                    switch (text)
                    {
                        case "Url11":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url11, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url11 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url12":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url12, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url12 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url13":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url13, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url13 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url14":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url14, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url14 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url21":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url21, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url21 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url22":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url22, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url22 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url23":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url23, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url23 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url24":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url24, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url24 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url31":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url31, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url31 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url32":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url32, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url32 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url33":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url33, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url33 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                        case "Url34":
                            urlEditResult = UrlParameterEditor.AddUrlParameter(aShortGuides.Url34, aPara);
                            if (urlEditResult.Result)
                            {
                                aShortGuides.Url34 = urlEditResult.NewValue;
                                flag = true;
                            }
                            break;
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UIAddTrackPara", ex);
            }
            return false;
        }

        // DelTrackPara: as the members above (another product's data layer).
#if SHORTGUIDES_COMM_FACTORY
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                bool flag = aCommand.IsCancel;
                bool result;
                if (flag)
                {
                    result = false;
                }
                else
                {
                    string[] _UpdateColumn = new string[]
                    {
                        "Url11",
                        "Url12",
                        "Url13",
                        "Url14",
                        "Url21",
                        "Url22",
                        "Url23",
                        "Url24",
                        "Url31",
                        "Url32",
                        "Url33",
                        "Url34",
                        "UpdateTime",
                        "Valud",
                        "IsValid"
                    };
                    List<string> _ValidColumns = new List<string>
                    {
                        "Url11",
                        "Url12",
                        "Url13",
                        "Url14",
                        "Url21",
                        "Url22",
                        "Url23",
                        "Url24",
                        "Url31",
                        "Url32",
                        "Url33",
                        "Url34"
                    };
                    DateTime _UpdateTime = DateTime.Now;
                    int _TaskTotalCount = aUUIDs.Count;
                    int _TaskCurrentCount = 0;
                    bool _TaskResult = true;

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                    {
                        MaxDegreeOfParallelism = 8
                    }, delegate (List<long> aSplitedUuid)
                    {
                        int num = 0;
                        int aPageSize = EditorConfig.DBSelectCount;
                        bool flag3;
                        do
                        {
                            DataTable dataTable = new EditorCommFactory(aKey).SelectByPageSql(aSplitedUuid, num, aPageSize, "*");
                            DataRow[] array = ((dataTable != null) ? dataTable.Select() : null);
                            Interlocked.Add(ref _TaskCurrentCount, (array != null) ? array.Length : 0);
                            aCommand.Progress = _TaskCurrentCount * 1.0 / _TaskTotalCount;
                            aCommand.ProgressText = string.Format("{0} {1}/{2}", LanguageFactory.GetString("UIDelTrackPara", ""), _TaskCurrentCount, _TaskTotalCount);
                            bool flag4 = array == null || array.Length == 0 || aCommand.IsCancel || !_TaskResult;
                            if (flag4)
                            {
                                break;
                            }
                            DataRow[] array2 = array;
                            for (int i = 0; i < array2.Length; i++)
                            {
                                DataRow dataRow = array2[i];
                                var mshortGuides = new MShortGuides(dataRow);
                                // DelUrlPara runs twice on the same model, and both results are
                                // discarded.
                                _ = BShortGuides.DelUrlPara(mshortGuides, _ValidColumns);
                                _ = BShortGuides.DelUrlPara(mshortGuides, _ValidColumns);
                                // Unlike AddTrackPara, the time is set unconditionally, so every
                                // selected row gets the new UpdateTime.
                                mshortGuides.UpdateTime = _UpdateTime;
                                SqlInfo sqlInfo = new SqlBuilder(aKey).UPDATE(JW_ShortGuides.TableName).SET(_UpdateColumn, mshortGuides.ToParameters()).WHERE((EColumn<long>)SqlColumn.From(JW_ShortGuides.TableName, "T_Uuid") == VariantHelper.ToInt64(dataRow["T_Uuid"])).Build();
                                int num2 = _DBHelper.Exec(sqlInfo);
                                bool flag9 = num2 > 0;
                                if (flag9)
                                {
                                    _TreeStatus.SetShortGuidesModify(VariantHelper.ToInt64(dataRow["T_Uuid"]), _UpdateTime);
                                }
                                else
                                {
                                    _TaskResult = false;
                                    aCommand.ExeResult = false;
                                    aCommand.ExeMessage = "timeout";
                                }
                                bool flag10 = _TaskResult;
                                if (!flag10)
                                {
                                    break;
                                }
                            }
                            num += aPageSize;
                            flag3 = (array.Length == aPageSize);
                        }
                        while (flag3);
                    });
                    bool flag2 = aCommand.IsCancel || !_TaskResult;
                    if (flag2)
                    {
                        _DBHelper.Rollback();
                        result = false;
                    }
                    else
                    {
                        _DBHelper.Commit();
                        _TreeStatus.Commit();
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(LanguageFactory.GetString("UIDelTrackPara", ""), ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return false;
        }
#endif
    }
}
