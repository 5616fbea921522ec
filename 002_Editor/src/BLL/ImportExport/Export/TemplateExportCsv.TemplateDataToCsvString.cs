using App.Logging;
using Pro.Common;
using System.Runtime;
using CsvHelper;
using System;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Common.Export;
using ValueType = System.ValueType;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// Builds one CSV row for a goods-window record and appends it to SJXlvfk4XO. The row holds
        /// the type marker, an optional ID, one cell per csvHeader title, and, only when reporting
        /// is on, padding, a date range and one cell per report title. Any exception is logged and
        /// the row is dropped, so one bad record never stops the rest of the export.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsWindow modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                // A null record adds no row, not even an empty one, so the output row count can be
                // lower than the input count.
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker text is fetched only for the first row of this data type and reused
                // for every later row from the cache.
                if(!VMnlIYSF1H.ContainsKey(EDataType.SeniorGoodsWindow)) VMnlIYSF1H[EDataType.SeniorGoodsWindow] = EDataType.SeniorGoodsWindow.GetAttachBinderData();
                // The marker is always the first cell, so a reader can tell the record type before
                // reading any other column.
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorGoodsWindow]));
                // With NeedID on, every following column shifts right by one. The header must be
                // built with the same setting, or values land under the wrong titles.
                if (XFalAvmUgT.NeedID)
                {
                    // The ID is written raw and does not pass through GetReference, unlike every
                    // other cell in the row.
                    rowList.Add(modle.ID.ToString());
                }
                // Cells follow csvHeader order exactly. An empty header list gives a row with only
                // the marker and maybe the ID.
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsWindow_GetText(UGpl69KNdC, modle, title)));
                }


                // This list stays empty and unused when reporting is off.
                List<string> newrowList = new List<string>();
                if(XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with empty cells so the date range always starts at index aQalpI6miC
                    // for every record type, whatever its own column count. For example, a row of
                    // 5 cells with aQalpI6miC at 8 gets 3 blanks, and the date range lands at
                    // index 8. A row already that long gets no padding, and the date range follows
                    // straight after it.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    // The same date range is written on every row of the export, because it comes
                    // from the filter and not from the record.
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    // Report cells follow filterReportTitles order. An empty list leaves the date
                    // range as the last cell.
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsWindow_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only here, after every cell has been built. A failure above
                // means nothing partial ever reaches SJXlvfk4XO.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }
                
            }
            catch (Exception ex)
            {
                // Logs the error and keeps going. The caller gets no signal that this record was
                // skipped.
                LogContext.GetLogger().Print.Error(ex);
                
            }
        }
        /// <summary>
        /// Same row layout as the goods-window overload, built for article-detail records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorArticleDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first row of this type.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorArticleDetail)) VMnlIYSF1H[EDataType.SeniorArticleDetail] = EDataType.SeniorArticleDetail.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorArticleDetail]));
                // The ID column must match the header built with the same NeedID setting.
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorArticleDetail_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads to aQalpI6miC so report columns line up with other record types in the
                    // same file.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorArticleDetail_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is complete. An exception above drops it
                // entirely.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout as the other overloads, for Android-detail records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorAndroidDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorAndroidDetail)) VMnlIYSF1H[EDataType.SeniorAndroidDetail] = EDataType.SeniorAndroidDetail.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorAndroidDetail]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroidDetail_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC. No padding is
                    // added if the row is already that long.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorAndroidDetail_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for panorama records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorPanorama modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorPanorama)) VMnlIYSF1H[EDataType.SeniorPanorama] = EDataType.SeniorPanorama.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorPanorama]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorPanorama_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorPanorama_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for holography records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHolography modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorHolography)) VMnlIYSF1H[EDataType.SeniorHolography] = EDataType.SeniorHolography.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorHolography]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHolography_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHolography_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for card records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorCard modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorCard)) VMnlIYSF1H[EDataType.SeniorCard] = EDataType.SeniorCard.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorCard]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorCard_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorCard_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for iOS-detail records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorIosDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorIosDetail)) VMnlIYSF1H[EDataType.SeniorIosDetail] = EDataType.SeniorIosDetail.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorIosDetail]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIosDetail_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorIosDetail_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for hotspot-guide records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHotspotGuide modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorHotspotGuide)) VMnlIYSF1H[EDataType.SeniorHotspotGuide] = EDataType.SeniorHotspotGuide.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorHotspotGuide]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHotspotGuide_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHotspotGuide_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for header-atlas records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHeaderAtlas modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorHeaderAtlas)) VMnlIYSF1H[EDataType.SeniorHeaderAtlas] = EDataType.SeniorHeaderAtlas.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorHeaderAtlas]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHeaderAtlas_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorHeaderAtlas_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for goods-card sub-chain records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsCardSubChain modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorGoodsCardSubChain)) VMnlIYSF1H[EDataType.SeniorGoodsCardSubChain] = EDataType.SeniorGoodsCardSubChain.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorGoodsCardSubChain]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsCardSubChain_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsCardSubChain_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for goods-card slogan records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsCardSlogan modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorGoodsCardSlogan)) VMnlIYSF1H[EDataType.SeniorGoodsCardSlogan] = EDataType.SeniorGoodsCardSlogan.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorGoodsCardSlogan]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsCardSlogan_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorGoodsCardSlogan_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for supreme-goods records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorSupremeGoods modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorSupremeGoods)) VMnlIYSF1H[EDataType.SeniorSupremeGoods] = EDataType.SeniorSupremeGoods.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorSupremeGoods]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorSupremeGoods_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorSupremeGoods_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Same row layout, for tag-text records.
        /// </summary>
        void TemplateDataToCsvString(MSeniorTagText modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per data type on the first use.
                if (!VMnlIYSF1H.ContainsKey(EDataType.SeniorTagText)) VMnlIYSF1H[EDataType.SeniorTagText] = EDataType.SeniorTagText.GetAttachBinderData();
                rowList.Add(Wkjl8SM6ch.GetReference(VMnlIYSF1H[EDataType.SeniorTagText]));
                if (XFalAvmUgT.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorTagText_GetText(UGpl69KNdC, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index aQalpI6miC.
                    for (int i = newrowList.Count; i < aQalpI6miC; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(XFalAvmUgT.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(Wkjl8SM6ch.GetReference(weHlQxcFsV.SeniorTagText_GetText(UGpl69KNdC, modle, reportTitle)));
                    }

                }
                // The row is added only after it is fully built.
                if (XFalAvmUgT.ReportFilter.IsShowReport)
                {
                    SJXlvfk4XO.Add(newrowList);
                }
                else
                {
                    SJXlvfk4XO.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
    }
}
