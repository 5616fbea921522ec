/*
 * Batch-edits multi-level atlas records with a URL-edit condition template, and also offers a
 * date-range data pull, per-country table naming, reader-to-model mapping and table structure
 * setup. The edit runs one parallel worker per task UUID. Each worker reads that task's rows,
 * builds a URL from the template and the row's values, applies it through URLEditFun, validates
 * the edited columns, merges the results into the LocalStatus JSON, tags the row as modified,
 * writes it back and reports progress. The workers share the result counters, a running count and
 * a failure flag; once one worker fails, the others stop at their next check.
 */
using log4net;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Pro.Common;
using Editor.Domain.SQL;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 多层图集
    /// </summary>
    public partial class BSeniorAtlas : BEntity<MSeniorAtlas>, IBasicData<MSeniorAtlas>
    {
        #region 拉取;
        /// <summary>
        /// Date-range pull with no group filter: passes null groups to the four-argument overload.
        /// </summary>
        public bool DataPull(DateTime aStartDate, DateTime aEndDate, EAuditFilterColumnType aDateType)
        {
            return DataPull(aStartDate, aEndDate, null, aDateType);
        }

        /// <summary>
        /// Forwards the range, groups and date-column kind unchanged to DataPullAll and returns its
        /// boolean result as is.
        /// </summary>
        public bool DataPull(DateTime aStartDate, DateTime aEndDate, List<MGroupCharge> aGroups, EAuditFilterColumnType aDateType)
        {
            return DataPullAll(aStartDate, aEndDate, aGroups, aDateType);
        }
        #endregion

        #region 库表及SQL函数
        //本地库下的多层表名;
        public string _TableNameWeights = MSeniorAtlas.TableName;

        //本地库下的多层数据访问类;
        public IBaseIO _DalMySql => new D_JW_SeniorAtlas();

        //正式库下的多层数据访问类;
        public IBaseIO _DalSqlServer => new D_JW_SeniorAtlases();

        //本地库下的多层与任务的关联表，只针对哪个表的加载，有些表不需要加载任务信息（例如兴趣点、图集）;
        public string _TaskRelationshipTableName = MSeniorAtlas.TableName;

        //是否需要标签保护;
        public bool _IsProtectTagColumn = true;

        //重新设置数据访问操作器;
        public void ResetDalIO(string aTableName)
        {
            // Only the table name field changes. _DalMySql and _DalSqlServer are
            // expression-bodied, so each read of either returns a new accessor whatever this value
            // is.
            _TableNameWeights = aTableName;
        }

        /// <summary>
        /// Joins the country name, the enum member name and the _TablenamePlus suffix. For example,
        /// "China" gives "ChinaMultiLevelAtlas" followed by that suffix.
        /// </summary>
        protected override string GetNewTableName(string aCountryEn, bool aIsSameGeotag = false)
        {
            return string.Format("{0}{1}{2}", aCountryEn, EUserDataType.MultiLevelAtlas, MTaskRelationship._TablenamePlus);
        }
        #endregion

        #region 集合、实例及SQL方法、表、字段映射;
        /// <summary>
        /// Creates a fresh model on each call and fills it through the two-argument ReaderToModel
        /// overload, so each row yields its own instance.
        /// </summary>
        public override MSeniorAtlas ReaderToModel(DbDataReader aReader)
        {
            MSeniorAtlas aModel = new MSeniorAtlas();
            ReaderToModel(aReader, aModel);
            return aModel;
        }

        #endregion

        #region 扩展方法;

        /// <summary>
        /// 初始化表结构信息(创建或更新表结构);
        /// </summary>
        /// <param name="aTableName">表名称</param>
        /// <returns></returns>
        public bool InitTableInfo(string aTableName, DbConnection aConnection = null)
        {
            // When no connection is passed, a new one comes from _DBHelper. Table creation or
            // update always goes through the local-database accessor, never the formal-database
            // one.
            if (aConnection == null) { aConnection = _DBHelper.CreateNewConnection(); }
            return _DalMySql.InitTableInfo(aTableName, aConnection);
        }
        #endregion

        //URL编辑处理器;

        /// <summary>
        /// 条件模板--批量赋值;
        /// </summary>
        /// <returns></returns>
        public AdvEditResult EditByNewVersion(DBKey aKey, TaskCommand aComm)
        {
            // One result object collects messages and counts for the whole run. Both the early
            // exit and the final return join StageReportMessages into ResultMessage.
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                MConditionTemplate aTemplate = QueryConditionTemplate(aKey, aComm);
                MConditionTaskSpace aTaskSpace = GetTaskAssignableSpace();
                // Only URL-edit templates are processed. For any other template, the whole query
                // count is reported as failed and no row is written.
                if (!aTemplate.IsURLEdit())//如果不是URL编辑;
                {
                    _EditResult.StageReportMessages.Add(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(181584));
                    _EditResult.FailedCount = aTaskSpace.QueryDataCount;
                    _EditResult.ResultMessage = string.Join(Environment.NewLine, _EditResult.StageReportMessages);
                    return _EditResult;
                }

                DBHelper _DBHelper = CreateDBHelper();
                List<string> _UpdateColumns = aTemplate.ProductModel.GetUpdateColumns();
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                // _TaskTotalCount is the query count across all tasks, so every progress report
                // uses one denominator. _TaskCurrentCount is shared by all parallel workers.
                int _TaskCurrentCount = 0, _TaskTotalCount = aTaskSpace.QueryDataCount;
                // Shared by all workers: once any worker catches an exception this becomes false.
                // Other workers then stop at their next check, either before starting a task or
                // between rows.
                bool _TaskResult = true;
                // Taken once before the loop, so every row updated in this run gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;

                // Each task UUID runs on its own worker with its own DBHelper and commands. The
                // template is copied per task because URLModel.URLString is rewritten for every
                // row.
                Parallel.ForEach(aTaskSpace.TaskUuids, (taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult) { return; }
                        // On cancellation the command is completed with a message and this worker
                        // returns. The same check repeats for each row below.
                        if (aComm.IsCancel)
                        {
                            aComm.Complate(null, null, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(181574));
                            return;
                        }
                        MConditionTemplate _NewTemplate = new MConditionTemplate();
                        _NewTemplate.Copy(aTemplate);

                        var aWhereRoot = new List<SqlWhere>();
                        // Limits the row query to this task with a contain condition on one
                        // column. The same column name is later the key parameter of both the
                        // update and default-tag commands.
                        SqlWhere aTaskWhere = GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                        aWhereRoot.Add(aTaskWhere);

                        // These are the columns ReaderToModel fills from each row; the province
                        // and city names are read separately below.
                        SqlColumn[] aColumns = new[] {
                            new SqlColumn(){ TableName=JW_SeniorAtlas.TableName,ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344) },
                            new SqlColumn(){ TableName=JW_SeniorAtlas.TableName,ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258) },
                            new SqlColumn(){ TableName=JW_SeniorAtlas.TableName,ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804) },
                            new SqlColumn(){ TableName=JW_SeniorAtlas.TableName,ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736) },
                            new SqlColumn(){ TableName=JW_SeniorAtlas.TableName,ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782) },
                        };
                        DBHelper _TaskDBHelper = CreateDBHelper();
                        // The select, update and default-tag commands are built once per task on
                        // that task's connection. The update and default-tag commands are reused
                        // for every row by resetting their parameters.
                        using (DbCommand aRootComm = GetSelectUnionComm(_TaskDBHelper.Conn, aWhereRoot, null, null))
                        {
                            using (DbCommand aUpdateComm = GetUpdateCommand(_TaskDBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand aClearTagCommand = GetDefaultTagCommand(_TaskDBHelper.Conn, 0))
                                {
                                    using (DbDataReader aReader = base.ExecuteReader(aRootComm))
                                    {
                                        // A null reader means this task processes no rows and adds
                                        // nothing to the counts.
                                        if (aReader != null)
                                        {
                                            while (aReader.Read())
                                            {
                                                if (!_TaskResult) { return; }

                                                if (aComm.IsCancel)
                                                {
                                                    aComm.Complate(null, null, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(181574));
                                                    return;
                                                }
                                                MSeniorAtlas aRef = new MSeniorAtlas();
                                                ReaderToModel(aReader, aRef, aColumns);
                                                object aObj = new object();
                                                //省名;
                                                aObj = aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)];
                                                // On DBNull, PName keeps its default instead of
                                                // receiving a string; the city name below works the
                                                // same way.
                                                if (aObj != DBNull.Value) { aRef.PName = aObj.ToString(); }
                                                //市名;
                                                aObj = aReader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)];
                                                if (aObj != DBNull.Value) { aRef.GName = aObj.ToString(); }
                                                //URL解析;
                                                StringBuilder aURLString = new StringBuilder();
                                                // Starts from the template's TargetURL.
                                                // ConvertURLParam fills in the row's values, and the
                                                // finished string becomes the URLString that
                                                // URLEditFun uses.
                                                aURLString.Append(_NewTemplate.TargetURL.ToString());
                                                // Values come from the current row, plus aKey.Key as
                                                // AID, so every row gets its own URL.
                                                ParameterValue aParameterValue = new ParameterValue()
                                                {
                                                    GName = aRef.GName,
                                                    PName = aRef.PName,
                                                    AID = aKey.Key,
                                                    GID = aRef.GroupID.ToString(),
                                                    PID = aRef.PlanID.ToString()
                                                };
                                                _NewTemplate.ConvertURLParam(aParameterValue, aURLString);
                                                _NewTemplate.URLModel.URLString = aURLString.ToString();
                                                //聚焦赋值;
                                                if (!URLEditFun(aRef, _NewTemplate))
                                                {
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                //图幅检查;
                                                List<ValidResult> aValids = ToValid(aKey, aRef, _NewTemplate.URLModel.Coloums, true);
                                                List<LocalStatusModel> aValidModels = null;
                                                if (aValids != null && aValids.Count > 0)
                                                {
                                                    aValidModels = new List<LocalStatusModel>();
                                                    foreach (ValidResult aValid in aValids)
                                                    {
                                                        LocalStatusModel aModel = new LocalStatusModel();
                                                        aModel.ColumnName = aValid.ColumnName;
                                                        aModel.ErrorCode = aValid.ErrorCode;
                                                        aValidModels.Add(aModel);
                                                    }
                                                }
                                                // Merge rule: earlier entries for the edited columns
                                                // are dropped and replaced by the new ones, while
                                                // entries for other columns are kept. Example: old
                                                // entries on A and B, template edits B and C,
                                                // validation fails on C; the result keeps A, drops B
                                                // and adds C.
                                                List<LocalStatusModel> aOldValidModels = JsonHelper.Deserialize<List<LocalStatusModel>>(aRef.LocalStatus);

                                                if (aValidModels != null && aValidModels.Count > 0)
                                                {
                                                    if (aOldValidModels == null) { aOldValidModels = new List<LocalStatusModel>(); }
                                                    else if (aOldValidModels != null) { aOldValidModels.RemoveAll((e) => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName)); }
                                                    aOldValidModels.AddRange(aValidModels);
                                                }
                                                else if (aOldValidModels != null) { aOldValidModels.RemoveAll((e) => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName)); }

                                                // An empty or missing merged list is stored as an
                                                // empty string rather than as serialized JSON.
                                                if (aOldValidModels == null || aOldValidModels.Count == 0) { aRef.LocalStatus = ""; }
                                                else { aRef.LocalStatus = JsonHelper.SerializeObject(aOldValidModels); }
                                                //批量赋值，修改标记;
                                                if (aRef.Tag == ETagType.Default) { aRef.Tag = ETagType.Mod; }
                                                aRef.LastUpdateTime = _UpdateTime;
                                                // The key parameter is set on its own, separately
                                                // from the columns listed in _UpdateColumns.
                                                SetParameter(aUpdateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aRef.UUID);
                                                SetParameter(aUpdateComm, aRef, _UpdateColumns.ToArray());
                                                base.ExecuteNonQuery(aUpdateComm);
                                                // The default-tag command runs after the update, and
                                                // only when IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    SetParameter(aClearTagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aRef.UUID);
                                                    base.ExecuteNonQuery(aClearTagCommand);
                                                }
                                                //树状修编状态可能改变;
                                                _TreeStatus.Add(EDataType.MultiLevelAtlas, aRef.GroupUUID);
                                                //进度增加及状态更新;
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Logs the error and clears the shared flag so the remaining workers stop.
                        // The exception does not reach the outer catch, and counts already made
                        // are kept.
                        BLogFactory.GetLogFactory().Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                // Handles exceptions raised outside the per-task body, such as in the template or
                // task-space queries. The message is added to the report and FailedCount is set to
                // TotalCount.
                BLogFactory.GetLogFactory().Print.Error(ex);
                _EditResult.StageReportMessages.Add(ex.Message);
                _EditResult.FailedCount = _EditResult.TotalCount;
            }

            // Runs after both success and the outer catch, so ResultMessage always reflects every
            // collected stage message.
            _EditResult.ResultMessage = string.Join(Environment.NewLine, _EditResult.StageReportMessages);
            return _EditResult;
        }
    }
}
