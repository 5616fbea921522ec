/*
 * Turns the rows of an already-open DbDataReader into export models, one model kind per method,
 * and hands each model to a matching write method. Each method reads rows until the reader is
 * exhausted or the task is cancelled. Per row it fills the model from the selected columns, sets
 * the project and group names, and adds the five report metrics when the export asks for reports.
 * It then steps a local counter and reports progress against a total derived from gReporitCount.
 * The reader must be positioned before its first row, and each method consumes it, so only one of
 * them can run on a given reader.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using Editor.BLL.EditorDB;
using Editor.DalSQLite;
using Editor.DalSQLite.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Prilarix.Control;
using Privonex.MainSDK.V2;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Windows;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 模板导出csv
    /// </summary>
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="_Reader"></param>
        private void GetList1(DbDataReader _Reader)
        {
            // Taken from the same mExport attributes for every row, so the writer gets one fixed
            // column order for the whole export.
            var aExportColumn = mExport.mFiledAttribute.Select(m => m.DBColumnName).ToList();  //要导出的字段
            // These names match the five R* properties filled below; they are passed to the writer
            // beside the export columns.
            var aReportColumn = new List<string>
                {
                    "RCtr",
                    "RImpression",
                    "RClick",
                    "RCpc",
                    "RCost"
                };

            int aTaskCurrentCount = 0;
            // The total is fixed before any row is read. For example, gReporitCount = 100 gives
            // 100 * 2 + 2 = 202, so after 100 rows the progress shown is 100 of 202.
            int aTaskTotalCount = gReporitCount * 2 + 2;

            // ReaderToModel gets this column list, so only these selected columns are read from
            // each row into the model.
            var _SelectColumn = mExport.GetSelectColumn();

            // Each pass handles exactly one row. An empty reader writes nothing and reports no
            // progress.
            while (_Reader.Read())
            {
                // Cancellation is checked once per row, before that row is built. Rows already
                // passed to the write method stay written, and the return skips any final progress
                // report.
                if (this.mTaskProgress.IsCancel)
                {
                    return;
                }
                var a_MSeniorNavigationSupremacy = new MSeniorNavigationSupremacy();
                // The reader must hold a column for every name in _SelectColumn.
                BSeniorNavigationSupremacy.ReaderToModel(_Reader, a_MSeniorNavigationSupremacy, _SelectColumn.ToArray());
                // ToString is applied directly, so a database null here becomes the text of DBNull
                // rather than an empty model value.
                a_MSeniorNavigationSupremacy.PName = _Reader[基本表.ProjectName].ToString(); //项目名称
                a_MSeniorNavigationSupremacy.GName = _Reader[基本表.UAdGroupBase.GroupName].ToString(); //单元名称
                // When reports are off, the R* properties are never touched. They keep whatever
                // value a new model holds.
                if (mExportParam.ReportFilter.IsShowReport)
                {
                    object _ReportValue = null;
                    _ReportValue = _Reader[MReport.Ctr];
                    // Each metric is checked against DBNull on its own, so a row can have some
                    // metrics filled and others left unset.
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorNavigationSupremacy.RCtr = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Impression];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorNavigationSupremacy.RImpression = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Click];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorNavigationSupremacy.RClick = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Cpc];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorNavigationSupremacy.RCpc = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Cost];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorNavigationSupremacy.RCost = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                }
                // The write happens only after all fields, including the report metrics, are set
                // on the model.
                WriteNavigationSupremacy(a_MSeniorNavigationSupremacy, aExportColumn, aReportColumn);
                MyTools.CountIncrement(ref aTaskCurrentCount);
                // Progress is reported after every row, using the count that already includes this
                // row.
                mTaskProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount);
            }
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="_Reader"></param>
        private void GetList4(DbDataReader _Reader)
        {
            // The steps are the same as in GetList1. Only the model type and the write method
            // differ, so changes to the shared steps must be repeated in all three methods.
            var aExportColumn = mExport.mFiledAttribute.Select(m => m.DBColumnName).ToList();  //要导出的字段
            var aReportColumn = new List<string>
                {
                    "RCtr",
                    "RImpression",
                    "RClick",
                    "RCpc",
                    "RCost"
                };

            int aTaskCurrentCount = 0;
            // This uses the same formula as GetList1. For example, gReporitCount = 10 gives a
            // fixed total of 22, whatever number of rows this reader actually yields.
            int aTaskTotalCount = gReporitCount * 2 + 2;

            var _SelectColumn = mExport.GetSelectColumn();

            while (_Reader.Read())
            {
                if (this.mTaskProgress.IsCancel)
                {
                    return;
                }
                // A new model is created for each row, so no values carry over from the previous
                // row.
                var a_MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                BSeniorAndroidMultiSupremacy.ReaderToModel(_Reader, a_MSeniorAndroidMultiSupremacy, _SelectColumn.ToArray());
                a_MSeniorAndroidMultiSupremacy.PName = _Reader[基本表.ProjectName].ToString(); //项目名称
                a_MSeniorAndroidMultiSupremacy.GName = _Reader[基本表.UAdGroupBase.GroupName].ToString(); //单元名称
                if (mExportParam.ReportFilter.IsShowReport)
                {
                    object _ReportValue = null;
                    _ReportValue = _Reader[MReport.Ctr];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorAndroidMultiSupremacy.RCtr = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Impression];
                    if (_ReportValue != DBNull.Value)
                    {
                        // The column must come back as a boxed Int64, or this cast throws.
                        a_MSeniorAndroidMultiSupremacy.RImpression = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Click];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorAndroidMultiSupremacy.RClick = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Cpc];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorAndroidMultiSupremacy.RCpc = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Cost];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorAndroidMultiSupremacy.RCost = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                }
                // This pairs the Android-named model with its own write method. Mixing the model
                // and writer from another method would not compile, because the types differ.
                WriteAndroidMultiSupremacy(a_MSeniorAndroidMultiSupremacy, aExportColumn, aReportColumn);
                MyTools.CountIncrement(ref aTaskCurrentCount);
                mTaskProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount);
            }
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="_Reader"></param>
        private void GetList5(DbDataReader _Reader)
        {
            // The steps are the same as in GetList1 and GetList4, here applied to the iOS-named
            // model type.
            var aExportColumn = mExport.mFiledAttribute.Select(m => m.DBColumnName).ToList();  //要导出的字段
            var aReportColumn = new List<string>
                {
                    "RCtr",
                    "RImpression",
                    "RClick",
                    "RCpc",
                    "RCost"
                };

            int aTaskCurrentCount = 0;
            int aTaskTotalCount = gReporitCount * 2 + 2;

            var _SelectColumn = mExport.GetSelectColumn();

            while (_Reader.Read())
            {
                if (this.mTaskProgress.IsCancel)
                {
                    return;
                }
                // The model is built fresh for each row and filled only from the columns in
                // _SelectColumn.
                var a_MSeniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
                BSeniorIosMultiSupremacy.ReaderToModel(_Reader, a_MSeniorIosMultiSupremacy, _SelectColumn.ToArray());
                a_MSeniorIosMultiSupremacy.PName = _Reader[基本表.ProjectName].ToString(); //项目名称
                a_MSeniorIosMultiSupremacy.GName = _Reader[基本表.UAdGroupBase.GroupName].ToString(); //单元名称
                if (mExportParam.ReportFilter.IsShowReport)
                {
                    object _ReportValue = null;
                    _ReportValue = _Reader[MReport.Ctr];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorIosMultiSupremacy.RCtr = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Impression];
                    if (_ReportValue != DBNull.Value)
                    {
                        // As in the other methods, Impression and Click must be Int64 values in
                        // the reader.
                        a_MSeniorIosMultiSupremacy.RImpression = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Click];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorIosMultiSupremacy.RClick = (long)_ReportValue;
                    }
                    _ReportValue = _Reader[MReport.Cpc];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorIosMultiSupremacy.RCpc = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                    _ReportValue = _Reader[MReport.Cost];
                    if (_ReportValue != DBNull.Value)
                    {
                        a_MSeniorIosMultiSupremacy.RCost = Pro.Common.MyConvert.ToDouble(_ReportValue);
                    }
                }
                // The write for this row completes before the counter moves, so the reported count
                // never runs ahead of the rows written.
                WriteIosMultiSupremacy(a_MSeniorIosMultiSupremacy, aExportColumn, aReportColumn);
                MyTools.CountIncrement(ref aTaskCurrentCount);
                mTaskProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount);
            }
        }
    }
}
