/*
 * Validates a senior Android detail model against the configured export columns and runs batch
 * database updates over rows chosen by UUID. GetValidModel passes each selected column to a shared
 * validator and collects the failures, stopping at the first one unless the key asks for all.
 * SetPauseForUpdateTime and UpdateStrColumnByUuid follow one pattern: select the matching rows on
 * a single DBHelper connection and read each row into a model. Each row is changed in memory,
 * bound to an update command prepared once before the loop, optionally followed by the default-tag
 * command, recorded by group in a tree status factory and reported as progress on the TaskCommand.
 * A cancel, a failed check or an exception ends a batch early with false.
 * UpdateConflictValidByParentUuid runs one conflict-validity command on a connection the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

using Pro.Common;
using Editor.Domain.Error;
using System.ComponentModel.DataAnnotations;
using Editor.Domain.CommEnum;
using Editor.BLL.Validate.Template;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        #region 获取有效的数据
        /// <summary>
        /// 获取有效的数据
        /// </summary>
        /// <param name="aKey">获取数据的key</param>
        /// <param name="aItem">需要检查的数据</param>
        /// <param name="ValidationResultList">检验不通过的返回值</param>
        /// <param name="aValidAll">是否检查全部字段</param>
        /// <param name="aKeys">需要检查的字段</param>
        /// <param name="ignoreExistUUID">忽略存在的UUID</param>
        /// <param name="ignoreColumns">需要忽略检查的列，添加后需要在visiologiclogic里加转换器</param>
        /// <returns>全部通过返回true</returns>
        public bool GetValidModel(DBKey aKey,
                                    MSeniorAndroidDetail aItem,
                                    out List<ValidResult> ValidationResultList,
                                    out bool aValidAll,
                                    List<string> aKeys = null,
                                    long ignoreExistUUID = 0,
                                    string ignoreColumns = null)
        {
            // The out values are set before any early exit, so callers always get an empty list
            // rather than null. A null item returns false with aValidAll still false and nothing
            // validated.
            ValidationResultList = new List<ValidResult>();
            aValidAll = false;
            if (aItem == null) return false;

            // aValidAll starts as the key's setting. When true, every column is checked and all
            // failures are collected. When false, the loop stops after the first failure. It is
            // overwritten with true at the end when nothing failed.
            aValidAll = aKey.ValidAll;

            // Set once a failure is recorded in stop-at-first mode. It is read at the top of the
            // next pass, so the failing column is fully recorded before the loop ends.
            bool needBreak = false;
            #region 获取需要检查的字段

            // Runs AdejustAvailableKeys for this entity's export column data type before the
            // column list below is built from the same config object.
            AdejustAvailableKeys(FactoryEditorConfigCommon.CommonEditorConfig.ColumnDataType.ExportSeniorAndroidDetail);

            var exportColumns = FactoryEditorConfigCommon.CommonEditorConfig.Export_SeniorAndroidDetail;
            // The columns to check come from the export configuration's id list combined with the
            // caller's aKeys, which defaults to null. The switch below knows only sixteen names.
            // Any other column yields no result and counts as passed.
            var aColumns = GetMArrayItem(exportColumns.ExportColumns.IdList, aKeys);
            // ignoreColumns is a comma-separated list matched by exact, case-sensitive comparison
            // with no trimming. "Title,ShowUrl" skips both columns, but "Title, ShowUrl" skips
            // only Title because the second entry keeps its leading space.
            var checkIgnoreColumns = ignoreColumns != null;
            // When ignoreColumns is null an empty array is used, and the checkIgnoreColumns flag
            // skips the lookup altogether.
            var aIgnoreColumns = ignoreColumns?.Split(',') ?? Array.Empty<string>();
            #endregion
            // Columns are checked in the order GetMArrayItem returns them, and that order decides
            // which failure is the one reported in stop-at-first mode.
            foreach (var column in aColumns)
            {
                try
                {
                    // Checked first, so once needBreak is set no further column is considered,
                    // ignored or not.
                    if (needBreak) break;
                    // Ignored columns are skipped before validation, so they never add an entry to
                    // the result list even when their value would fail.
                    if (checkIgnoreColumns && Array.IndexOf(aIgnoreColumns, column.ToString()) >= 0) continue;
                    // Reset on each pass so a result from the previous column can never be
                    // recorded under this column's name.
                    ValidResult ValidResult = null;
                    // Each case hands the key, the property matching the column name and the name
                    // itself to SeniorAndroidDetailValidate.Validate. A name with no case leaves
                    // ValidResult null.
                    switch (column)
                    {
                        case "Title":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Title, column);
                            break;
                        case "ShowUrl":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.ShowUrl, column);
                            break;
                        case "TargetUrl":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.TargetUrl, column);
                            break;
                        case "AppnameH1":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AppnameH1, column);
                            break;
                        case "AppdescText":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AppdescText, column);
                            break;
                        case "AppTag1":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AppTag1, column);
                            break;
                        case "AppTag2":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AppTag2, column);
                            break;
                        case "AppLongDescText":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AppLongDescText, column);
                            break;
                        // The seven image columns, PicImg and Pic1Img to Pic6Img, go through the
                        // same validator one by one, each under its own column name.
                        case "PicImg":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.PicImg, column);
                            break;
                        case "Pic1Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic1Img, column);
                            break;
                        case "Pic2Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic2Img, column);
                            break;
                        case "Pic3Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic3Img, column);
                            break;
                        case "Pic4Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic4Img, column);
                            break;
                        case "Pic5Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic5Img, column);
                            break;
                        case "Pic6Img":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.Pic6Img, column);
                            break;
                        case "AndroiddownloadUrl":
                            ValidResult = SeniorAndroidDetailValidate.Validate(aKey, aItem.AndroiddownloadUrl, column);
                            break;

                    }
                    if (needBreak) break;
                    // Only a non-null result flagged IsError is kept. A null result, or one
                    // without the error flag, counts as a pass for that column.
                    if (ValidResult != null && ValidResult.IsError)
                    {
                        // The result is stamped with the item's UUID and the column name so
                        // callers can tie each failure back to a row and a field after the list is
                        // returned.
                        ValidResult.UUID = aItem.UUID;
                        ValidResult.ColumnName = column.ToString();
                        lock (ValidationResultList) ValidationResultList.Add(ValidResult);

                        // In stop-at-first mode this flag ends the loop at the start of the next
                        // pass. Example: with aValidAll false and columns Title, ShowUrl and
                        // TargetUrl, where ShowUrl fails, the list gets one ShowUrl entry,
                        // TargetUrl is never checked and the method returns false.
                        if (!aValidAll) needBreak = true;
                    }
                }
                catch (Exception ex)
                {
                    // An exception in one column is logged and swallowed. The loop moves on and
                    // that column adds no entry, so a throwing validator looks like a pass to the
                    // caller.
                    LogContext.GetLogger().Print.Error(ex);
                }
            }
            // With an empty list, aValidAll becomes true even when the key asked for stop-at-first
            // mode, so on success callers always see true. On failure it still reports the key's
            // setting.
            if (ValidationResultList.Count == 0) aValidAll = true;
            // Returns true only when no column produced an error result, which includes the case
            // of an empty column list.
            return ValidationResultList.Count == 0;
        }
        #endregion

        #region 冲突验证

        /// <summary>
        /// 根据父UUID将冲突有效性变为0
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="ParentUuid"></param>
        public void UpdateConflictValidByParentUuid(DbConnection aConn, long ParentUuid)
        {
            // Any exception, whether building or running the command, is logged and swallowed, so
            // the caller gets no signal that the reset did not happen.
            try
            {
                // The command is built on the caller's connection, which is not disposed here.
                // Only the command itself is disposed.
                using (var aCommand = fDal.GetConflictValidCommand(aConn, 0))
                {
                    // PARENT_UUID is the only parameter bound, so a single execution covers
                    // whatever rows the command matches for that parent.
                    fDal.SetParameter(aCommand, "PARENT_UUID", ParentUuid);
                    fDal.ExecuteNonQuery(aCommand);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 设置默认标签
        #endregion

        #region 设置暂停日更
        /// <summary>
        /// 设置暂停日更
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool SetPauseForUpdateTime(
                                List<long> taskUuid,
                                TaskCommand aComm,
                                EPause aData
                                )
        {
            // Starts true and turns false only in the catch below. Cancellation returns false
            // directly instead of going through this flag.
            bool _TaskResult = true;
            // ReaderToModel fills only this default select column set, so only those fields of
            // each model carry values from the row.
            SqlColumn[] _SelectColumns = GetDefaultSqlColumns();
            // 需要修改的字段
            string[] _UpdateColumns = GetUpdateModel(0).UPDATE_COLUMNS;

            // Taken once before the loop, so every row in the batch gets the same LastUpdateTime
            // rather than the moment each row was written.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            // The progress total is the number of requested UUIDs, not the number of rows
            // returned. UUIDs with no matching row leave the final reported value short of the
            // total.
            int _TaskTotalCount = taskUuid.Count;
            //TreeEditStatus 树节点状态信息工厂
            var _TreeStatus = new TreeEditStatusFactory();

            // DBHelper 数据库连接工厂
            using (var _DBHelper = new DBHelper())
            {
                try
                {
                    if (!_TaskResult) return false;
                    // A cancel raised before the query starts returns false without touching any
                    // row. The using block still disposes the DBHelper.
                    if (aComm.IsCancel) return false;
                    //    ▼获取 where 语句，查询数据库内容
                    var aWheres = new List<SqlWhere>();
                    // The where clause limits the select to rows whose UUID appears in taskUuid,
                    // joined with And.
                    var aListWhere = fDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);//构造 where 语句
                    aWheres.Add(aListWhere);
                    // The select, update and default-tag commands are all created on the same
                    // DBHelper connection before the reader is opened. The two write commands are
                    // reused for every row by rebinding their parameters.
                    using (var aCommand = fDal.GetSelectCommand(_DBHelper.Conn, aWheres, null, null, _SelectColumns))
                    {
                        //获取 update 语句的 DbCommand
                        using (var aUpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            // Built once here, but run for a row only when
                            // EditorConfig.IgnoreTagCheck is 0.
                            using (var aUpdateTagCommand = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // The reader is opened last, after both write commands exist, and
                                // stays open while those commands run on the same connection for
                                // each row.
                                using (var aReader = fDal.ExecuteReader(aCommand))
                                {
                                    // A null reader is treated as no rows: the loop is skipped and
                                    // the method returns true.
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            if (!_TaskResult) return false;
                                            // Cancellation is checked before each row. Rows
                                            // already updated stay written, because this method
                                            // performs no rollback, and it returns false.
                                            if (aComm.IsCancel) return false;
                                            // ░-———————————————获取 while 每条 model 准备 Update———————————————-
                                            var aItem = new MSeniorAndroidDetail();
                                            // A fresh model for each row keeps values from the
                                            // previous row out of this row's update.
                                            ReaderToModel(aReader, aItem, _SelectColumns);

                                            // 为新数据增加标签
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                // Only rows still carrying the Default tag are moved
                                                // to In. Rows with any other tag keep it.
                                                aItem.Tag = ETagType.In;
                                            }
                                            // The pause value and the shared batch timestamp are
                                            // set on the model. The columns actually written are
                                            // those listed in GetUpdateModel(0).UPDATE_COLUMNS,
                                            // bound from this model on the next lines.
                                            aItem.Pause = aData;
                                            aItem.LastUpdateTime = _UpdateTime;

                                            // The UUID parameter picks the row to update, and the
                                            // next call binds the update columns from the model.
                                            // Both must be set before ExecuteNonQuery runs.
                                            fDal.SetParameter(aUpdateCommand, "UUID", aItem.UUID);
                                            fDal.SetParameter(aUpdateCommand, aItem, _UpdateColumns);
                                            fDal.ExecuteNonQuery(aUpdateCommand);


                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // runs right after the main update for the same UUID,
                                            // so it acts on the row as just written.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                //处理更新后自动会变回红色
                                                fDal.SetParameter(aUpdateTagCommand, "UUID", aItem.UUID);
                                                fDal.ExecuteNonQuery(aUpdateTagCommand);
                                            }
                                            // Each updated row's GroupUUID is added to the local
                                            // tree status factory under the SeniorAndroidDetail
                                            // type, so the factory collects the groups touched by
                                            // the whole batch.
                                            _TreeStatus.Add(EDataType.SeniorAndroidDetail, aItem.GroupUUID);

                                            // The count rises only after the row has been written,
                                            // so progress counts completed rows. Example: with
                                            // five UUIDs requested, the third written row reports
                                            // 3 of 5.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            // ReportValue receives the completed count and the
                                            // requested total after every row.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, whether from the query, a row update or the tag command, is
                    // logged and ends the batch with false. Rows written before the failure are
                    // not undone here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
            // True means every returned row was written without an exception or a cancel.
            return _TaskResult;
        }

        #endregion

        #region 批量增加字符串
        /// <summary>
        /// 批量增加字符串
        /// </summary>
        /// <param name="taskUuid"></param>
        /// <param name="aComm"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool UpdateStrColumnByUuid(List<long> taskUuid,
                                                TaskCommand aComm,
                                                string aColumn, string aData)
        {
            // Same flag pattern as SetPauseForUpdateTime: true unless the catch fires. Validation
            // failures, unknown column names and cancellation return false directly.
            bool _TaskResult = true;
            // Collects the special-rule results of every processed row across the whole batch.
            // Because the method returns on the first entry with Error status, entries left from
            // earlier rows are never errors.
            var ErrorList = new List<LocalStatusModel>();

            // The progress bar is sized to the requested UUID count before the query runs,
            // matching the total later passed to ReportValue.
            aComm.RefreshProgressBar(taskUuid.Count);
            SqlColumn[] _SelectColumns = GetDefaultSqlColumns();
            List<string> _UpdateColumns = new List<string>();
            // The update command writes only the one column named by aColumn, given in the
            // upper-case database form used by the switch cases, such as ERROR_TITLE.
            _UpdateColumns.Add(aColumn);
            LocalStatusModel _ErrorModel = null;
            // ValidColumn is fixed to "Title", so the validity switch below calls GetValid_Title
            // on each row. Its other cases are reached only if this value changes.
            string ValidColumn = "Title";
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = taskUuid.Count;
            var _TreeStatus = new TreeEditStatusFactory();
            using (var _DBHelper = new DBHelper())
            {
                try
                {
                    if (!_TaskResult) return false;
                    if (aComm.IsCancel) return false;
                    var aWheres = new List<SqlWhere>();
                    var aListWhere = fDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    aWheres.Add(aListWhere);
                    using (var aCommand = fDal.GetSelectCommand(_DBHelper.Conn, aWheres, null, null, _SelectColumns))
                    {
                        // The update command is built from a one-element column array, so each
                        // execution changes just aColumn for the bound UUID.
                        using (var aUpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var aUpdateTagCommand = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var aReader = fDal.ExecuteReader(aCommand))
                                {
                                    // A null reader is treated as no rows, and the method then
                                    // returns true.
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            if (!_TaskResult) return false;
                                            // Checked before each row. A cancel partway through
                                            // leaves the rows already written in place and returns
                                            // false.
                                            if (aComm.IsCancel) return false;
                                            var aItem = new MSeniorAndroidDetail();
                                            // Fills only the default select columns into a new
                                            // model for this row, as in SetPauseForUpdateTime.
                                            ReaderToModel(aReader, aItem, _SelectColumns);

                                            #region 计算操作后文字
                                            // aColumn is the same for every row, so a name not
                                            // listed here, including null, which falls to default,
                                            // makes the method return false on the first row
                                            // before any write. When no rows come back, this
                                            // switch never runs and the method returns true
                                            // whatever aColumn holds.
                                            switch (aColumn)
                                            {
                                                case "CHECK_CONTENT":
                                                    // The new text is assigned directly, replacing the
                                                    // value read from the row. aData is not combined
                                                    // with existing content and may be any string,
                                                    // including null or empty.
                                                    aItem.CheckContent = aData;
                                                    break;
                                                case "YJ_FORMAT_CONTENT":
                                                    aItem.YjFormatContent = aData;
                                                    break;
                                                case "EXEC_FORMAT_CONTENT":
                                                    aItem.ExecFormatContent = aData;
                                                    break;
                                                case "ERROR_TITLE":
                                                    aItem.ErrorTitle = aData;
                                                    break;
                                                case "ERROR_URL":
                                                    aItem.ErrorUrl = aData;
                                                    break;
                                                case "ERROR_APPNAME_H1":
                                                    aItem.ErrorAppnameH1 = aData;
                                                    break;
                                                case "ERROR_APPDESC_TEXT":
                                                    aItem.ErrorAppdescText = aData;
                                                    break;
                                                case "ERROR_APP_TAG1":
                                                    aItem.ErrorAppTag1 = aData;
                                                    break;
                                                case "ERROR_APP_TAG2":
                                                    aItem.ErrorAppTag2 = aData;
                                                    break;
                                                case "ERROR_APP_LONG_DESC_TEXT":
                                                    aItem.ErrorAppLongDescText = aData;
                                                    break;
                                                case "ERROR_YYLB":
                                                    aItem.ErrorYylb = aData;
                                                    break;
                                                case "ERROR_AZYYJSQCZ":
                                                    aItem.ErrorAzyyjsqcz = aData;
                                                    break;
                                                case "ERROR_YYYLCZ":
                                                    aItem.ErrorYyylcz = aData;
                                                    break;
                                                case "ERROR_YYGJCZ":
                                                    aItem.ErrorYygjcz = aData;
                                                    break;
                                                case "ERROR_AZYY8HCZ":
                                                    aItem.ErrorAzyy8hcz = aData;
                                                    break;
                                                case "ERROR_AZYYYYXXCW":
                                                    aItem.ErrorAzyyyyxxcw = aData;
                                                    break;
                                                case "ERROR_YYGNMSCW":
                                                    aItem.ErrorYygnmscw = aData;
                                                    break;
                                                case "ERROR_YYGNSMCZ":
                                                    aItem.ErrorYygnsmcz = aData;
                                                    break;
                                                case "ERROR_UPDATE_CONTENT":
                                                    aItem.ErrorUpdateContent = aData;
                                                    break;
                                                case "ERROR_YYXX":
                                                    aItem.ErrorYyxx = aData;
                                                    break;
                                                case "ERROR_GSXX":
                                                    aItem.ErrorGsxx = aData;
                                                    break;
                                                case "ERROR_BBQXZAQG":
                                                    aItem.ErrorBbqxzaqg = aData;
                                                    break;
                                                case "ERROR_XXCAJBJ":
                                                    aItem.ErrorXxcajbj = aData;
                                                    break;
                                                case "ERROR_DZXYYCZ":
                                                    aItem.ErrorDzxyycz = aData;
                                                    break;
                                                case "ERROR_AQZDYYLM":
                                                    aItem.ErrorAqzdyylm = aData;
                                                    break;
                                                case "ERROR_HYWYYGJ":
                                                    aItem.ErrorHywyygj = aData;
                                                    break;
                                                case "ERROR_APP_DETAIL":
                                                    aItem.ErrorAppDetail = aData;
                                                    break;
                                                case "ERROR_APLIYOUHUI":
                                                    aItem.ErrorAliyouhui = aData;
                                                    break;
                                                case "ERROR_APPTag":
                                                    aItem.ErrorAppTag = aData;
                                                    break;
                                                case "ERROR_ANDROIDDOWNLOAD":
                                                    aItem.ErrorAndroiddownload = aData;
                                                    break;
                                                case "ERROR_PACKAGENAME":
                                                    aItem.ErrorPackagename = aData;
                                                    break;
                                                default:
                                                    return false;
                                            }
                                            #endregion

                                            #region 计算有效性
                                            // Runs the Title rule after the new value is already
                                            // on the model, so the check sees the row as it is
                                            // about to be written.
                                            switch (ValidColumn)
                                            {
                                                case "Title":
                                                    _ErrorModel = aItem.GetValid_Title();
                                                    break;
                                                case "ShowUrl":
                                                    _ErrorModel = aItem.GetValid_ShowUrl();
                                                    break;
                                                case "TargetUrl":
                                                    _ErrorModel = aItem.GetValid_TargetUrl();
                                                    break;
                                                case "AppnameH1":
                                                    _ErrorModel = aItem.GetValid_AppnameH1();
                                                    break;
                                                case "AppdescText":
                                                    _ErrorModel = aItem.GetValid_AppdescText();
                                                    break;
                                                case "Picalt":
                                                    _ErrorModel = aItem.GetValid_Picalt();
                                                    break;
                                                case "AppTag1":
                                                    _ErrorModel = aItem.GetValid_AppTag1();
                                                    break;
                                                case "AppTag2":
                                                    _ErrorModel = aItem.GetValid_AppTag2();
                                                    break;
                                                case "AppLongDescText":
                                                    _ErrorModel = aItem.GetValid_AppLongDescText();
                                                    break;
                                                case "PicImg":
                                                    _ErrorModel = aItem.GetValid_PicImg();
                                                    break;
                                                case "LogoImg":
                                                    _ErrorModel = aItem.GetValid_LogoImg();
                                                    break;
                                                case "Yylb":
                                                    _ErrorModel = aItem.GetValid_Yylb();
                                                    break;
                                                case "Azyyjsqcz":
                                                    _ErrorModel = aItem.GetValid_Azyyjsqcz();
                                                    break;
                                                case "Yyyl":
                                                    _ErrorModel = aItem.GetValid_Yyyl();
                                                    break;
                                                case "Yygj":
                                                    _ErrorModel = aItem.GetValid_Yygj();
                                                    break;
                                                case "Azyy8hyy":
                                                    _ErrorModel = aItem.GetValid_Azyy8hyy();
                                                    break;
                                                case "Azyyyyxx":
                                                    _ErrorModel = aItem.GetValid_Azyyyyxx();
                                                    break;
                                                case "Yygnms":
                                                    _ErrorModel = aItem.GetValid_Yygnms();
                                                    break;
                                                case "Yygnsm":
                                                    _ErrorModel = aItem.GetValid_Yygnsm();
                                                    break;
                                                case "UpdateContent":
                                                    _ErrorModel = aItem.GetValid_UpdateContent();
                                                    break;
                                                case "Yyxx":
                                                    _ErrorModel = aItem.GetValid_Yyxx();
                                                    break;
                                                case "Gsxx":
                                                    _ErrorModel = aItem.GetValid_Gsxx();
                                                    break;
                                                case "Bbqxzaqg":
                                                    _ErrorModel = aItem.GetValid_Bbqxzaqg();
                                                    break;
                                                case "Xxcajbj":
                                                    _ErrorModel = aItem.GetValid_Xxcajbj();
                                                    break;
                                                case "Dzxyycz":
                                                    _ErrorModel = aItem.GetValid_Dzxyycz();
                                                    break;
                                                case "Aqzdyylm":
                                                    _ErrorModel = aItem.GetValid_Aqzdyylm();
                                                    break;
                                                case "Hywyygj":
                                                    _ErrorModel = aItem.GetValid_Hywyygj();
                                                    break;
                                                case "AppDetail":
                                                    _ErrorModel = aItem.GetValid_AppDetail();
                                                    break;
                                                case "Aliyouhui":
                                                    _ErrorModel = aItem.GetValid_Aliyouhui();
                                                    break;
                                                case "AppTag":
                                                    _ErrorModel = aItem.GetValid_AppTag();
                                                    break;
                                                case "Androiddownload":
                                                    _ErrorModel = aItem.GetValid_Androiddownload();
                                                    break;
                                                case "Packagename":
                                                    _ErrorModel = aItem.GetValid_Packagename();
                                                    break;
                                                default:
                                                    return false;
                                            }
                                            #endregion

                                            #region 检查符合有效性后返回
                                            // A single Error status from the Title check stops the
                                            // whole batch with false. Rows updated earlier in the
                                            // loop remain written.
                                            if (_ErrorModel.Status == ELocalStatusModel.Error)
                                            {
                                                return false;
                                            }
                                            // The model's special rules run for every row and
                                            // their results are appended. Any Error among them
                                            // ends the batch the same way as the Title check.
                                            ErrorList.AddRange(aItem.GetValidSpecial());


                                            if (ErrorList.Exists(delegate (LocalStatusModel a) { return a.Status == ELocalStatusModel.Error; }))
                                            {
                                                return false;
                                            }
                                            #endregion

                                            // With AutoChangeToRed at 0 and Taged() true, Tag is
                                            // derived from TagType: Tag1 maps to In, Tag2 to Ex,
                                            // Tag3 and Tag4 are copied as they are, and any other
                                            // type falls back to In. Example: an item whose
                                            // TagType is Tag2 ends with Tag Ex.
                                            if (EditorConfig.AutoChangeToRed == 0)
                                            {
                                                if (aItem.Taged())
                                                {
                                                    switch (aItem.TagType)
                                                    {
                                                        case ETagType.Tag1:
                                                            aItem.Tag = ETagType.In;
                                                            break;
                                                        case ETagType.Tag2:
                                                            aItem.Tag = ETagType.Ex;
                                                            break;
                                                        case ETagType.Tag3:
                                                        case ETagType.Tag4:
                                                            aItem.Tag = aItem.TagType;
                                                            break;
                                                        default:
                                                            aItem.Tag = ETagType.In;
                                                            break;
                                                    }
                                                }
                                            }
                                            // Binds the row UUID and the new value of the chosen
                                            // column, with aCheckChange set. No default case is
                                            // needed, because every name reaching here passed the
                                            // first switch, whose cases match these one for one.
                                            switch (aColumn)
                                            {
                                                case "CHECK_CONTENT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.CheckContent, aCheckChange: true);
                                                    break;
                                                case "YJ_FORMAT_CONTENT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.YjFormatContent, aCheckChange: true);
                                                    break;
                                                case "EXEC_FORMAT_CONTENT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ExecFormatContent, aCheckChange: true);
                                                    break;
                                                case "ERROR_TITLE":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorTitle, aCheckChange: true);
                                                    break;
                                                case "ERROR_URL":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorUrl, aCheckChange: true);
                                                    break;
                                                case "ERROR_APPNAME_H1":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppnameH1, aCheckChange: true);
                                                    break;
                                                case "ERROR_APPDESC_TEXT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppdescText, aCheckChange: true);
                                                    break;
                                                case "ERROR_APP_TAG1":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppTag1, aCheckChange: true);
                                                    break;
                                                case "ERROR_APP_TAG2":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppTag2, aCheckChange: true);
                                                    break;
                                                case "ERROR_APP_LONG_DESC_TEXT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppLongDescText, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYLB":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYylb, aCheckChange: true);
                                                    break;
                                                case "ERROR_AZYYJSQCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAzyyjsqcz, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYYLCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYyylcz, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYGJCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYygjcz, aCheckChange: true);
                                                    break;
                                                case "ERROR_AZYY8HCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAzyy8hcz, aCheckChange: true);
                                                    break;
                                                case "ERROR_AZYYYYXXCW":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAzyyyyxxcw, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYGNMSCW":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYygnmscw, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYGNSMCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYygnsmcz, aCheckChange: true);
                                                    break;
                                                case "ERROR_UPDATE_CONTENT":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorUpdateContent, aCheckChange: true);
                                                    break;
                                                case "ERROR_YYXX":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorYyxx, aCheckChange: true);
                                                    break;
                                                case "ERROR_GSXX":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorGsxx, aCheckChange: true);
                                                    break;
                                                case "ERROR_BBQXZAQG":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorBbqxzaqg, aCheckChange: true);
                                                    break;
                                                case "ERROR_XXCAJBJ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorXxcajbj, aCheckChange: true);
                                                    break;
                                                case "ERROR_DZXYYCZ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorDzxyycz, aCheckChange: true);
                                                    break;
                                                case "ERROR_AQZDYYLM":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAqzdyylm, aCheckChange: true);
                                                    break;
                                                case "ERROR_HYWYYGJ":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorHywyygj, aCheckChange: true);
                                                    break;
                                                case "ERROR_APP_DETAIL":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppDetail, aCheckChange: true);
                                                    break;
                                                case "ERROR_APLIYOUHUI":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAliyouhui, aCheckChange: true);
                                                    break;
                                                case "ERROR_APPTag":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAppTag, aCheckChange: true);
                                                    break;
                                                case "ERROR_ANDROIDDOWNLOAD":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorAndroiddownload, aCheckChange: true);
                                                    break;
                                                case "ERROR_PACKAGENAME":
                                                    fDal.SetParameter(aUpdateCommand, aItem.UUID, aItem.ErrorPackagename, aCheckChange: true);
                                                    break;
                                            }
                                            // Executes once per row, after the switch above has
                                            // bound this row's UUID and value.
                                            fDal.ExecuteNonQuery(aUpdateCommand);
                                            // As in SetPauseForUpdateTime, the default-tag command
                                            // runs for the same UUID only when IgnoreTagCheck is
                                            // 0, right after the column update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                fDal.SetParameter(aUpdateTagCommand, "UUID", aItem.UUID);
                                                fDal.ExecuteNonQuery(aUpdateTagCommand);
                                            }
                                            // Records the row's group in the batch-wide tree
                                            // status factory once its update has been written.
                                            _TreeStatus.Add(EDataType.SeniorAndroidDetail, aItem.GroupUUID);

                                            // Counts only rows that passed validation and were
                                            // written, so the count stops where a failed check
                                            // returns.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            // Reports completed rows against the requested UUID
                                            // count set on the progress bar at the start.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and turns the result false. Rows written before it
                    // stay as they are, and the using blocks still dispose the reader, the
                    // commands and the DBHelper.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
            // True means every returned row passed both checks and was written. False can follow a
            // batch that was only partly applied.
            return _TaskResult;
        }

        #endregion	
	}
}
