using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using log4net;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using System.Linq.Expressions;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
#if SENIORATLAS_MVALID
        // ReplaceData and ReplaceAllData take an MValid (error-marker source) and write a coordinate column SCoordinate;
        // ReplaceAllData reads all columns through aHelper.Reader.GetSQLiteSqlColumns and a 3-argument ValidSelector:
        // types and columns no part holds.
        /// <summary>
        /// Writes aData into aColumn for every record in aUuids and stamps one error marker, built
        /// from aValid, onto that column. It marks each record Modify and adds its group to
        /// aTreeStatus. Work runs in uuid batches through CustomThread. The return value is false
        /// only when setup before the threaded run throws; errors inside a batch are logged and
        /// stop later batches.
        /// </summary>
        public static bool ReplaceData(DBHelper aHelper, TaskCommand aComm, List<long> aUuids, string aColumn, string aData, TreeEditStatusFactory aTreeStatus, MValid aValid)
        {
            try
            {
                // Only the columns FindColumn returns for aColumn are read, so the model holds
                // just the fields needed to rebuild the update.
                SqlColumn[] selectColumns = SqlColumnFactory.FindColumn(aHelper, SeniorAtlasCheckSql.TableName, aColumn);
                List<string> updateColumns = new List<string>() { aColumn };
                // The tag column is always written with the edited column. The check stops it
                // being listed twice when aColumn is the tag column itself.
                if (aColumn != SAtlasTagColumn)
                {
                    updateColumns.Add(SAtlasTagColumn);
                }
                LocalStatusModel errorModel = aValid.ToLocalStatusModel(SCoordinate);

                // One timestamp is taken before the run, so every record changed by this call gets
                // the same LastUpdateTime.
                DateTime updateTime = DateTime.Now;
                int taskTotalCount = 0;
                int taskCurrentCount = 0;
                bool taskResult = true;

                taskTotalCount = aUuids.Count;

                CustomThread.ThreadResultOfUuid(aUuids, aComm,
                null,
                delegate (List<long> taskUuid)
                {

                    try
                    {
                        // taskResult is shared by every batch. Once any batch has failed, the
                        // remaining batches return before touching the database.
                        if (!taskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        List<SqlWhere> where = new List<SqlWhere>();

                        SqlWhere uuidWhere = SeniorAtlasSql.GetWhereContain(ESqlConnectionSign.And, SeniorAtlasUUIdStr, taskUuid);
                        where.Add(uuidWhere);

                        // The update and tag commands are built once per batch and reused for
                        // every row, with only their parameters reset.
                        using (DbCommand selectCommand = SeniorAtlasSql.GetSelectCommand(aHelper.Conn, where, null, null, selectColumns))
                        {

                            using (DbCommand updateCommand = SeniorAtlasSql.GetUpdateCommand(aHelper.Conn, 0, updateColumns.ToArray()))
                            {

                                using (DbCommand tagCommand = SeniorAtlasSql.GetDefaultTagCommand(aHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = SeniorAtlasSql.ExecuteReader(selectCommand))
                                    {

                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                // Cancel and failure are checked again per row, so a
                                                // large batch stops partway instead of finishing its
                                                // whole reader.
                                                if (!taskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }


                                                MSeniorAtlas model = new MSeniorAtlas();
                                                ReaderToModel(reader, model, selectColumns);
                                                // A column outside this switch is still written back
                                                // unchanged, but it still gets error markers, a tag
                                                // change and a new timestamp.
                                                switch (aColumn)
                                                {
                                                    case SeniorAtlasSql.DescText:
                                                        model.DescText = aData;
                                                        break;
                                                    case SeniorAtlasSql.TargetUrl:
                                                        model.TargetUrl = aData;
                                                        break;
                                                    case SeniorAtlasSql.ShowUrl:
                                                        model.ShowUrl = aData;
                                                        break;
                                                    case SeniorAtlasSql.Title:
                                                        model.Title = aData;
                                                        break;

                                                    case SeniorAtlasSql.PicImg1:
                                                        model.PicImg1 = aData;
                                                        break;
                                                    case SeniorAtlasSql.PicImg2:
                                                        model.PicImg2 = aData;
                                                        break;
                                                    case SeniorAtlasSql.PicImg3:
                                                        model.PicImg3 = aData;
                                                        break;
                                                }

                                                List<LocalStatusModel> localList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                                if (errorModel != null)
                                                {


                                                    if (localList == null)
                                                    {
                                                        localList = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Only the marker for the edited column is swapped
                                                        // out, so error markers that other fields already
                                                        // carry stay as they are. Without the removal, each
                                                        // repeat of a replace would stack another entry for
                                                        // the same column.
                                                        localList.RemoveAll((e) => e.ColumnName == aColumn);
                                                    }
                                                    // The one error marker built from aValid before the
                                                    // loop is added to every record, so all records in
                                                    // this replace share the same validation outcome for
                                                    // the column.
                                                    localList.Add(errorModel);
                                                }
                                                else
                                                {
                                                    // A null errorModel means the new value passed
                                                    // validation, so any old marker for this column is
                                                    // dropped and nothing replaces it.
                                                    if (localList != null)
                                                    {
                                                        localList.RemoveAll((e) => e.ColumnName == aColumn);
                                                    }
                                                }
                                                // An empty list is stored as an empty string rather
                                                // than "[]", so a record with no errors keeps an
                                                // empty LocalStatus.
                                                if (localList == null || localList.Count == 0)
                                                {
                                                    model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    model.LocalStatus = JsonHelper.SerializeObject(localList);
                                                }

                                                // Only Normal records become Modify. Records already
                                                // tagged in some other state keep their tag, so a
                                                // record's existing state is not overwritten.
                                                if (model.Tag == ETagType.Default)
                                                {
                                                    model.Tag = ETagType.Update;
                                                }

                                                model.LastUpdateTime = updateTime;

                                                SeniorAtlasSql.SetParameter(updateCommand, SeniorAtlasUUIdStr, model.UUID);
                                                SeniorAtlasSql.SetParameter(updateCommand, model, updateColumns.ToArray());
                                                SeniorAtlasSql.ExecuteNonQuery(updateCommand);

                                                // The default-tag update runs only when the tag
                                                // check is configured as Normal. It runs after the
                                                // main update so it acts on the row already written.
                                                if (EditorConfig.IgnoreTagCheck == (int)EIgnoreTag.Normal)
                                                {
                                                    SeniorAtlasSql.SetParameter(tagCommand, SeniorAtlasUUIdStr, model.UUID);
                                                    SeniorAtlasSql.ExecuteNonQuery(tagCommand);
                                                }

                                                // The record's group is added to aTreeStatus so the
                                                // group tree can be refreshed for the edited
                                                // records.
                                                aTreeStatus.Add(EDataType.Atlas, model.GroupUUID);

                                                // The counter is shared by concurrent batches, so it
                                                // is increased through CountIncrement rather than
                                                // ++. Progress is reported as rows done over
                                                // aUuids.Count.
                                                MyTools.CountIncrement(ref taskCurrentCount);
                                                aComm.ReportValue(taskCurrentCount, taskTotalCount, null);

                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // The exception is logged and the shared flag is cleared instead of being
                        // rethrown, so one bad batch does not abort the others that are already
                        // running.
                        Logger.Log.Error(ex);
                        taskResult = false;
                    }

                });



                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Re-validates aColumn across every record in aUuids. All table columns are read, because
        /// the validator may need fields other than the edited one. Errors found for aColumn and
        /// the tag column are rebuilt from the validation result rather than taken from a caller's
        /// MValid.
        /// </summary>
        public static bool ReplaceAllData(DBHelper aHelper, TaskCommand aComm, DBKey aKey, List<long> aUuids, string aColumn, string aData, TreeEditStatusFactory aTreeStatus, MValid aValid)
        {
            try
            {
                // All columns of the table are loaded here, unlike the other two methods, which
                // load only what FindColumn returns.
                SqlColumn[] selectColumns = aHelper.Reader.GetSQLiteSqlColumns(SeniorAtlasCheckSql.TableName);

                string[] updateColumns = new string[] { aColumn, SAtlasTagColumn };

                string defaultUrl = @"";
                switch (aColumn)
                {
                    case SeniorAtlasSql.DescText:
                        defaultUrl = @"";
                        break;
                    case SeniorAtlasSql.TargetUrl:
                        defaultUrl = @"";
                        break;
                    case SeniorAtlasSql.ShowUrl:
                        defaultUrl = @"";
                        break;
                    case SeniorAtlasSql.Title:
                        defaultUrl = @"";
                        break;

                    case SeniorAtlasSql.PicImg1:
                        defaultUrl = @"";
                        break;
                    case SeniorAtlasSql.PicImg2:
                        defaultUrl = @"";
                        break;
                    case SeniorAtlasSql.PicImg3:
                        defaultUrl = @"";
                        break;
                }

                DateTime updateTime = DateTime.Now;
                int taskTotalCount = 0;
                int taskCurrentCount = 0;
                bool taskResult = true;

                taskTotalCount = aUuids.Count;

                List<string> validColumns = new List<string> { aColumn };
                // The value "1" is passed to ValidSelector along with the column list.
                // ComputeValid calls the overload without it.
                string para = "1";

                CustomThread.ThreadResultOfUuid(aUuids, aComm,
                    null,
                    delegate (List<long> taskUuid)
                    {
                        try
                        {
                            // Cancel and failure are checked once per batch only. Inside the
                            // reader loop every row of a started batch is processed.
                            if (aComm.IsCancel || !taskResult)
                            {
                                return;
                            }

                            List<SqlWhere> where = new List<SqlWhere>();

                            SqlWhere uuidWhere = SeniorAtlasSql.GetWhereContain(ESqlConnectionSign.And, SeniorAtlasUUIdStr, taskUuid);
                            where.Add(uuidWhere);

                            using (DbCommand selectCommand = SeniorAtlasSql.GetSelectCommand(aHelper.Conn, where, null, null, selectColumns))
                            {

                                using (DbCommand updateCommand = SeniorAtlasSql.GetUpdateCommand(aHelper.Conn, 0, updateColumns))
                                {

                                    using (DbCommand tagCommand = SeniorAtlasSql.GetDefaultTagCommand(aHelper.Conn, 0))
                                    {
                                        using (DbDataReader reader = SeniorAtlasSql.ExecuteReader(selectCommand))
                                        {

                                            if (reader != null)
                                            {
                                                while (reader.Read())
                                                {
                                                    MSeniorAtlas model = new MSeniorAtlas();
                                                    ReaderToModel(reader, model, selectColumns);

                                                    if (string.IsNullOrEmpty(model.TargetUrl))
                                                    { //防止存入null 字符串
                                                        model.TargetUrl =  defaultUrl;
                                                    }
                                                    // Records that ValidSelector rejects are skipped
                                                    // without any write, but they still count toward
                                                    // progress. This keeps the final count equal to
                                                    // aUuids.Count.
                                                    if (!ValidSelector(model, validColumns, para))
                                                    {
                                                        MyTools.CountIncrement(ref taskCurrentCount);
                                                        aComm.ReportValue(taskCurrentCount, taskTotalCount, null);
                                                        continue;
                                                    }

                                                    // Validation covers only aColumn. The true flag is
                                                    // passed the same way as in ComputeValid.
                                                    List<ValidResult> validResult = ToValid(aKey, model, validColumns, true);

                                                    List<LocalStatusModel> localList = null;
                                                    // A ValidResult is copied into a marker with only
                                                    // its column name and error code.
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        localList = new List<LocalStatusModel>();
                                                        foreach (var item in validResult)
                                                        {
                                                            LocalStatusModel newErrorModel = new LocalStatusModel();
                                                            newErrorModel.ColumnName = item.ColumnName;
                                                            newErrorModel.ErrorCode = item.ErrorCode;
                                                            localList.Add(newErrorModel);
                                                        }
                                                    }


                                                    List<LocalStatusModel> sourceList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                                    // Old markers for the updated columns are replaced
                                                    // only when validation returned errors. Otherwise
                                                    // the else branch just clears them, so a record that
                                                    // now passes loses its stale errors.
                                                    if (localList != null && localList.Count > 0)
                                                    {
                                                        if (sourceList == null)
                                                        {
                                                            sourceList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            // Markers are cleared for every column in
                                                            // updateColumns, which includes the tag column as
                                                            // well as aColumn, before the fresh results are
                                                            // added. This keeps one set of results per column
                                                            // and never duplicates them.
                                                            sourceList.RemoveAll((e) => updateColumns.Contains(e.ColumnName));
                                                        }
                                                        sourceList.AddRange(localList);
                                                    }
                                                    else
                                                    {
                                                        if (sourceList != null)
                                                        {
                                                            sourceList.RemoveAll((e) => updateColumns.Contains(e.ColumnName));
                                                        }
                                                    }
                                                    // An empty list is written as an empty string, in
                                                    // the same way as in ReplaceData.
                                                    if (sourceList == null || sourceList.Count == 0)
                                                    {
                                                        model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        model.LocalStatus = JsonHelper.SerializeObject(sourceList);
                                                    }

                                                    if (model.Tag == ETagType.Default)
                                                    {
                                                        model.Tag = ETagType.Update;
                                                    }

                                                    model.LastUpdateTime = updateTime;

                                                    SeniorAtlasSql.SetParameter(updateCommand, SeniorAtlasUUIdStr, model.UUID);
                                                    SeniorAtlasSql.SetParameter(updateCommand, model, updateColumns.ToArray());
                                                    SeniorAtlasSql.ExecuteNonQuery(updateCommand);
                                                    if (EditorConfig.IgnoreTagCheck == (int)EIgnoreTag.Normal)
                                                    {
                                                        SeniorAtlasSql.SetParameter(tagCommand, SeniorAtlasUUIdStr, model.UUID);
                                                        SeniorAtlasSql.ExecuteNonQuery(tagCommand);
                                                    }
                                                    aTreeStatus.Add(EDataType.Atlas, model.GroupUUID);

                                                    MyTools.CountIncrement(ref taskCurrentCount);
                                                    aComm.ReportValue(taskCurrentCount, taskTotalCount, null);

                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            // The failure is logged and the shared flag is cleared, so batches
                            // that have not started yet return at once.
                            Logger.Log.Error("替换全部数据错误", ex);
                            taskResult = false;
                        }

                    }
                 );

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
                return false;
            }
        }

#endif
        /// <summary>
        /// Recomputes the error markers for aColumn on every record in aUuids and writes them back
        /// along with the tag. It marks records Modify and refreshes their groups. Records that
        /// ValidSelector excludes are counted but not written.
        /// </summary>
        public static bool ComputeValid(DBHelper aHelper, TaskCommand aComm, DBKey aKey, List<long> aUuids, string aColumn, TreeEditStatusFactory aTreeStatus, bool aIsForce)
        {
            try
            {
                // Only the columns FindColumn gives for aColumn are loaded. ToValid therefore sees
                // just those fields on the model.
                SqlColumn[] selectColumns = SqlColumnFactory.FindColumn(aHelper, JW_SeniorAtlas.TableName, aColumn);

                string[] updateColumn = new string[] { aColumn, CSeniorAtlas.Tag, CSeniorAtlas.LocalStatus };

                List<string> validColumns = new List<string> { aColumn };

                DateTime updateTime = DateTime.Now;

                int taskCurrentCount = 0;

                int taskTotalCount = aUuids.Count;

                bool taskResult = true;
                CustomThread.ThreadResultOfUuid(aUuids, aComm,
                    null,
                    delegate (List<long> taskUuid)
                    {
                        try
                        {
                            // Cancel is checked before the failure flag, and both are checked only
                            // at batch start, never per row.
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            if (!taskResult)
                            {
                                return;
                            }

                            List<SqlWhere> where = new List<SqlWhere>();

                            SqlWhere uuidWhere = Dal.GetWhereContain(ESqlConnectionSign.And, CSeniorAtlas.UUID, taskUuid);

                            where.Add(uuidWhere);

                            using (DbCommand selectCommand = Dal.GetSelectCommand(aHelper.Conn, where, null, null, selectColumns))
                            {

                                using (DbCommand updateCommand = Dal.GetUpdateCommand(aHelper.Conn, 0, updateColumn))
                                {

                                    using (DbCommand tagCommand = Dal.GetDefaultTagCommand(aHelper.Conn, 0))
                                    {
                                        using (DbDataReader reader = Dal.ExecuteReader(selectCommand))
                                        {

                                            if (reader != null)
                                            {
                                                while (reader.Read())
                                                {
                                                    MSeniorAtlas model = new MSeniorAtlas();
                                                    ReaderToModel(reader, model, selectColumns);

                                                    // ValidSelector is called here without the extra
                                                    // argument that ReplaceAllData passes.
                                                    if (!ValidSelector(model, validColumns))
                                                    {
                                                        MyTools.CountIncrement(ref taskCurrentCount);
                                                        aComm.ReportValue(taskCurrentCount, taskTotalCount, null);
                                                        continue;
                                                    }


                                                    List<ValidResult> validResult = ToValid(aKey, model, validColumns, true);

                                                    List<LocalStatusModel> localList = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        localList = new List<LocalStatusModel>();
                                                        foreach (var item in validResult)
                                                        {
                                                            LocalStatusModel errorModel = new LocalStatusModel();
                                                            errorModel.ColumnName = item.ColumnName;
                                                            errorModel.ErrorCode = item.ErrorCode;
                                                            localList.Add(errorModel);
                                                        }
                                                    }


                                                    List<LocalStatusModel> sourceList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                                    if (localList != null && localList.Count > 0)
                                                    {
                                                        if (sourceList == null)
                                                        {
                                                            sourceList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            // Same rule as the replace paths: markers for the
                                                            // recomputed column and the tag column are removed,
                                                            // then the new results are added, so repeated
                                                            // recomputes leave one set of entries.
                                                            sourceList.RemoveAll((e) => updateColumn.Contains(e.ColumnName));
                                                        }
                                                        sourceList.AddRange(localList);
                                                    }
                                                    else
                                                    {
                                                        if (sourceList != null)
                                                        {
                                                            sourceList.RemoveAll((e) => updateColumn.Contains(e.ColumnName));
                                                        }
                                                    }
                                                    if (sourceList == null || sourceList.Count == 0)
                                                    {
                                                        model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        model.LocalStatus = JsonHelper.SerializeObject(sourceList);
                                                    }

                                                    // The Normal-to-Modify rule is the same as in the
                                                    // replace methods, so already-tagged records keep
                                                    // their tag.
                                                    if (model.Tag == ETagType.Default)
                                                    {
                                                        model.Tag = ETagType.Update;
                                                    }

                                                    model.LastUpdateTime = updateTime;

                                                    Dal.SetParameter(updateCommand, CSeniorAtlas.UUID, model.UUID);
                                                    Dal.SetParameter(updateCommand, model, updateColumn.ToArray());
                                                    Dal.ExecuteNonQuery(updateCommand);
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        Dal.SetParameter(tagCommand, CSeniorAtlas.UUID, model.UUID);
                                                        Dal.ExecuteNonQuery(tagCommand);
                                                    }
                                                    aTreeStatus.Add(EDataType.SeniorAtlas, model.GroupUUID);

                                                    MyTools.CountIncrement(ref taskCurrentCount);
                                                    aComm.ReportValue(taskCurrentCount, taskTotalCount, null);

                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        catch (Exception ex)
                        {

                            // A batch failure is logged and stops the later batches, yet the
                            // method still returns true once the threaded run ends.
                            App.Logging.LogContext.GetLogger().Print.Error("计算图集验证时错误：" + "", ex);
                            taskResult = false;
                        }

                    }
                 );

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
