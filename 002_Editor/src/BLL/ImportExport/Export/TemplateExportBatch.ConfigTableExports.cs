/*
 * Builds, for twelve kinds of advanced template configuration data, a query filtered by brand and
 * by the current selection, then streams its rows into tab-separated text and reports progress
 * after each row. All twelve public methods follow the same path. Each first derives a project
 * database path and an .xlsx save path from _editorParams and _FilterName. Then, on a thread-pool
 * task, and only when PersistenceData is true and _ExportFilter is Commodity, it fills a model
 * filter, lets the matching B-class append its search condition, builds the WHERE list and hands a
 * reader callback to GetDataByWhere2. That callback maps each row to a model, overwrites PName and
 * GName in Goods_1 mode, gets cell strings from the matching Get...Values method in the order of
 * an MExportCellIdea list, and appends them as one line. The methods share the partial class state
 * _editorParams, _FilterName, _ExportFilter, _DicSelectID, _SelectType and _TaskProgress, whose
 * IsCancel flag ends reading early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.BLL.EditorDB;
using Editor.BLL.Helpers;
using Editor.BLL.ImportExport.Import;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.SQL;
using Privonex.MainSDK.Data;
using Privonex.MainSDK.Data.JSaleDataCommon;
using Privonex.shenmaapi;


namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {

        /// <summary>
        /// iOS独享高级 模板
        /// </summary>
        public async Task MSeniorIosDetailExport()
        {
            // Starts empty and is reassigned only inside the using block below, where it is set to
            // an empty string again, so ProjectDB in this method begins directly with the
            // \sqladmin\ segment.
            string _JSaleDbPath = string.Empty;
            // The assignment expression yields the new PrivonexSyncContext, so that object is both
            // stored in DbHelperOperator.SyncContext and disposed by this using statement when the
            // block ends, before any query is built.
            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            // This is the total passed to every ReportValue call below, alongside the running
            // _TaskCurrentCount. Both are locals captured by the reader callback, so each export
            // call keeps its own counts.
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // File name part: _FilterName followed by a fixed suffix for this table ending in
            // .xlsx. The save path on the next line is built from it.
            string ProjectDBMask = _FilterName + ".iOS独享高级明细数据配置表.xlsx";
            // ExportPath is concatenated with no separator added, so it must already end in one.
            // Example: ExportPath "C:\exp\", BrandShortName "AB" and _FilterName "F" give
            // C:\exp\AB-F followed by the suffix. A BrandShortName that IsNullOrWhiteSpace reports
            // as blank drops both the name and its hyphen.
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            // Selects every column. The same list is turned into an array for ReaderToModel, so
            // the mapping works against the column set the query asked for.
            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Handed to GetSeniorIosDetailValues for every row to choose and order the cells of
            // the exported line, so changing this list changes the fields and their order in each
            // line.
            List<string> IdeaColumn = MExportCellIdea.MSeniorIosDetailIdea;
            // SQLite ifnull gives rows whose id is NULL the sort key 99999999. With ids 5, NULL
            // and 2 the keys are 5, 99999999 and 2, so NULL ids sort as if they were that large
            // value rather than at SQL's own NULL position.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            // The query and the row loop run on a thread-pool thread. The returned task completes
            // only after the reader callback has finished or has returned early on cancel.
            await Task.Run(() =>
            {
                // Both gates must hold for a query to run. If PersistenceData is false, or
                // _ExportFilter is anything other than Commodity, the task completes with no rows
                // read and no progress reported.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取iOS独享高级数据

                        // This one object serves twice: its property values feed the equality
                        // conditions in _WhereSql, and the same instance is passed as
                        // SqlWhereParam.SearchCondition to GetDataByWhere2.
                        MSeniorIosDetail mFilter = new MSeniorIosDetail();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorIosDetail.AppendSearchCondition(mFilter);

                        // Built after AppendSearchCondition, because each entry copies mFilter's
                        // property values when it is constructed. Moving this list above that call
                        // would capture values such as DeviceClass before AppendSearchCondition
                        // has run. Column names come from nameof, so renaming a model property
                        // renames the column in the query. Unlike the other exports in this file,
                        // this list has no _meta_desc condition.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // Added only when PName contains non-whitespace text, and it uses the
                            // LikeRight flag on the P_NAME column. A null, empty or whitespace
                            // PName adds nothing.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // PName_List must not be null, because Enumerable.Any throws on a null
                        // source. An empty list adds no condition, and a non-empty list is added
                        // alongside any PName condition from above.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            // The helper builds one group from the whole name list against P_NAME,
                            // and that group becomes a single entry of _WhereSql.
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Collects one tab-separated line per row read during this call. It is
                        // local to this block, so separate export calls never share text.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Carries the persistence flag, project path, city language and city
                        // server from _editorParams, together with mFilter, into GetDataByWhere2.
                        // Each value is copied at this point, so later changes to _editorParams do
                        // not reach this query.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Runs the query and hands the reader to the callback below. Rows are
                        // processed one at a time as the callback reads them, not gathered into a
                        // list first.
                        BSeniorIosDetail.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Read moves to the next row and returns false at the end. An
                                 // empty result therefore skips the loop body entirely and reports
                                 // no progress.
                                 while (_Reader.Read())
                                 {
                                     // Checked before each row, so cancelling stops at a row
                                     // boundary. Lines appended before the cancel stay in
                                     // _ExportSB.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         // This return leaves only the callback, not
                                         // MSeniorIosDetailExport. The outer task then completes
                                         // normally, so the caller sees no cancellation exception.
                                         return;
                                     }
                                     // A new model for every row keeps one row's values from
                                     // carrying over into the next.
                                     MSeniorIosDetail mSeniorIosDetail = new MSeniorIosDetail();
                                     // Fills the model from the current row using the column array
                                     // from the SELECT list.
                                     BSeniorIosDetail.ReaderToModel(_Reader, mSeniorIosDetail, _SelectColumn.ToArray());


                                     // In Goods_1 selection mode, PName and GName are replaced
                                     // with the reader's P_NAME and G_NAME columns, so the result
                                     // must contain those columns whenever this mode is active.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         // Calling ToString on a DBNull value yields an empty
                                         // string, so a NULL P_NAME or G_NAME becomes "" rather
                                         // than null.
                                         mSeniorIosDetail.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorIosDetail.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Converts the model into cell strings guided by IdeaColumn.
                                     // The number of strings returned decides how many fields this
                                     // line has.
                                     List<string> _Input = this.GetSeniorIosDetailValues(mSeniorIosDetail, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // A tab goes only between values. The values "a", "b" and
                                         // "c" become a, tab, b, tab, c with no trailing tab. A
                                         // single value gets no tab, and an empty list produces an
                                         // empty line.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Ends the row with the line terminator that AppendLine uses,
                                     // Environment.NewLine.
                                     _ExportSB.AppendLine();

                                     // The counter is passed by ref, so MyTools can update the
                                     // local variable captured by this callback. The value
                                     // reported next is whatever that call leaves in it.
                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Reported once per row, after that row's line is complete,
                                     // so the reported count matches the rows already written to
                                     // _ExportSB.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }


        /// <summary>
        /// 安卓高级 模板
        /// </summary>
        public async Task MSeniorAndroidHighExport()
        {
            // Same flow as MSeniorIosDetailExport, but rows are read as MSeniorHeaderAtlas through
            // BSeniorHeaderAtlas. The base path again ends up empty after the using block.
            string _JSaleDbPath = string.Empty;

            // As in the other exports, the new context is stored on DbHelperOperator and disposed
            // when this block exits.
            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export. It is joined with _FilterName and, when BrandShortName
            // is not blank, that name plus a hyphen, to form _SavePath.
            string ProjectDBMask = _FilterName + ".安卓高级数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // The cell layout comes from MSeniorHeaderAtlasIdea, which GetSeniorHeaderAtlasValues
            // uses to build each line.
            List<string> IdeaColumn = MExportCellIdea.MSeniorHeaderAtlasIdea;
            // Same ordering key as the other exports: a NULL id sorts under the value 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            // The work after this line runs off the calling thread. Awaiting the task returns
            // control to the caller once every row has been read or cancellation has been seen.
            await Task.Run(() =>
            {
                // The query runs only when persistence is enabled and the export filter is
                // Commodity. In every other case the task completes without touching the database.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取安卓高级数据

                        // The brand name and code come from the JSale_ fields of _editorParams.
                        // Every other property keeps whatever the constructor and
                        // AppendSearchCondition leave in it.
                        MSeniorHeaderAtlas mFilter = new MSeniorHeaderAtlas();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorHeaderAtlas.AppendSearchCondition(mFilter);

                        // Adds a _meta_desc equality on top of the conditions used by
                        // MSeniorIosDetailExport. As there, each value is read from mFilter at
                        // this moment, after AppendSearchCondition has run.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };


                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // The single store-name condition, applied only when PName has visible
                            // text.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }

                        // Evaluated independently of the PName check, so a LikeRight condition and
                        // the list group can both apply to P_NAME in the same query.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            // Builds the combined P_NAME group from PName_List. The group is
                            // appended as one entry.
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        StringBuilder _ExportSB = new StringBuilder();

                        // Every field is taken from _editorParams except SearchCondition, which is
                        // the filter model built above.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // GetDataByWhere2 receives the filter model twice: through the values
                        // inside _WhereSql and as _SqlWhereParam.SearchCondition.
                        BSeniorHeaderAtlas.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                             _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // One row per pass until the reader is exhausted. With no
                                 // matching rows, the loop never runs.
                                 while (_Reader.Read())
                                 {
                                     // Cancel is checked before each new model is built, so a
                                     // cancel raised mid-row takes effect at the next row.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorHeaderAtlas mSeniorHeaderAtlas = new MSeniorHeaderAtlas();
                                     // Maps the row into the header-atlas model using the selected
                                     // column array.
                                     BSeniorHeaderAtlas.ReaderToModel(_Reader, mSeniorHeaderAtlas, _SelectColumn.ToArray());


                                     // Only Goods_1 mode replaces PName and GName with the
                                     // reader's raw P_NAME and G_NAME values.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorHeaderAtlas.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorHeaderAtlas.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Gets the strings for one row, ordered by IdeaColumn.
                                     List<string> _Input = this.GetSeniorHeaderAtlasValues(mSeniorHeaderAtlas, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // Skips the separator after the last value: two values x
                                         // and y give x, tab, y.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Closes the row so that the next record starts on a new
                                     // line.
                                     _ExportSB.AppendLine();

                                     // The counter update and the report happen only after the
                                     // row's line is complete.
                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }



        /// <summary>
        /// 高级递归链商品标签 模板
        /// </summary>
        public async Task MSeniorGoodsCardSubChainExport()
        {
            // Same flow as the other exports, for MSeniorGoodsCardSubChain rows read through
            // BSeniorGoodsCardSubChain.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Unlike the exports that leave this empty, this one takes
                // _editorParams.ProjectPath. ProjectDB becomes ProjectPath, then \sqladmin\, then
                // TASKBASE_REF_ID and PROJECT_SUFFIX: with a project path P and constants R and S
                // the result is P\sqladmin\RS.
                _JSaleDbPath = _editorParams.ProjectPath;
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export; the file name is always _FilterName followed by this
            // text.
            string ProjectDBMask = _FilterName + ".高级递归链商品标签数据配置表.xlsx";
            // The brand prefix is added only when BrandShortName is not blank, and it is always
            // followed by a hyphen.
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // The column plan that GetSeniorGoodsCardSubChainValues follows for every row.
            List<string> IdeaColumn = MExportCellIdea.MSeniorGoodsCardSubChainIdea;
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                if (_editorParams.PersistenceData)
                {
                    // The Commodity filter check sits inside the persistence check, so both must
                    // pass for any row to be read.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级递归链商品标签数据

                        // This model is both the source of the condition values and the
                        // SearchCondition passed to the data call.
                        MSeniorGoodsCardSubChain mFilter = new MSeniorGoodsCardSubChain();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorGoodsCardSubChain.AppendSearchCondition(mFilter);

                        // Uses the same condition set as the header-atlas export, applied to this
                        // model's columns through nameof. It must stay after
                        // AppendSearchCondition, because the values are copied when the list is
                        // created.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // A LikeRight match on P_NAME, added only when PName is not blank.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }

                        // PName_List must be non-null for Any to succeed; only a non-empty list
                        // adds the group.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Per-call buffer that receives one line for each row read.
                        StringBuilder _ExportSB = new StringBuilder();

                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // The callback below runs while the reader is open, so each row is handled
                        // before the next one is fetched.
                        BSeniorGoodsCardSubChain.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 while (_Reader.Read())
                                 {
                                     // Checked once per row. Setting IsCancel ends reading after
                                     // the current row.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         // Abandons the remaining rows without raising an error,
                                         // so the awaiting caller sees normal completion.
                                         return;
                                     }
                                     // A new model for each row, so no field carries over from the
                                     // previous record.
                                     MSeniorGoodsCardSubChain mSeniorGoodsCardSubChain = new MSeniorGoodsCardSubChain();
                                     BSeniorGoodsCardSubChain.ReaderToModel(_Reader, mSeniorGoodsCardSubChain, _SelectColumn.ToArray());

                                     // In Goods_1 mode the store and goods names come straight
                                     // from the reader columns, replacing the mapped values.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         // A NULL P_NAME becomes an empty string, because
                                         // DBNull.ToString returns "".
                                         mSeniorGoodsCardSubChain.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorGoodsCardSubChain.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Produces the ordered cell strings for this model.
                                     List<string> _Input = this.GetSeniorGoodsCardSubChainValues(mSeniorGoodsCardSubChain, IdeaColumn);
                                     // Appends each value, adding a tab only between neighbouring
                                     // values.
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // One line per row. An empty value list still produces a
                                     // blank line.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Reports after each completed row, so progress advances in
                                     // steps of one row.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }


        /// <summary>
        /// 高级商品卡片口号 模板
        /// </summary>
        public async Task MSeniorGoodsCardSloganExport()
        {
            // Same flow as the other exports, for MSeniorGoodsCardSlogan rows read through
            // BSeniorGoodsCardSlogan. The base path stays empty here.
            string _JSaleDbPath = string.Empty;

            // The new context is stored on DbHelperOperator and disposed when the using block
            // ends.
            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, appended to _FilterName.
            string ProjectDBMask = _FilterName + ".高级商品卡片口号数据配置表.xlsx";
            // Example: an ExportPath ending in a separator, no brand short name and a _FilterName
            // of F give that folder followed by F and this suffix, with no hyphen.
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // MSeniorGoodsCardSloganIdea drives which cells GetSeniorGoodsCardSloganValues returns
            // for each row, and in what order.
            List<string> IdeaColumn = MExportCellIdea.MSeniorGoodsCardSloganIdea;
            // A NULL id sorts under the key 99999999, so it sorts like an id of that value.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            // The query work is moved to the thread pool so that awaiting callers are not blocked
            // while rows are read.
            await Task.Run(() =>
            {
                // With PersistenceData false, the method does no database work at all.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级商品卡片口号数据

                        // The filter model for this export, pre-filled with the JSale brand name
                        // and code before AppendSearchCondition runs.
                        MSeniorGoodsCardSlogan mFilter = new MSeniorGoodsCardSlogan();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorGoodsCardSlogan.AppendSearchCondition(mFilter);

                        // The same conditions as the other _meta_desc exports: the material and
                        // delete flags must both be "N", and brand name, brand code, device class
                        // and _meta_desc must equal mFilter's current values. The IDs are limited
                        // to the keys of _DicSelectID.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };


                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // Applied only for a non-blank PName, using the LikeRight flag on
                            // P_NAME.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Any needs a non-null list. When the list is empty, the name group is
                        // left out.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            // The group built from the whole PName_List joins the WHERE list as
                            // one expression.
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Holds the export text for this call only.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Packs the persistence flag, paths, city settings and filter model that
                        // GetDataByWhere2 reads.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Query and reader callback. The callback processes rows while the reader
                        // is open.
                        BSeniorGoodsCardSlogan.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // A result with no rows never enters this loop.
                                 while (_Reader.Read())
                                 {
                                     // Cancellation is seen at the start of a row, never in the
                                     // middle of building one.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorGoodsCardSlogan mSeniorGoodsCardSlogan = new MSeniorGoodsCardSlogan();
                                     // Fills the slogan model from the current row.
                                     BSeniorGoodsCardSlogan.ReaderToModel(_Reader, mSeniorGoodsCardSlogan, _SelectColumn.ToArray());


                                     // Goods_1 mode replaces PName and GName with the raw reader
                                     // values.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorGoodsCardSlogan.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorGoodsCardSlogan.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Ordered cell strings for one slogan row.
                                     List<string> _Input = this.GetSeniorGoodsCardSloganValues(mSeniorGoodsCardSlogan, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // Writes each value, then a tab unless the value was the
                                         // last one.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Terminates the line after all of the row's values.
                                     _ExportSB.AppendLine();

                                     // Updated by ref through MyTools, then reported together with
                                     // the total.
                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }


        /// <summary>
        /// 高级无上商品 模板
        /// </summary>
        public async Task MSeniorSupremeGoodsExport()
        {
            // Same flow as the other exports, for MSeniorSupremeGoods rows read through
            // BSeniorSupremeGoods, with an empty base path.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Assigned the empty string while the new sync context is in scope. That context
                // is disposed at the closing brace.
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export; the file name is _FilterName plus this text.
            string ProjectDBMask = _FilterName + ".高级无上商品数据配置表.xlsx";
            // The brand prefix and its hyphen appear only together. A blank BrandShortName leaves
            // ExportPath joined directly to the file name.
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Column plan passed to GetSeniorSupremeGoodsValues for every row.
            List<string> IdeaColumn = MExportCellIdea.MSeniorSupremeGoodsIdea;
            // Orders by id, with NULL ids mapped to 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // No query is made unless PersistenceData is true.
                if (_editorParams.PersistenceData)
                {
                    // Only the Commodity filter leads to a query in this method.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级无上商品数据

                        // Source of the brand, device class and _meta_desc values used in the
                        // WHERE list, and also the SearchCondition.
                        MSeniorSupremeGoods mFilter = new MSeniorSupremeGoods();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorSupremeGoods.AppendSearchCondition(mFilter);

                        // The conditions are built from mFilter's values as they stand after
                        // AppendSearchCondition. A change that filter call makes later would not
                        // reach these expressions.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // LikeRight on P_NAME for a non-blank PName.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Runs regardless of the PName check, so both P_NAME conditions can apply
                        // at once.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // One tab-separated line per row is collected here.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Each setting comes from _editorParams; SearchCondition is the filter
                        // model.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Passes the select list, conditions, ordering and parameters, and gives
                        // the reader to the callback.
                        BSeniorSupremeGoods.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Loops until Read returns false.
                                 while (_Reader.Read())
                                 {
                                     // A cancel stops reading before the next row is mapped.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         // Exits only the callback. The await in this method then
                                         // completes without error.
                                         return;
                                     }
                                     MSeniorSupremeGoods mSeniorSupremeGoods = new MSeniorSupremeGoods();
                                     // Mapped with the same column array that was selected.
                                     BSeniorSupremeGoods.ReaderToModel(_Reader, mSeniorSupremeGoods, _SelectColumn.ToArray());


                                     // Goods_1 mode overwrites the model's names with the reader's
                                     // P_NAME and G_NAME.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorSupremeGoods.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorSupremeGoods.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Cell strings for one row, built by
                                     // GetSeniorSupremeGoodsValues.
                                     List<string> _Input = this.GetSeniorSupremeGoodsValues(mSeniorSupremeGoods, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // The separator is added between values only: three
                                         // values give two tabs.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     _ExportSB.AppendLine();

                                     // Counts the row through a ref update after its line is
                                     // complete.
                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }



        /// <summary>
        /// 高级标签文字 模板
        /// </summary>
        public async Task MSeniorTagTextExport()
        {
            // Same flow as the other exports, for MSeniorTagText rows read through BSeniorTagText.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Takes ProjectPath, so ProjectDB starts with the project folder rather than with
                // \sqladmin\.
                _JSaleDbPath = _editorParams.ProjectPath;
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, joined to _FilterName.
            string ProjectDBMask = _FilterName + ".高级标签文字数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Gives the cell order that GetSeniorTagTextValues follows for every row.
            List<string> IdeaColumn = MExportCellIdea.MSeniorTagTextIdea;
            // A NULL id sorts as 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            // The query runs on a pool thread, and callers await its completion.
            await Task.Run(() =>
            {
                if (_editorParams.PersistenceData)
                {
                    // A non-Commodity _ExportFilter leaves the task with nothing to do.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级标签文字数据

                        // Filter model for tag-text rows, seeded with the JSale brand name and
                        // code.
                        MSeniorTagText mFilter = new MSeniorTagText();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorTagText.AppendSearchCondition(mFilter);

                        // Must come after AppendSearchCondition, since the DeviceClass and
                        // _meta_desc values are copied from mFilter here.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // Adds the LikeRight P_NAME condition only when PName is not blank.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // A non-null, non-empty PName_List adds one grouped P_NAME condition.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Text buffer owned by this call alone.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Query settings copied from _editorParams, plus the tag-text filter
                        // model.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // The reader is used only inside this callback.
                        BSeniorTagText.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Steps through the result one row at a time.
                                 while (_Reader.Read())
                                 {
                                     // Cancel is checked once per row, before mapping.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorTagText mSeniorTagText = new MSeniorTagText();
                                     // Maps the current row into the tag-text model.
                                     BSeniorTagText.ReaderToModel(_Reader, mSeniorTagText, _SelectColumn.ToArray());


                                     // Only Goods_1 takes the names straight from the reader
                                     // columns.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorTagText.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorTagText.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Cells for one tag-text row, in IdeaColumn order.
                                     List<string> _Input = this.GetSeniorTagTextValues(mSeniorTagText, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // No tab after the final value, so each line has one
                                         // fewer tab than values.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Ends this row's line.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Progress rises by one completed row at a time.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }


        /// <summary>
        /// 高级标签摘要 模板
        /// </summary>
        public async Task MSeniorTagAbstractExport()
        {
            // Same flow as the other exports, for MSeniorTagAbstract rows read through
            // BSeniorTagAbstract.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Uses ProjectPath as the base, like the tag-text and sub-chain card exports.
                _JSaleDbPath = _editorParams.ProjectPath;
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, appended to _FilterName.
            string ProjectDBMask = _FilterName + ".高级标签摘要数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Cell layout for GetSeniorTagAbstractValues.
            List<string> IdeaColumn = MExportCellIdea.MSeniorTagAbstractIdea;
            // NULL ids take the sort key 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Reading requires persistence to be enabled.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级标签摘要数据

                        // Filter model: brand name and code first, then whatever
                        // AppendSearchCondition adds.
                        MSeniorTagAbstract mFilter = new MSeniorTagAbstract();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorTagAbstract.AppendSearchCondition(mFilter);

                        // Equality conditions take their values from mFilter at this point, and
                        // the ID set comes from the keys of _DicSelectID.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // A LikeRight P_NAME match, added when PName is not blank.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // The list check can add a second P_NAME condition next to the one above.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Collects this call's lines. The parameter object on the next line
                        // carries the settings from _editorParams and the filter model.
                        StringBuilder _ExportSB = new StringBuilder();
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Runs the query; all reading happens in the callback.
                        BSeniorTagAbstract.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // An empty result ends here with no progress reports.
                                 while (_Reader.Read())
                                 {
                                     // A cancel seen here ends reading before the row is mapped.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorTagAbstract mSeniorTagAbstract = new MSeniorTagAbstract();
                                     // Maps the row into the abstract model.
                                     BSeniorTagAbstract.ReaderToModel(_Reader, mSeniorTagAbstract, _SelectColumn.ToArray());


                                     // Goods_1 mode overwrites PName and GName from the reader.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorTagAbstract.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorTagAbstract.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Row values in IdeaColumn order.
                                     List<string> _Input = this.GetSeniorTagAbstractValues(mSeniorTagAbstract, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // A tab follows every value except the last.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Ends the line for this row.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Reported once the row's line is in _ExportSB.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }



        /// <summary>
        /// 高级递归链 模板
        /// </summary>
        public async Task MSeniorSubChainExport()
        {
            // Same flow as the other exports, for MSeniorSubChain rows read through
            // BSeniorSubChain, with an empty base path.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Stays empty, so ProjectDB begins with \sqladmin\.
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, joined to _FilterName.
            string ProjectDBMask = _FilterName + ".高级递归链数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Column plan for GetSeniorSubChainValues.
            List<string> IdeaColumn = MExportCellIdea.MSeniorSubChainIdea;
            // Sort key with NULL ids mapped to 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Nothing runs unless PersistenceData is set.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级递归链数据

                        // Sub-chain filter model, seeded with the JSale brand values.
                        MSeniorSubChain mFilter = new MSeniorSubChain();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorSubChain.AppendSearchCondition(mFilter);

                        // Built after AppendSearchCondition, because it copies mFilter's
                        // DeviceClass and _meta_desc values as it is constructed.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),

                             new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // Optional LikeRight condition on P_NAME.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Optional grouped condition built from PName_List; Any throws if the list
                        // is null.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Holds this call's output lines.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Query settings copied from _editorParams, with mFilter as
                        // SearchCondition.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Rows are consumed inside the callback while the reader is open.
                        BSeniorSubChain.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Reads until the result is exhausted.
                                 while (_Reader.Read())
                                 {
                                     // Stops at a row boundary on cancel.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         // Only the callback returns, so the task still completes
                                         // normally.
                                         return;
                                     }
                                     MSeniorSubChain mSeniorSubChain = new MSeniorSubChain();
                                     // Fills the sub-chain model from the row.
                                     BSeniorSubChain.ReaderToModel(_Reader, mSeniorSubChain, _SelectColumn.ToArray());


                                     // In Goods_1 mode the reader's name columns replace the
                                     // mapped names.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorSubChain.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorSubChain.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Gets this row's cells.
                                     List<string> _Input = this.GetSeniorSubChainValues(mSeniorSubChain, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // Tabs go only between cells.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Terminates the row.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // One report per finished row.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }

        /// <summary>
        /// 高级分离式化图片 模板
        /// </summary>
        public async Task MSeniorAtlasExport()
        {
            // Same flow as the other exports, for MSeniorAtlas rows read through BSeniorAtlas.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // The base is ProjectPath, so ProjectDB sits under the project folder's sqladmin
                // directory.
                _JSaleDbPath = _editorParams.ProjectPath;
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, appended to _FilterName.
            string ProjectDBMask = _FilterName + ".高级分离式化图片数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // MSeniorAtlasIdea gives the cell order that GetSeniorAtlasValues follows.
            List<string> IdeaColumn = MExportCellIdea.MSeniorAtlasIdea;
            // NULL ids sort as 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Requires PersistenceData to be true.
                if (_editorParams.PersistenceData)
                {
                    // Requires the Commodity export filter.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级分离式化图片数据

                        // Atlas filter model; brand name and code are set before
                        // AppendSearchCondition.
                        MSeniorAtlas mFilter = new MSeniorAtlas();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorAtlas.AppendSearchCondition(mFilter);

                        // Same conditions as the other _meta_desc exports; values are captured
                        // from mFilter when the list is built.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),


                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // LikeRight on P_NAME when PName is not blank.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Grouped P_NAME condition from a non-empty PName_List.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Per-call line buffer.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Settings from _editorParams plus the atlas filter model.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Query with a callback that streams the rows.
                        BSeniorAtlas.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                            {
                                // Loop over the result rows.
                                while (_Reader.Read())
                                {
                                    // Checks for cancellation before each row.
                                    if (this._TaskProgress.IsCancel)
                                    {
                                        // Ends only the callback, so no exception reaches the
                                        // caller.
                                        return;
                                    }
                                    MSeniorAtlas mSeniorAtlas = new MSeniorAtlas();
                                    // Maps the row into MSeniorAtlas.
                                    BSeniorAtlas.ReaderToModel(_Reader, mSeniorAtlas, _SelectColumn.ToArray());


                                    // Goods_1 mode uses the reader's P_NAME and G_NAME instead of
                                    // the mapped values.
                                    if (this._SelectType == EBatchEditSelectType.Goods_1)
                                    {
                                        mSeniorAtlas.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                        mSeniorAtlas.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                    }


                                    // Cells for this atlas row.
                                    List<string> _Input = this.GetSeniorAtlasValues(mSeniorAtlas, IdeaColumn);
                                    for (int i = 0; i < _Input.Count; i++)
                                    {
                                        _ExportSB.Append(_Input[i]);
                                        // Separator only between values.
                                        if (i != _Input.Count - 1)
                                        {
                                            _ExportSB.Append("\t");
                                        }
                                    }
                                    // Closes the line.
                                    _ExportSB.AppendLine();

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    // Reports after each row.
                                    _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            });
                        #endregion
                    }
                }
            });
        }

        /// <summary>
        /// 高级导航至高品 模板
        /// </summary>
        public async Task MSeniorNavigationSupremacyExport()
        {
            // Same flow as the other exports, for MSeniorNavigationSupremacy rows read through
            // BSeniorNavigationSupremacy.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Uses ProjectPath as the base path.
                _JSaleDbPath = _editorParams.ProjectPath;
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, joined to _FilterName.
            string ProjectDBMask = _FilterName + ".高级导航至高品数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Cell plan for GetSeniorNavigationSupremacyValues.
            List<string> IdeaColumn = MExportCellIdea.MSeniorNavigationSupremacyIdea;
            // A NULL id gets the key 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Persistence gate; when it is off, no rows are read.
                if (_editorParams.PersistenceData)
                {
                    // Commodity gate.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取高级导航至高品数据

                        // Filter model seeded with the JSale brand name and code.
                        MSeniorNavigationSupremacy mFilter = new MSeniorNavigationSupremacy();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorNavigationSupremacy.AppendSearchCondition(mFilter);

                        // Conditions copy mFilter's values after AppendSearchCondition has run.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),


                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // LikeRight P_NAME condition for a non-blank PName.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Grouped P_NAME condition when PName_List has entries.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Buffer for this call's output lines.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Settings copied from _editorParams, with the filter model as
                        // SearchCondition.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Query whose rows are handled in the callback.
                        BSeniorNavigationSupremacy.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Reads rows until none remain.
                                 while (_Reader.Read())
                                 {
                                     // A cancel ends reading at the next row.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorNavigationSupremacy mSeniorNavigationSupremacy = new MSeniorNavigationSupremacy();
                                     // Maps the current row.
                                     BSeniorNavigationSupremacy.ReaderToModel(_Reader, mSeniorNavigationSupremacy, _SelectColumn.ToArray());


                                     // Goods_1 mode overrides the names from the reader.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorNavigationSupremacy.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorNavigationSupremacy.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Row cells in IdeaColumn order.
                                     List<string> _Input = this.GetSeniorNavigationSupremacyValues(mSeniorNavigationSupremacy, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // No tab after the final value.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Ends the row's line.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Progress is reported per row.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });

        }

        /// <summary>
        /// 安卓多高品 模板
        /// </summary>
        public async Task MSeniorAndroidMultiSupremacyExport()
        {
            // Same flow as the other exports, for MSeniorAndroidMultiSupremacy rows read through
            // BSeniorAndroidMultiSupremacy, with an empty base path.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Empty base path, so ProjectDB starts at \sqladmin\.
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, appended to _FilterName.
            string ProjectDBMask = _FilterName + ".安卓多高品数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;

            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Cell plan for GetSeniorAndroidMultiSupremacyValues.
            List<string> IdeaColumn = MExportCellIdea.MSeniorAndroidMultiSupremacyIdea;
            // NULL ids sort under 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Persistence must be on for any query.
                if (_editorParams.PersistenceData)
                {
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取安卓多高品数据

                        // Filter model with the JSale brand values set before
                        // AppendSearchCondition.
                        MSeniorAndroidMultiSupremacy mFilter = new MSeniorAndroidMultiSupremacy();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorAndroidMultiSupremacy.AppendSearchCondition(mFilter);

                        // Values are captured from mFilter here, so this must follow
                        // AppendSearchCondition.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),


                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // Optional LikeRight P_NAME condition.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // Optional grouped P_NAME condition; PName_List must be non-null.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Output buffer for this call.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Query settings plus the filter model.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Rows are read inside the callback.
                        BSeniorAndroidMultiSupremacy.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Loop ends when Read returns false.
                                 while (_Reader.Read())
                                 {
                                     // Cancel is checked per row.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         return;
                                     }
                                     MSeniorAndroidMultiSupremacy mSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                     // Maps the row into the model.
                                     BSeniorAndroidMultiSupremacy.ReaderToModel(_Reader, mSeniorAndroidMultiSupremacy, _SelectColumn.ToArray());


                                     // Goods_1 mode replaces the names with the reader columns.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorAndroidMultiSupremacy.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorAndroidMultiSupremacy.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // Cells for one row.
                                     List<string> _Input = this.GetSeniorAndroidMultiSupremacyValues(mSeniorAndroidMultiSupremacy, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // Tab only between cells.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Line end for the row.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // One progress report per row.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }

        /// <summary>
        /// iOS多高品 模板
        /// </summary>
        public async Task MSeniorIosMultiSupremacyExport()
        {
            // Same flow as MSeniorAndroidMultiSupremacyExport, using MSeniorIosMultiSupremacy rows
            // read through BSeniorIosMultiSupremacy.
            string _JSaleDbPath = string.Empty;

            using (DbHelperOperator.SyncContext = new PrivonexSyncContext())
            {
                // Empty base path here as well.
                _JSaleDbPath = "";
            }

            //===================== Task 任务 =====================//
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            //=====================================================//

            string ProjectDB = _JSaleDbPath + @"\sqladmin" + @"\" + Editor.DalSQLite.BaseSqliteConfigRepository.TASKBASE_REF_ID + Editor.DalSQLite.BaseSqliteConfigRepository.PROJECT_SUFFIX;
            // The suffix for this export, joined to _FilterName.
            string ProjectDBMask = _FilterName + ".iOS多高品数据配置表.xlsx";
            string _SavePath = _editorParams.ExportPath + (_editorParams.BrandShortName.IsNullOrWhiteSpace() ? "" : _editorParams.BrandShortName + "-") + ProjectDBMask;


            List<SqlColumn> _SelectColumn = new List<SqlColumn> { new SqlColumn("*") };
            // Cell plan for GetSeniorIosMultiSupremacyValues.
            List<string> IdeaColumn = MExportCellIdea.MSeniorIosMultiSupremacyIdea;
            // NULL ids take the key 99999999.
            List<SqlOrderByColumn> _OrderSql = new List<SqlOrderByColumn> { new SqlOrderByColumn("ifnull(id,99999999)") };

            await Task.Run(() =>
            {
                // Persistence gate.
                if (_editorParams.PersistenceData)
                {
                    // Commodity gate.
                    if (this._ExportFilter == EOperatorDB.Commodity)
                    {
                        #region 当前数据库获取iOS多高品数据

                        // Filter model seeded with the JSale brand name and code.
                        MSeniorIosMultiSupremacy mFilter = new MSeniorIosMultiSupremacy();
                        mFilter.BrandName = _editorParams.JSale_BrandName;
                        mFilter.BrandCode = _editorParams.JSale_BrandId;

                        //删除条件
                        BSeniorIosMultiSupremacy.AppendSearchCondition(mFilter);

                        // Includes the _meta_desc condition; values are copied from mFilter after
                        // AppendSearchCondition.
                        List<AbsSqlExpress> _WhereSql = new List<AbsSqlExpress>
                        {
                            new SqlExpressInt(true),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_MATERIAL),"N"),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.IS_DELETE),"N"),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandName),mFilter.BrandName),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.BrandCode),mFilter.BrandCode),

                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter.DeviceClass),mFilter.DeviceClass),
                            new SqlExpressString(SqlFlag.Equal, nameof(mFilter._meta_desc),mFilter._meta_desc),


                            new SqlExpressIDIn( _DicSelectID.Keys),
                        };

                        //当前店铺
                        if (!string.IsNullOrWhiteSpace(_editorParams.PName))
                        {
                            // LikeRight on P_NAME when PName has text.
                            _WhereSql.Add(new SqlExpressString(SqlFlag.LikeRight, Editor.Domain.SQL.Model.KeyWord.P_NAME, _editorParams.PName));
                        }
                        // List group added only for a non-empty PName_List.
                        if (_editorParams.PName_List.Any())
                        {
                            SqlExpressGroup _SqlExpressGroup = new SqlExpressGroup();
                            _SqlExpressGroup = Race.BLL.SqlExpressHelper.GetLikeRightOrEqualSqlExpress(_editorParams.PName_List, Editor.Domain.SQL.Model.KeyWord.P_NAME);

                            _WhereSql.Add(_SqlExpressGroup);
                        }

                        // Per-call output buffer.
                        StringBuilder _ExportSB = new StringBuilder();

                        // Settings from _editorParams plus the filter model.
                        Editor.Domain.SQL.EditorDB.SqlWhereParam _SqlWhereParam = new Editor.Domain.SQL.EditorDB.SqlWhereParam();
                        _SqlWhereParam.PersistenceData = _editorParams.PersistenceData;
                        _SqlWhereParam.ProjectPath = _editorParams.ProjectPath;
                        _SqlWhereParam.CityLanguage = _editorParams.CityLanguage;
                        _SqlWhereParam.CityServer = _editorParams.CityServer;
                        _SqlWhereParam.SearchCondition = mFilter;
                        // Streams the rows through the callback.
                        BSeniorIosMultiSupremacy.GetDataByWhere2(out var _AllCount, _SelectColumn, _WhereSql, _OrderSql, 0,
                            _SqlWhereParam,
                             (_Reader) =>
                             {
                                 // Iterates the result rows.
                                 while (_Reader.Read())
                                 {
                                     // A cancel stops the loop before the next row.
                                     if (this._TaskProgress.IsCancel)
                                     {
                                         // Returns from the callback only; the task completes
                                         // normally.
                                         return;
                                     }
                                     MSeniorIosMultiSupremacy mSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                                     // Fills the model from the row.
                                     BSeniorIosMultiSupremacy.ReaderToModel(_Reader, mSeniorIosMultiSupremacy, _SelectColumn.ToArray());


                                     // Goods_1 mode takes the names from the reader.
                                     if (this._SelectType == EBatchEditSelectType.Goods_1)
                                     {
                                         mSeniorIosMultiSupremacy.PName = _Reader[Editor.Domain.SQL.Model.KeyWord.P_NAME].ToString();
                                         mSeniorIosMultiSupremacy.GName = _Reader[Editor.Domain.SQL.Model.KeyWord.G_NAME].ToString();
                                     }


                                     // This row's cell strings.
                                     List<string> _Input = this.GetSeniorIosMultiSupremacyValues(mSeniorIosMultiSupremacy, IdeaColumn);
                                     for (int i = 0; i < _Input.Count; i++)
                                     {
                                         _ExportSB.Append(_Input[i]);
                                         // Tabs between values, none at the end.
                                         if (i != _Input.Count - 1)
                                         {
                                             _ExportSB.Append("\t");
                                         }
                                     }
                                     // Ends the row.
                                     _ExportSB.AppendLine();

                                     MyTools.CountIncrement(ref _TaskCurrentCount);
                                     // Reports progress after each completed row.
                                     _TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                 }
                             });
                        #endregion
                    }
                }
            });
        }
    }
}
