/*
 * Builds one CSV row for each style template object and appends it to the shared _CsvRows list.
 * There is one method per template type, and each follows the same steps. A row starts with a type
 * label cached per EDataType in _AttachBinderData. The object's ID follows when
 * _ExportSelectModel.NeedID is set, then one text cell for each entry in keys, read through
 * _ExportHelper with _DbKey. When ReportFilter.IsShowReport is on, the row is padded with blanks
 * to _ReportColumnCount, then gets the filter's date range and one cell for each entry in
 * reportKeys. Any exception is logged, that object's row is dropped, and the method returns
 * normally to its caller.
 */
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using System;
using System.Collections.Generic;
using Pro.Common;
using System.Collections.Concurrent;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// csv导出
    /// </summary>
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// 增加csselector模版的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorCssCsv(MSeniorCss css, List<string> keys, List<string> reportKeys)
        {
            // Any exception below, whether from the cast, the helper calls or the cache, is caught
            // at the end and logged. The caller never sees a failure; it simply gets no row for
            // this object.
            try
            {
                // A null template adds no row and writes no log entry, so rows in _CsvRows count
                // only non-null inputs.
                if (css == null)
                {
                    return;
                }
                // Column order is fixed: label, then the ID if requested, then one cell per key in
                // the order keys lists them. An empty keys list leaves only the label and the
                // optional ID.
                List<string> items = new List<string>();
                // The type label is computed only the first time this data type is seen and then
                // reused from _AttachBinderData for every later row of the same type.
                if (!_AttachBinderData.ContainsKey(EDataType.PlanCss))
                {
                    _AttachBinderData[EDataType.PlanCss] = EDataType.PlanCss.GetAttachBinderData();
                }
                // The label is the first cell of every row and goes through
                // _StringReference.GetReference like the other text cells.
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanCss]));
                // NeedID comes from the shared export settings, not from the object, so the ID
                // column is present on every row of an export or on none.
                if (this._ExportSelectModel.NeedID)
                {
                    // The ID is read through a cast to JW_SeniorCss. An object that is not a
                    // JW_SeniorCss throws here, the catch logs it and the row is skipped. The ID
                    // string is added directly, not through GetReference.
                    items.Add(((JW_SeniorCss)css).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Each key picks one field through SeniorCss_GetText with _DbKey. A key listed
                    // twice in keys gives the same column twice.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorCss_GetText(this._DbKey, css, key)));
                }
                // When reporting is off, reportItems stays empty and is discarded.
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The base cells are copied into a separate list, so items stays unchanged and
                    // only reportItems gets the report columns.
                    reportItems.AddRange(items);
                    // Pads with blanks up to _ReportColumnCount so the date range always starts in the
                    // same column for every row type. For example, with _ReportColumnCount = 8 and 5 cells
                    // so far, 3 blanks are added and the date lands at index 8. If the row is
                    // already that wide or wider, nothing is added and the report columns follow
                    // straight after.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    // Report fields follow the date range in reportKeys order and use the same
                    // SeniorCss_GetText lookup as the base columns. An empty reportKeys ends the
                    // row at the date.
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorCss_GetText(this._DbKey, css, reportKey)));
                    }
                }
                // The row is added to _CsvRows only here, at the end, so a failure earlier never
                // leaves a half-built row in the output.
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // With reporting on, only the extended row is written; it already begins with
                    // every base cell.
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The error is only logged and not rethrown, so the export carries on.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Builds the same kind of row as AddSeniorCssCsv, for MSeniorAndroid objects. The label
        /// comes from EDataType.PlanAndroid, the ID from a cast to JW_SeniorAndroid, and every
        /// field from SeniorAndroid_GetText. NoInlining keeps each of these methods as its own
        /// stack frame, so a logged stack trace names the template method that failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorAndroidCsv(MSeniorAndroid android, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (android == null)
                {
                    // Null input adds no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanAndroid))
                {
                    // The first Android row fills this cache entry, and every later Android row
                    // reuses it.
                    _AttachBinderData[EDataType.PlanAndroid] = EDataType.PlanAndroid.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanAndroid]));
                if (this._ExportSelectModel.NeedID)
                {
                    // An object that is not a JW_SeniorAndroid fails this cast and is logged by
                    // the catch without adding a row.
                    items.Add(((JW_SeniorAndroid)android).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroid_GetText(this._DbKey, android, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Copying items first keeps the label, ID and key cells at the same indexes in
                    // both row shapes.
                    reportItems.AddRange(items);
                    // The blank padding aligns the date column with the other template types. It
                    // adds nothing when the row already reaches _ReportColumnCount cells.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    // The date range comes from the shared ReportFilter, so it is the same on
                    // every row of one export; the per-object values follow it.
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroid_GetText(this._DbKey, android, reportKey)));
                    }
                }
                // IsShowReport is checked again to choose which list to store. Each call that gets
                // this far adds exactly one list.
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // A logged failure leaves _CsvRows untouched for this object.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorImgLink objects, using EDataType.PlanImgLink for the label and
        /// SeniorImgLink_GetText for the fields. Its steps and failure handling match the other
        /// template methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorImgLinkCsv(MSeniorImgLink imgLink, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null input returns at once and adds no row.
                if (imgLink == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanImgLink))
                {
                    // The cache is filled lazily, once per data type, for the life of _AttachBinderData.
                    _AttachBinderData[EDataType.PlanImgLink] = EDataType.PlanImgLink.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanImgLink]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The cast to JW_SeniorImgLink gives the ID. A failed cast is caught and
                    // logged, and the row is skipped.
                    items.Add(((JW_SeniorImgLink)imgLink).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Key cells follow the order of keys one to one, so cell index 1 + (NeedID ? 1
                    // : 0) + n holds key n.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorImgLink_GetText(this._DbKey, imgLink, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Example: with _ReportColumnCount = 6 and label, ID and two fields already present,
                    // two blanks are added before the date range.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report cells come from the same helper and _DbKey as the key cells, so
                        // one object supplies both sections of its row.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorImgLink_GetText(this._DbKey, imgLink, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // With reporting off, the written row is exactly label, optional ID and key
                    // cells, with no padding or date.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorGolden objects, with label EDataType.PlanGolden, ID from
        /// JW_SeniorGolden and fields from SeniorGolden_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorGoldenCsv(MSeniorGolden golden, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null golden object adds nothing to _CsvRows.
                if (golden == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanGolden))
                {
                    // The label is computed only when the cache has no PlanGolden entry yet.
                    _AttachBinderData[EDataType.PlanGolden] = EDataType.PlanGolden.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanGolden]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The cast to JW_SeniorGolden reads the ID. A cast failure is caught below and
                    // drops this row.
                    items.Add(((JW_SeniorGolden)golden).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorGolden_GetText(this._DbKey, golden, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Example: with _ReportColumnCount = 4, NeedID on and two keys, items is
                    // label, ID, k1, k2. That is already 4 cells, so no blanks are added, the date
                    // lands at index 4 and one report key gives 6 cells in all.
                    reportItems.AddRange(items);
                    // The padding fills up to _ReportColumnCount only and never trims, so a row wider than
                    // that pushes its report columns further right.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorGolden_GetText(this._DbKey, golden, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // Without reporting the row has 1 + (NeedID ? 1 : 0) + keys.Count cells, and
                    // widths can differ only by keys, which all rows of this call share.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and swallowed here.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorAndroidMulti objects. It uses EDataType.PlanAndroidHtml5 for the
        /// label, a cast to JW_SeniorAndroidMulti for the ID and SeniorAndroidMulti_GetText for the
        /// fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorAndroidMultiCsv(MSeniorAndroidMulti android, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null input produces no row.
                if (android == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanAndroidHtml5))
                {
                    // The PlanAndroidHtml5 label is cached on first use and shared by later rows
                    // of this type.
                    _AttachBinderData[EDataType.PlanAndroidHtml5] = EDataType.PlanAndroidHtml5.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanAndroidHtml5]));
                if (this._ExportSelectModel.NeedID)
                {
                    // A failed cast to JW_SeniorAndroidMulti is caught and logged, and this object
                    // is skipped.
                    items.Add(((JW_SeniorAndroidMulti)android).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Field text for each key goes through _StringReference.GetReference before it
                    // is stored.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidMulti_GetText(this._DbKey, android, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Pads to the shared width _ReportColumnCount so the date column matches rows of every
                    // other style type.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Each report key adds one cell after the date range, so a report row has
                        // at least _ReportColumnCount + 1 + reportKeys.Count cells.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidMulti_GetText(this._DbKey, android, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // The plain row is stored when reporting is off.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The failure is logged, and the caller continues as if the object had no row.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorBooth objects, with label EDataType.PlanBooth, ID from
        /// JW_SeniorBooth and fields from SeniorBooth_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBoothCsv(MSeniorBooth booth, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null booth is skipped without logging.
                if (booth == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanBooth))
                {
                    // The PlanBooth label is computed only on the first booth row and then read
                    // from the cache.
                    _AttachBinderData[EDataType.PlanBooth] = EDataType.PlanBooth.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanBooth]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The ID comes from a cast to JW_SeniorBooth. A failure here is logged and no
                    // row is added.
                    items.Add(((JW_SeniorBooth)booth).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // One cell is added for each key, in keys order.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorBooth_GetText(this._DbKey, booth, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // With zero keys and no ID, the row holds one cell, so _ReportColumnCount - 1 blanks
                    // are added before the date.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report fields use the same SeniorBooth_GetText lookup, keyed by
                        // reportKeys.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorBooth_GetText(this._DbKey, booth, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // A report row replaces the plain row rather than adding a second one.
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // Errors end up only in the log.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorBanner objects. It uses EDataType.PlanBanner, a cast to
        /// JW_SeniorBanner and SeniorBanner_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBannerCsv(MSeniorBanner banner, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null banners produce no row.
                if (banner == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanBanner))
                {
                    // The banner label is computed once per cache and reused for every later
                    // banner row.
                    _AttachBinderData[EDataType.PlanBanner] = EDataType.PlanBanner.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanBanner]));
                if (this._ExportSelectModel.NeedID)
                {
                    // A banner that is not a JW_SeniorBanner throws here, and the catch logs it
                    // and skips the row.
                    items.Add(((JW_SeniorBanner)banner).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Example: with keys of three entries and NeedID off, items ends as label plus
                    // three field cells, four in total.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorBanner_GetText(this._DbKey, banner, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // The padding keeps the date range at index _ReportColumnCount whenever the row has
                    // not yet reached that width.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report cells follow the date in reportKeys order.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorBanner_GetText(this._DbKey, banner, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Only one of the two lists reaches _CsvRows.
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The logged exception leaves earlier rows in _CsvRows as they were.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorBooking objects, with label EDataType.PlanBooking, ID from
        /// JW_SeniorBooking and fields from SeniorBooking_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBookingCsv(MSeniorBooking booking, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null input returns without a row.
                if (booking == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanBooking))
                {
                    // The label is cached on the first booking row.
                    _AttachBinderData[EDataType.PlanBooking] = EDataType.PlanBooking.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanBooking]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The ID comes from the cast to JW_SeniorBooking. A failed cast is logged and
                    // the row is dropped.
                    items.Add(((JW_SeniorBooking)booking).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Key fields are read with _DbKey, one cell each.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorBooking_GetText(this._DbKey, booking, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Blank cells pad the row to _ReportColumnCount so the report section lines up across
                    // types.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Each report key adds one cell after the date, read through
                        // SeniorBooking_GetText.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorBooking_GetText(this._DbKey, booking, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // A plain row is stored when reporting is off.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The error is logged and not rethrown.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorDetail objects. It uses EDataType.PlanDetail, a cast to
        /// JW_SeniorDetail and SeniorDetail_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorDetailCsv(MSeniorDetail detail, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null detail adds no row.
                if (detail == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanDetail))
                {
                    // The PlanDetail label is computed once and then reused.
                    _AttachBinderData[EDataType.PlanDetail] = EDataType.PlanDetail.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanDetail]));
                if (this._ExportSelectModel.NeedID)
                {
                    // A cast failure to JW_SeniorDetail is caught below, and the row is skipped.
                    items.Add(((JW_SeniorDetail)detail).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // One cell is added per key, in keys order.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorDetail_GetText(this._DbKey, detail, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Example: with _ReportColumnCount = 4, NeedID off and two keys, items has 3
                    // cells. One blank is added, so the date goes to index 4.
                    reportItems.AddRange(items);
                    // No blanks are added once the row already has _ReportColumnCount cells or more.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorDetail_GetText(this._DbKey, detail, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Only the report row is stored while reporting is on.
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // Failures are logged, not rethrown.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorIos objects, with label EDataType.PlanIOS, ID from JW_SeniorIos
        /// and fields from SeniorIos_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIosCsv(MSeniorIos ios, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null input adds nothing.
                if (ios == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanIOS))
                {
                    // The PlanIOS label is cached on first use.
                    _AttachBinderData[EDataType.PlanIOS] = EDataType.PlanIOS.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanIOS]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The cast to JW_SeniorIos reads the ID. A failure is logged and the row
                    // skipped.
                    items.Add(((JW_SeniorIos)ios).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Key fields are fetched with _DbKey, one cell per key.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorIos_GetText(this._DbKey, ios, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Padding to _ReportColumnCount aligns the date range with the Android and other rows.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report cells follow the date range in reportKeys order.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorIos_GetText(this._DbKey, ios, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // The plain row is used when reporting is off.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The exception is logged, and no row is added for this object.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorIosMulti objects. It uses EDataType.PlanIOSHtml5, a cast to
        /// JW_SeniorIosMulti and SeniorIosMulti_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIosMultiCsv(MSeniorIosMulti ios, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null object is skipped with no row.
                if (ios == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanIOSHtml5))
                {
                    // The PlanIOSHtml5 label is computed once and shared by later rows.
                    _AttachBinderData[EDataType.PlanIOSHtml5] = EDataType.PlanIOSHtml5.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanIOSHtml5]));
                if (this._ExportSelectModel.NeedID)
                {
                    // A failed cast to JW_SeniorIosMulti is caught and logged, and the row is
                    // dropped.
                    items.Add(((JW_SeniorIosMulti)ios).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Key cells keep the order given in keys.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorIosMulti_GetText(this._DbKey, ios, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Example: with _ReportColumnCount = 10 and 7 cells, 3 blanks are added and the date
                    // sits in column 10.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Each report key adds one cell after the date.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorIosMulti_GetText(this._DbKey, ios, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // Without reporting, the unpadded base row is stored.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The error is logged and swallowed.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorHunter objects, with label EDataType.PlanHunter, ID from
        /// JW_SeniorHunter and fields from SeniorHunter_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorHunterCsv(MSeniorHunter hunter, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null hunters add no row.
                if (hunter == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanHunter))
                {
                    // The PlanHunter label is computed only on the first hunter row.
                    _AttachBinderData[EDataType.PlanHunter] = EDataType.PlanHunter.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanHunter]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The ID is read through the JW_SeniorHunter cast. A cast failure is logged
                    // and skips the row.
                    items.Add(((JW_SeniorHunter)hunter).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // One field cell per key, in keys order.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorHunter_GetText(this._DbKey, hunter, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Pads with blanks up to _ReportColumnCount before the date range. A wider row gets no
                    // padding.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report fields follow the date, one per reportKeys entry.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorHunter_GetText(this._DbKey, hunter, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // A plain row is stored when reporting is off.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // Failures are only logged.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        /// <summary>
        /// Row builder for MSeniorIndustryAdvancedStyle objects. It uses
        /// EDataType.PlanIndustryAdvancedStyle, a cast to JW_SeniorIndustryAdvancedStyle and
        /// SeniorIndustryAdvancedStyle_GetText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIndustryAdvancedStyleCsv(MSeniorIndustryAdvancedStyle item, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // Null input adds no row.
                if (item == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!_AttachBinderData.ContainsKey(EDataType.PlanIndustryAdvancedStyle))
                {
                    // The industry style label is computed once and reused from _AttachBinderData.
                    _AttachBinderData[EDataType.PlanIndustryAdvancedStyle] = EDataType.PlanIndustryAdvancedStyle.GetAttachBinderData();
                }
                items.Add(_StringReference.GetReference(_AttachBinderData[EDataType.PlanIndustryAdvancedStyle]));
                if (this._ExportSelectModel.NeedID)
                {
                    // The ID comes from the cast to JW_SeniorIndustryAdvancedStyle. A failure is
                    // logged and the row dropped.
                    items.Add(((JW_SeniorIndustryAdvancedStyle)item).ID.ToString());
                }
                foreach (var key in keys)
                {
                    // Field cells follow keys order and are read with _DbKey.
                    items.Add(_StringReference.GetReference(_ExportHelper.SeniorIndustryAdvancedStyle_GetText(this._DbKey, item, key)));
                }
                List<string> reportItems = new List<string>();
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Padding to _ReportColumnCount keeps the date range in the shared report column.
                    for (int i = reportItems.Count; i < _ReportColumnCount; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this._ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        // Report cells follow the date range in reportKeys order.
                        reportItems.Add(_StringReference.GetReference(_ExportHelper.SeniorIndustryAdvancedStyle_GetText(this._DbKey, item, reportKey)));
                    }
                }
                if (this._ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(reportItems);
                }
                else
                {
                    // Without reporting, the plain row of label, optional ID and key cells is
                    // stored.
                    _CsvRows.Add(items);
                }
            }
            catch (Exception exc)
            {
                // The exception is logged, and the method returns normally without adding a row.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
    }
}
