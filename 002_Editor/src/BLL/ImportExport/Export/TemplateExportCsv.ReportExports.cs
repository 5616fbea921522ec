/*
 * Exports eight report kinds to CSV, one method per kind, all built on the same steps with a
 * different table, column lists, model and mapper. Each method sets three mode values on the
 * instance and looks up one set of group IDs across five tables. It then walks VReportDateList
 * and, for each date range, builds a select, streams rows through a reader callback, maps each row
 * to a model and fills the report metrics when the filter asks for them. Each row goes to
 * aExportData, and progress is reported after every row. Cancellation is checked once per date
 * range and again per row.
 */
using System.Data.Common;
using System.Collections.Generic;

using Editor.Domain.SQL.Model;
using Editor.BLL.EditorDB;
using Editor.Domain.EditorDB;
using System;
using Pro.Common;
using CsvHelper.Configuration;
using CsvHelper;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// Csv文件模板格式导出
    /// </summary>
    public partial class TemplateExportCsv : AbstractExportData
    {
        /// <summary>
        /// 海越ADX
        /// </summary>
        void SeniorHunterReport()
        {
            // Every method in this file assigns these same three values first, so the select
            // building and export calls below run on an instance already set to them.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // The five tables handed to the group lookup, in order: the group list, this report's
            // own table, then the day, week and month tables.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorHunter, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            // The lookup object lives only for this block and is disposed before the date loop
            // opens its own data-access object.
            using (Editor.Standard.DalSqlK.KSeniorHunter _Api = new Editor.Standard.DalSqlK.KSeniorHunter(Logs, NewID))
            {
                // The group set is fetched once, before any date range, and the same hGroup is
                // passed to every SelectByReport call below, so every range is queried for the
                // same groups.
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            // Both column lists are read once and passed unchanged to aExportData for every row of
            // every date range.
            List<string> aExportColumn = SeniorHunterBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorHunterBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // The progress total is date ranges times groups, for example 3 ranges and 4 groups
            // give 12, while aTaskCurrentCount below grows once per row read; the leading 1 leaves
            // the product unchanged.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                // Checked at the top of each date range, this is what ends the method after a
                // cancel: the row loop's return only leaves the callback.
                if (ProgressTask.IsCancel) { break; }
                // The merged column list and SelectSql are rebuilt for each range, so no range
                // reuses a select built for an earlier one.
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorHunterBll.SelectColumn, SeniorHunterBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // Nothing this call returns is kept, so the start date, end date, the constant 5
                // and this report's table reach the query only through its effect on _SelectSql or
                // on instance state.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorHunter);
                // A fresh data-access object per date range, disposed when SelectByReport returns,
                // which also happens right after a cancel return from the callback.
                using (KSeniorHunter _Api = new KSeniorHunter(Logs, NewID))
                {
                    // The DataTable argument here is the instance member, not the five-table array
                    // used for the group lookup; the callback receives the reader and drives the
                    // read loop itself.
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        // Reads until the reader is exhausted; an empty result writes nothing and
                        // leaves the progress counter where it was.
                        while (_Reader.Read())
                        {
                            // Per-row cancel check; a cancel between rows stops before the next
                            // model is built and written.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorHunter _model = new MSeniorHunter();
                            // The model is filled from the merged column set, which is turned into
                            // a new array for each row.
                            BSeniorHunter.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            // PName and GName are read by name on every row, shown report or not,
                            // so the query must return both; a DBNull value becomes an empty
                            // string through ToString.
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // The five report metrics are copied only when the filter shows report
                            // data; otherwise the reader's report columns are never read and the
                            // model keeps the values a new model has.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                // Each metric is copied only when the column is not DBNull, so a
                                // null metric leaves the property as the new model had it instead
                                // of writing a converted value.
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    // This cast unboxes, so the column must come back as a boxed
                                    // 64-bit integer; an int or decimal value throws
                                    // InvalidCastException.
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    // Same unboxing rule as the impression count: the click column
                                    // must be a long.
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // The only place a row leaves the method: the filled model with the
                            // column lists fetched before the date loop.
                            aExportData(_model, aExportColumn, aReportColumn);

                            // The counter is incremented by reference and then reported as
                            // doubles, so the ratio is not cut down by integer division; for
                            // example 6 rows of a total of 12 report 0.5.
                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越行业高级风格
        /// </summary>
        void SeniorIndustryAdvancedStyleReport()
        {
            // Same steps as the ADX export above, with the industry advanced style table, column
            // lists, model and mapper in their place; the three mode values are identical.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // This report's table is the second entry, between the group list and the day, week
            // and month tables shared by every method here.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorIndustryAdvancedStyle, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorIndustryAdvancedStyle _Api = new Editor.Standard.DalSqlK.KSeniorIndustryAdvancedStyle(Logs, NewID))
            {
                // One lookup before the loop; the resulting set limits every date range queried
                // below.
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorIndustryAdvancedStyleBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorIndustryAdvancedStyleBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Progress total again date ranges times groups, for example 2 ranges and 5 groups
            // give 10.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                // Stops further date ranges after a cancel; a cancel seen inside the callback
                // comes back here and breaks at the next range.
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorIndustryAdvancedStyleBll.SelectColumn, SeniorIndustryAdvancedStyleBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // The table passed here is the same one that sits second in aDataTable, so the
                // report select and the group lookup name the same table.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorIndustryAdvancedStyle);
                using (KSeniorIndustryAdvancedStyle _Api = new KSeniorIndustryAdvancedStyle(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Returning here leaves only the reader callback; the data-access
                            // object is then disposed and the check at the top of the loop ends
                            // the method.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorIndustryAdvancedStyle _model = new MSeniorIndustryAdvancedStyle();
                            // BSeniorIndustryAdvancedStyle maps the merged columns into the model
                            // before the name and report fields are set by hand.
                            BSeniorIndustryAdvancedStyle.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // Metrics are read only when the filter shows report data, each
                            // guarded against DBNull.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    // Unboxing cast: the impression column has to hold a long.
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // One exported row per reader row, using the column lists read before
                            // the loop.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越商品橱窗
        /// </summary>
        void SeniorGoodsWindowReport()
        {
            // Goods window export: the same sequence as above with its own table, BLL lists, model
            // and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // Five tables for the group lookup, with the goods window table in second place.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorGoodsWindow, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorGoodsWindow _Api = new Editor.Standard.DalSqlK.KSeniorGoodsWindow(Logs, NewID))
            {
                // Group IDs are fetched once through a short-lived data-access object and reused
                // for all date ranges.
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorGoodsWindowBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorGoodsWindowBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Date ranges times groups; with 1 range and 0 groups the total is 0.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorGoodsWindowBll.SelectColumn, SeniorGoodsWindowBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // Date range, the constant 5 and the goods window table are applied to the select
                // built just above.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorGoodsWindow);
                using (KSeniorGoodsWindow _Api = new KSeniorGoodsWindow(Logs, NewID))
                {
                    // A new data-access object per range; the instance DataTable member and the
                    // shared hGroup set go with the select into the query.
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorGoodsWindow _model = new MSeniorGoodsWindow();
                            // BSeniorGoodsWindow fills the model from the merged column set before
                            // PName and GName are read by name.
                            BSeniorGoodsWindow.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // With report data hidden, only the mapped columns and the two names
                            // reach the export.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    // The click count is unboxed, so the column must be a long.
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Each model is exported before the counter moves, so a reported value
                            // of n means n rows have already been handed to aExportData.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越文章详情
        /// </summary>
        void SeniorArticleDetailReport()
        {
            // Article detail export, built the same way with the article detail table, BLL lists,
            // model and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // The article detail table sits second; the other four tables match every method in
            // this file.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorArticleDetail, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorArticleDetail _Api = new Editor.Standard.DalSqlK.KSeniorArticleDetail(Logs, NewID))
            {
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorArticleDetailBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorArticleDetailBll.ReportColumnNameList;
            // The progress counter starts at zero for each report method and is shared by all date
            // ranges of this one.
            int aTaskCurrentCount = 0;
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                // Select columns come from merging this report's select columns with its report
                // columns, rebuilt per range.
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorArticleDetailBll.SelectColumn, SeniorArticleDetailBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorArticleDetail);
                using (KSeniorArticleDetail _Api = new KSeniorArticleDetail(Logs, NewID))
                {
                    // Rows arrive through the callback for this range only; hGroup is the same set
                    // for every range.
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Cancel between rows: the callback returns and no partial model is
                            // exported.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorArticleDetail _model = new MSeniorArticleDetail();
                            BSeniorArticleDetail.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                // The CTR column is converted only when it holds a value; DBNull
                                // leaves RCtr untouched.
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Writes the row with the article detail column lists read before the
                            // loop.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越安卓详情
        /// </summary>
        void SeniorAndroidDetailReport()
        {
            // Android detail export, same steps with the Android detail table, BLL lists, model
            // and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // Group lookup over five tables, the Android detail table second.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorAndroidDetail, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorAndroidDetail _Api = new Editor.Standard.DalSqlK.KSeniorAndroidDetail(Logs, NewID))
            {
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorAndroidDetailBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorAndroidDetailBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // For example 4 date ranges and 3 groups give a progress total of 12.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorAndroidDetailBll.SelectColumn, SeniorAndroidDetailBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // The table named here matches the one in aDataTable and the KSeniorAndroidDetail
                // type opened below.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorAndroidDetail);
                using (KSeniorAndroidDetail _Api = new KSeniorAndroidDetail(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // A cancel seen here ends the callback; the outer check then skips the
                            // remaining ranges.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorAndroidDetail _model = new MSeniorAndroidDetail();
                            BSeniorAndroidDetail.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // Report metrics are read only when the filter shows them, each
                            // guarded against DBNull.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // One CSV row per reader row, counted right after.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越Ios详情
        /// </summary>
        void SeniorIosDetailReport()
        {
            // iOS detail export: same flow with the iOS detail table, BLL lists, model and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // The iOS detail table is the second of the five lookup tables.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorIosDetail, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorIosDetail _Api = new Editor.Standard.DalSqlK.KSeniorIosDetail(Logs, NewID))
            {
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorIosDetailBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorIosDetailBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Progress total, date ranges times groups.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorIosDetailBll.SelectColumn, SeniorIosDetailBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorIosDetail);
                // Opened per date range and disposed once SelectByReport returns for that range.
                using (KSeniorIosDetail _Api = new KSeniorIosDetail(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorIosDetail _model = new MSeniorIosDetail();
                            // BSeniorIosDetail maps the merged select columns into the model.
                            BSeniorIosDetail.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    // Unboxing cast: a non-long impression value throws
                                    // InvalidCastException.
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Hands the filled model and both column lists to aExportData.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越全景
        /// </summary>
        void SeniorPanoramaReport()
        {
            // Panorama export, identical in order to the methods above with the panorama table,
            // BLL lists, model and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // The panorama table is second among the five lookup tables.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorPanorama, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorPanorama _Api = new Editor.Standard.DalSqlK.KSeniorPanorama(Logs, NewID))
            {
                // Fetched once; every date range below is queried for this same group set.
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorPanoramaBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorPanoramaBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Date ranges times groups, for example 2 ranges and 2 groups give 4.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorPanoramaBll.SelectColumn, SeniorPanoramaBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // Date range, the constant 5 and the panorama table are applied to this range's
                // select.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorPanorama);
                using (KSeniorPanorama _Api = new KSeniorPanorama(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Per-row cancel; returning leaves only the callback.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorPanorama _model = new MSeniorPanorama();
                            BSeniorPanorama.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // Metrics copied only when report data is shown and the column is not
                            // DBNull.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Exports the panorama row, then updates progress.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越全息
        /// </summary>
        void SeniorHolographyReport()
        {
            // Holography export, following the same steps with the holography table, BLL lists,
            // model and mapper.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // The holography table sits second in the lookup array.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorHolography, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorHolography _Api = new Editor.Standard.DalSqlK.KSeniorHolography(Logs, NewID))
            {
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorHolographyBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorHolographyBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Progress total, date ranges times groups.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorHolographyBll.SelectColumn, SeniorHolographyBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // The same holography table as in aDataTable and in the KSeniorHolography type
                // below.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorHolography);
                using (KSeniorHolography _Api = new KSeniorHolography(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // Stops reading rows once cancel is set; the loop check above then
                            // ends the method.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorHolography _model = new MSeniorHolography();
                            BSeniorHolography.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    // The click count is unboxed and must be a long.
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Writes the holography row with the column lists fetched before the
                            // loop.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        /// <summary>
        /// 海越卡片
        /// </summary>
        void SeniorCardReport()
        {
            // Card export, the last method here, using the card table, BLL lists, model and mapper
            // in the same sequence.
            ReportType = ReportType.CreativityEffect;
            DisplayMode = ClApi.Common.MWeb.FilterShowMode.IdeaShow;
            OperateType = OperateType.IdeaEffectManage;

            // Card table second, then the shared day, week and month tables.
            DataTable[] aDataTable = new DataTable[5] { DataTable.ModelGroupList, DataTable.MSeniorCard, DataTable.MSeniorDay, DataTable.MSeniorWeek, DataTable.MSeniorMonth };
            HashSet<string> hGroup = null;
            using (Editor.Standard.DalSqlK.KSeniorCard _Api = new Editor.Standard.DalSqlK.KSeniorCard(Logs, NewID))
            {
                hGroup = _Api.GetGroupIDList(ExportFilter, new List<string>(), aDataTable);
            }

            List<string> aExportColumn = SeniorCardBll.ExportColumnCsv;
            List<string> aReportColumn = SeniorCardBll.ReportColumnNameList;
            int aTaskCurrentCount = 0;
            // Date ranges times groups; with no date ranges the loop never runs and nothing is
            // exported.
            int aTaskTotalCount = 1 * VReportDateList.Count  * hGroup.Count;
            foreach (var VReportDate in VReportDateList)
            {
                if (ProgressTask.IsCancel) { break; }
                List<SqlColumn> _SelectColumn = MergeReportColumn(SeniorCardBll.SelectColumn, SeniorCardBll.ReportColumn);
                SelectSql _SelectSql = GetSelectSql(_SelectColumn);
                // Applies the date range, the constant 5 and the card table to the select.
                GetReportSelect(_SelectSql, VReportDate.StartDate, VReportDate.EndDate, 5, DataTable.MSeniorCard);
                using (KSeniorCard _Api = new KSeniorCard(Logs, NewID))
                {
                    _Api.SelectByReport(ExportFilter, _SelectSql, DataTable, VReportDate.StartDate, VReportDate.EndDate, hGroup, (_Reader) =>
                    {
                        while (_Reader.Read())
                        {
                            // A cancel between rows skips the rest of this range's rows, and the
                            // remaining ranges are skipped too.
                            if (ProgressTask.IsCancel) { return; }

                            MSeniorCard _model = new MSeniorCard();
                            BSeniorCard.ReaderToModel(_Reader, _model, _SelectColumn.ToArray());
                            _model.PName = _Reader["PName"].ToString();
                            _model.GName = _Reader["GName"].ToString();

                            #region 报表字段赋值
                            // Report metrics are read only when shown, each one guarded against
                            // DBNull.
                            if (ExportFilter.ReportFilter.IsShowReport)
                            {
                                Object obj = null;
                                obj = _Reader["ReportCtr"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCtr = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportImpression"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RImpression = (long)obj;
                                }

                                obj = _Reader["ReportClick"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RClick = (long)obj;
                                }

                                obj = _Reader["ReportCpc"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCpc = MyConvert.ToDouble(obj);
                                }

                                obj = _Reader["ReportCost"];
                                if (obj != DBNull.Value)
                                {
                                    _model.RCost = MyConvert.ToDouble(obj);
                                }
                            }
                            #endregion

                            // Exports the card row; the counter and the progress report follow.
                            aExportData(_model, aExportColumn, aReportColumn);

                            MyTools.CountIncrement(ref aTaskCurrentCount);
                            ProgressTask.ReportValue((double)aTaskCurrentCount, (double)aTaskTotalCount, null);
                        }
                    });
                }
            }
        }
        
    }
}
