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
            // Every step of the row build is inside this try, so any failure drops the whole row
            // instead of stopping the export of the remaining templates.
            try
            {
                // A null template adds no row at all, not even a blank one, so the row count can
                // be lower than the number of templates passed in.
                if (css == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                // The type label is computed only the first time this data type is seen and then
                // reused from VMnlIYSF1H for every later row of the same type.
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanCss))
                {
                    VMnlIYSF1H[EDataType.PlanCss] = EDataType.PlanCss.GetAttachBinderData();
                }
                // The first column is always the type label, so an import of this file can
                // recognise which kind of style the row belongs to.
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanCss]));
                // The ID column appears only when NeedID is set, and it shifts every later column
                // one place to the right, so the header row must be built with the same setting.
                if (this.XFalAvmUgT.NeedID)
                {
                    // This cast throws if the object is an MSeniorCss that is not a JW_SeniorCss.
                    // The catch below then logs it and the row is skipped.
                    items.Add(((JW_SeniorCss)css).ID.ToString());
                }
                // Columns follow the order of keys exactly. With an empty keys list the row holds
                // only the label and, optionally, the ID.
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorCss_GetText(this.UGpl69KNdC, css, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Pads with blanks up to aQalpI6miC so the date range always starts in the
                    // same column for every row type. For example, with aQalpI6miC = 8 and 5 cells
                    // so far, 3 blanks are added and the date lands at index 8. If the row is
                    // already that wide or wider, nothing is added and the report columns follow
                    // straight after.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    // Report figures come after the date column in the order of reportKeys, so
                    // they line up with the report header built from the same list.
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorCss_GetText(this.UGpl69KNdC, css, reportKey)));
                    }
                }
                // The row is added to SJXlvfk4XO only here, at the end, so a failure earlier never
                // leaves a half-built row in the output.
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                // Errors are only logged. The caller gets no signal that a row is missing.
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorAndroidCsv(MSeniorAndroid android, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null template is skipped silently and produces no row.
                if (android == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                // The label for PlanAndroid is cached on first use, so later rows of this type
                // skip GetAttachBinderData.
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanAndroid))
                {
                    VMnlIYSF1H[EDataType.PlanAndroid] = EDataType.PlanAndroid.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanAndroid]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A non-JW_SeniorAndroid instance makes this cast throw, and the row is then
                    // dropped through the catch.
                    items.Add(((JW_SeniorAndroid)android).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroid_GetText(this.UGpl69KNdC, android, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // The blank padding aligns the date column with the other template types. It
                    // adds nothing when the row already reaches aQalpI6miC cells.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    // The order of reportKeys decides the order of the report columns.
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroid_GetText(this.UGpl69KNdC, android, reportKey)));
                    }
                }
                // When a report is shown, reportItems already contains every cell of items, so
                // only one of the two lists is ever added.
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorImgLinkCsv(MSeniorImgLink imgLink, List<string> keys, List<string> reportKeys)
        {
            try
            {
                // A null link adds no row.
                if (imgLink == null)
                {
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanImgLink))
                {
                    // The cache is filled lazily, once per data type, for the life of VMnlIYSF1H.
                    VMnlIYSF1H[EDataType.PlanImgLink] = EDataType.PlanImgLink.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanImgLink]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // The cast fails for any MSeniorImgLink that is not a JW_SeniorImgLink. The
                    // exception is logged below and no row is written.
                    items.Add(((JW_SeniorImgLink)imgLink).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorImgLink_GetText(this.UGpl69KNdC, imgLink, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Example: with aQalpI6miC = 6 and label, ID and two fields already present,
                    // two blanks are added before the date range.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorImgLink_GetText(this.UGpl69KNdC, imgLink, reportKey)));
                    }
                }
                // The row goes out only after every cell has been built, which keeps the output
                // free of partial rows.
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorGoldenCsv(MSeniorGolden golden, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (golden == null)
                {
                    // A null template ends the method with no row added.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanGolden))
                {
                    VMnlIYSF1H[EDataType.PlanGolden] = EDataType.PlanGolden.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanGolden]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // The ID column exists only when NeedID is set. Header and rows must agree on
                    // it, or every field column is off by one.
                    items.Add(((JW_SeniorGolden)golden).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGolden_GetText(this.UGpl69KNdC, golden, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // The padding fills up to aQalpI6miC only and never trims, so a row wider than
                    // that pushes its report columns further right.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    // The report columns come after the date in reportKeys order.
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGolden_GetText(this.UGpl69KNdC, golden, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorAndroidMultiCsv(MSeniorAndroidMulti android, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (android == null)
                {
                    // Null input gives no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanAndroidHtml5))
                {
                    // PlanAndroidHtml5 is the data type used for the multi Android style, so its
                    // label is cached under that key.
                    VMnlIYSF1H[EDataType.PlanAndroidHtml5] = EDataType.PlanAndroidHtml5.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanAndroidHtml5]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // This cast must match JW_SeniorAndroidMulti. A mismatch throws and the row is
                    // skipped.
                    items.Add(((JW_SeniorAndroidMulti)android).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroidMulti_GetText(this.UGpl69KNdC, android, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Pads to the shared width aQalpI6miC so the date column matches rows of every
                    // other style type.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroidMulti_GetText(this.UGpl69KNdC, android, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBoothCsv(MSeniorBooth booth, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (booth == null)
                {
                    // A null booth is skipped without a row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanBooth))
                {
                    VMnlIYSF1H[EDataType.PlanBooth] = EDataType.PlanBooth.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanBooth]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A failing cast here is caught below, and the booth then has no row in the
                    // export.
                    items.Add(((JW_SeniorBooth)booth).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBooth_GetText(this.UGpl69KNdC, booth, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // With zero keys and no ID, the row holds one cell, so aQalpI6miC - 1 blanks
                    // are added before the date.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBooth_GetText(this.UGpl69KNdC, booth, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBannerCsv(MSeniorBanner banner, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (banner == null)
                {
                    // Null input returns before any row is added.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanBanner))
                {
                    VMnlIYSF1H[EDataType.PlanBanner] = EDataType.PlanBanner.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanBanner]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // The ID text comes from the JW_SeniorBanner cast. Another subtype throws and
                    // loses the row.
                    items.Add(((JW_SeniorBanner)banner).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBanner_GetText(this.UGpl69KNdC, banner, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // The padding keeps the date range at index aQalpI6miC whenever the row has
                    // not yet reached that width.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBanner_GetText(this.UGpl69KNdC, banner, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorBookingCsv(MSeniorBooking booking, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (booking == null)
                {
                    // A null booking adds no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanBooking))
                {
                    VMnlIYSF1H[EDataType.PlanBooking] = EDataType.PlanBooking.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanBooking]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // The cast to JW_SeniorBooking is required for the ID. If it fails, the whole
                    // row is dropped.
                    items.Add(((JW_SeniorBooking)booking).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBooking_GetText(this.UGpl69KNdC, booking, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Blank cells pad the row to aQalpI6miC so the report section lines up across
                    // types.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorBooking_GetText(this.UGpl69KNdC, booking, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorDetailCsv(MSeniorDetail detail, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (detail == null)
                {
                    // Null input is skipped without a row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanDetail))
                {
                    VMnlIYSF1H[EDataType.PlanDetail] = EDataType.PlanDetail.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanDetail]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // This cast throws for a non-JW_SeniorDetail object, and the exception is only
                    // logged.
                    items.Add(((JW_SeniorDetail)detail).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorDetail_GetText(this.UGpl69KNdC, detail, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // No blanks are added once the row already has aQalpI6miC cells or more.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorDetail_GetText(this.UGpl69KNdC, detail, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIosCsv(MSeniorIos ios, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (ios == null)
                {
                    // A null iOS template yields no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanIOS))
                {
                    // PlanIOS labels the single iOS style, and its label is cached on first use.
                    VMnlIYSF1H[EDataType.PlanIOS] = EDataType.PlanIOS.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanIOS]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A failed cast to JW_SeniorIos drops the row through the catch.
                    items.Add(((JW_SeniorIos)ios).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIos_GetText(this.UGpl69KNdC, ios, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Padding to aQalpI6miC aligns the date range with the Android and other rows.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIos_GetText(this.UGpl69KNdC, ios, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIosMultiCsv(MSeniorIosMulti ios, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (ios == null)
                {
                    // Null input gives no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanIOSHtml5))
                {
                    // The multi iOS style is labelled with PlanIOSHtml5, cached once.
                    VMnlIYSF1H[EDataType.PlanIOSHtml5] = EDataType.PlanIOSHtml5.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanIOSHtml5]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A non-JW_SeniorIosMulti instance throws here and the row is skipped.
                    items.Add(((JW_SeniorIosMulti)ios).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIosMulti_GetText(this.UGpl69KNdC, ios, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Example: with aQalpI6miC = 10 and 7 cells, 3 blanks are added and the date
                    // sits in column 10.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIosMulti_GetText(this.UGpl69KNdC, ios, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorHunterCsv(MSeniorHunter hunter, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (hunter == null)
                {
                    // A null hunter adds no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanHunter))
                {
                    VMnlIYSF1H[EDataType.PlanHunter] = EDataType.PlanHunter.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanHunter]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A failed cast to JW_SeniorHunter means no row for this template, only a log
                    // entry.
                    items.Add(((JW_SeniorHunter)hunter).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHunter_GetText(this.UGpl69KNdC, hunter, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Pads with blanks up to aQalpI6miC before the date range. A wider row gets no
                    // padding.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHunter_GetText(this.UGpl69KNdC, hunter, reportKey)));
                    }
                }
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSeniorIndustryAdvancedStyleCsv(MSeniorIndustryAdvancedStyle item, List<string> keys, List<string> reportKeys)
        {
            try
            {
                if (item == null)
                {
                    // A null item adds no row.
                    return;
                }
                List<string> items = new List<string>();
                if (!VMnlIYSF1H.ContainsKey(EDataType.PlanIndustryAdvancedStyle))
                {
                    // The industry style label is computed once and reused from VMnlIYSF1H.
                    VMnlIYSF1H[EDataType.PlanIndustryAdvancedStyle] = EDataType.PlanIndustryAdvancedStyle.GetAttachBinderData();
                }
                items.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.PlanIndustryAdvancedStyle]));
                if (this.XFalAvmUgT.NeedID)
                {
                    // A failed cast to JW_SeniorIndustryAdvancedStyle drops the row via the catch.
                    items.Add(((JW_SeniorIndustryAdvancedStyle)item).ID.ToString());
                }
                foreach (var key in keys)
                {
                    items.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIndustryAdvancedStyle_GetText(this.UGpl69KNdC, item, key)));
                }
                List<string> reportItems = new List<string>();
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    reportItems.AddRange(items);
                    // Padding to aQalpI6miC keeps the date range in the shared report column.
                    for (int i = reportItems.Count; i < aQalpI6miC; i++)
                    {
                        reportItems.Add("");
                    }
                    //时间流
                    reportItems.Add(this.XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportKey in reportKeys)
                    {
                        reportItems.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIndustryAdvancedStyle_GetText(this.UGpl69KNdC, item, reportKey)));
                    }
                }
                // Only the report row or the plain row is added, never both.
                if (this.XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(reportItems);
                }
                else
                {
                    SJXlvfk4XO.Add(items);
                }
            }
            catch (Exception exc)
            {
                LogContext.GetLogger().Print.Error(exc);
            }
        }
    }
}
