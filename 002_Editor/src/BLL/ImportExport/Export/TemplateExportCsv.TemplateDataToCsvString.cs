/*
 * Turns senior-template records into CSV rows, with one overload per record type, and appends each
 * row as a list of cell strings to the shared _CsvRows. Every overload takes the same path: a
 * per-type marker read from the lazily filled _AttachBinderData cache, an optional ID, one cell
 * per column title fetched through _ExportHelper with _DbKey, and, when the report filter is on,
 * blank padding up to _ReportColumnCount, the date range and the report cells. The overloads share
 * _ExportSelectModel, _StringReference, _ExportHelper and the marker cache with the rest of the
 * partial class. If any of these is null, each call ends in the catch and adds no row. Errors are
 * logged per record rather than thrown.
 */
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
        /// Builds one CSV row for a goods-window record and appends it to _CsvRows. The row holds
        /// the type marker, an optional ID, one cell per csvHeader title, and, only when reporting
        /// is on, padding, a date range and one cell per report title. Any exception is logged and
        /// the row is dropped, so one bad record never stops the rest of the export.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsWindow modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                // A null record returns early, with no log entry and no row, so _CsvRows can end
                // up with fewer rows than the records passed in.
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // GetAttachBinderData runs once per record type and its result is cached in
                // _AttachBinderData, so later records of the same type reuse it. The cache entry
                // stays even if a later step of this call throws.
                if(!_AttachBinderData.ContainsKey(EDataType.SeniorGoodsWindow)) _AttachBinderData[EDataType.SeniorGoodsWindow] = EDataType.SeniorGoodsWindow.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorGoodsWindow]));
                // With NeedID on, the ID takes index 1 and the first header cell moves from index
                // 1 to index 2. The ID is the only record value added as plain ToString text,
                // without going through GetReference.
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                // Cells follow csvHeader order. An empty header leaves only the marker and the
                // optional ID, and a title listed twice yields two cells. A null header throws
                // inside the try, so the row is dropped.
                foreach (var title in csvHeader)
                {
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsWindow_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if(_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with empty cells so the date range always starts at index _ReportColumnCount
                    // for every record type, whatever its own column count. For example, a row of
                    // 5 cells with _ReportColumnCount at 8 gets 3 blanks, and the date range lands at
                    // index 8. A row already that long gets no padding, and the date range follows
                    // straight after it.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The date range comes from the report filter, not from the record, so every
                    // reported row repeats the same cell.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    // Report cells are read through the same SeniorGoodsWindow_GetText as the
                    // header cells, with the report titles as keys, so one lookup serves both
                    // column sets.
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsWindow_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                // The row is added only here, after every cell has been built. A failure above
                // means nothing partial ever reaches _CsvRows.
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }
                
            }
            catch (Exception ex)
            {
                // The exception stops here. The caller returns normally and cannot tell a dropped
                // row from an added one.
                LogContext.GetLogger().Print.Error(ex);
                
            }
        }
        /// <summary>
        /// Same row layout as the goods-window overload, applied to MSeniorArticleDetail records
        /// with the SeniorArticleDetail marker and SeniorArticleDetail_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorArticleDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The cache is keyed by record type, so this entry is separate from the
                // goods-window marker even though both live in _AttachBinderData.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorArticleDetail)) _AttachBinderData[EDataType.SeniorArticleDetail] = EDataType.SeniorArticleDetail.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorArticleDetail]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Each header title becomes one cell. With NeedID off and three titles,
                    // rowList ends up holding four cells: the marker at index 0 and the titles at
                    // 1 to 3.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorArticleDetail_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads to _ReportColumnCount so report columns line up with other record types in the
                    // same file.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // Worked example: NeedID off, two header titles and _ReportColumnCount of 6
                    // give 3 cells, then 3 blanks, then the date range at index 6, then one cell
                    // per report title. With two report titles the row holds 9 cells.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorArticleDetail_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                // With reporting off, rowList is sent unchanged. These rows get no padding, and
                // their length depends on the record type, NeedID and the header count.
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // Only the exception is logged, with no record ID or type, so the entry alone does
                // not say which record was dropped.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorAndroidDetail record with the SeniorAndroidDetail marker
        /// and lookups, in the same order as the other overloads.
        /// </summary>
        void TemplateDataToCsvString(MSeniorAndroidDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                // A null record is skipped silently, as in every overload.
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The first Android-detail record fills the cache entry. Every later one reads it
                // from the dictionary.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorAndroidDetail)) _AttachBinderData[EDataType.SeniorAndroidDetail] = EDataType.SeniorAndroidDetail.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorAndroidDetail]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // A title the helper does not know yields whatever SeniorAndroidDetail_GetText
                    // returns for it, and that result still takes a cell, so column positions do
                    // not shift.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidDetail_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount. No padding is
                    // added if the row is already that long.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The date range is the first cell past the padding. With a _ReportColumnCount
                    // of zero or below, the loop adds nothing and the date range follows the last
                    // header cell.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidDetail_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The padded list is added only when reporting is on. rowList itself is never
                    // changed by the padding, because the cells were copied into newrowList first.
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // A failure in any lookup, including one for a single report title, drops the
                // whole row, not just that cell.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorPanorama record with the SeniorPanorama marker and
        /// SeniorPanorama_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorPanorama modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // Looked up by EDataType.SeniorPanorama. A marker cached by an earlier call is
                // reused without calling GetAttachBinderData again.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorPanorama)) _AttachBinderData[EDataType.SeniorPanorama] = EDataType.SeniorPanorama.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorPanorama]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Every header cell comes from the helper with _DbKey, so the values depend on
                    // the database that key selects.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorPanorama_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The report part of the row is the date range followed by exactly one cell
                    // per entry in filterReportTitles. An empty list leaves the date range as the
                    // last cell.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorPanorama_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The row goes into _CsvRows only after every cell has been built, so a
                    // failure never leaves half a panorama row.
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorHolography record with the SeniorHolography marker and
        /// SeniorHolography_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHolography modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is cached per type, so this call only computes it when no holography
                // record has been seen before.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorHolography)) _AttachBinderData[EDataType.SeniorHolography] = EDataType.SeniorHolography.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorHolography]));
                // Whether an ID cell appears is decided by the shared _ExportSelectModel, so all
                // records of all types in one export agree on it.
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHolography_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    // filterReportTitles is only read when reporting is on. If it is null while
                    // reporting is on, the foreach throws and the row is dropped.
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHolography_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // Rows with reporting on are at least _ReportColumnCount plus one cells long,
                    // since the padding and the date range are always added.
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorCard record with the SeniorCard marker and
        /// SeniorCard_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorCard modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // Card records share no cache entry with any other type. The key is
                // EDataType.SeniorCard alone.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorCard)) _AttachBinderData[EDataType.SeniorCard] = EDataType.SeniorCard.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorCard]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Example: with NeedID on and two titles, the row reads marker, ID, title 1
                    // cell, title 2 cell, so the card values sit at indexes 2 and 3.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorCard_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The date range is added as returned, without GetReference, like the blank
                    // padding cells.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorCard_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the export goes on with the next card record.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorIosDetail record with the SeniorIosDetail marker and
        /// SeniorIosDetail_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorIosDetail modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The first iOS-detail record fills the cache, and the marker is then read from it
                // for every row of this type.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorIosDetail)) _AttachBinderData[EDataType.SeniorIosDetail] = EDataType.SeniorIosDetail.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorIosDetail]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // The same title list drives both the column headers and these cells, so its
                    // order sets which value lands in which column.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorIosDetail_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // Padding has already brought the row to at least _ReportColumnCount cells, so
                    // the date range index is the same for every short row of every type.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorIosDetail_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // A dropped iOS-detail row leaves no gap in _CsvRows. Later rows simply follow the
                // previous one.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorHotspotGuide record with the SeniorHotspotGuide marker and
        /// SeniorHotspotGuide_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHotspotGuide modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker is computed at most once per type while the cache entry stays in
                // _AttachBinderData.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorHotspotGuide)) _AttachBinderData[EDataType.SeniorHotspotGuide] = EDataType.SeniorHotspotGuide.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorHotspotGuide]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // With zero header titles, the row with reporting off holds only the marker
                    // and the optional ID.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHotspotGuide_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The report block starts here. Its cells are looked up per report title
                    // through the hotspot-guide helper.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHotspotGuide_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // The catch covers every step above, including the cache fill and the marker
                // lookup.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorHeaderAtlas record with the SeniorHeaderAtlas marker and
        /// SeniorHeaderAtlas_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorHeaderAtlas modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // Filled on the first header-atlas record and reused afterwards.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorHeaderAtlas)) _AttachBinderData[EDataType.SeniorHeaderAtlas] = EDataType.SeniorHeaderAtlas.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorHeaderAtlas]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // One cell per title, in header order. If a title appears twice, the same
                    // value is read twice into two cells.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHeaderAtlas_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // Example: a 10-cell row with _ReportColumnCount of 8 gets no padding, so the
                    // date range lands at index 10 instead of index 8.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorHeaderAtlas_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // The record is skipped after logging. Its cache entry, if just filled, stays for
                // later records.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorGoodsCardSubChain record with the SeniorGoodsCardSubChain
        /// marker and lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsCardSubChain modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // Keyed by EDataType.SeniorGoodsCardSubChain, separate from the goods-card slogan
                // and card entries.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorGoodsCardSubChain)) _AttachBinderData[EDataType.SeniorGoodsCardSubChain] = EDataType.SeniorGoodsCardSubChain.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorGoodsCardSubChain]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Cells are read through SeniorGoodsCardSubChain_GetText with _DbKey and the
                    // current title.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSubChain_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // Same date range for every row, followed by the sub-chain report cells in
                    // filterReportTitles order.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSubChain_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and the export moves on to the next record.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorGoodsCardSlogan record with the SeniorGoodsCardSlogan
        /// marker and lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorGoodsCardSlogan modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The marker for slogan records is cached on first use and read from
                // _AttachBinderData afterwards.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorGoodsCardSlogan)) _AttachBinderData[EDataType.SeniorGoodsCardSlogan] = EDataType.SeniorGoodsCardSlogan.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorGoodsCardSlogan]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // With NeedID off, the first slogan cell sits at index 1, right after the
                    // marker.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSlogan_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The date range sits at index _ReportColumnCount whenever the row before it
                    // is shorter than that.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSlogan_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // Any failure drops this slogan row and logs the exception.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorSupremeGoods record with the SeniorSupremeGoods marker and
        /// SeniorSupremeGoods_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorSupremeGoods modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // Cached per type like the other markers. The first supreme-goods record triggers
                // GetAttachBinderData.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorSupremeGoods)) _AttachBinderData[EDataType.SeniorSupremeGoods] = EDataType.SeniorSupremeGoods.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorSupremeGoods]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Every header title takes one cell, so the row length with reporting off is
                    // the title count plus one, or plus two with an ID.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorSupremeGoods_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // Reported rows add one date cell plus one cell per report title after the
                    // padded part.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorSupremeGoods_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // The row is dropped on error and the exception is logged.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
        /// <summary>
        /// Builds the row for an MSeniorTagText record with the SeniorTagText marker and
        /// SeniorTagText_GetText lookups.
        /// </summary>
        void TemplateDataToCsvString(MSeniorTagText modle, List<string> csvHeader, List<string> filterReportTitles)
        {
            try
            {
                if (modle == null) return;

                List<string> rowList = new List<string>();
                // The tag-text marker is cached on the first record and reused for each later
                // tag-text row.
                if (!_AttachBinderData.ContainsKey(EDataType.SeniorTagText)) _AttachBinderData[EDataType.SeniorTagText] = EDataType.SeniorTagText.GetAttachBinderData();
                rowList.Add(_StringReference.GetReference(_AttachBinderData[EDataType.SeniorTagText]));
                if (_ExportSelectModel.NeedID)
                {
                    rowList.Add(modle.ID.ToString());
                }
                foreach (var title in csvHeader)
                {
                    // Tag-text cells follow csvHeader order, after the marker and the optional ID.
                    rowList.Add(_StringReference.GetReference(_ExportHelper.SeniorTagText_GetText(_DbKey, modle, title)));
                }


                List<string> newrowList = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    newrowList.AddRange(rowList);
                    // Pads with blanks so the date range starts at index _ReportColumnCount.
                    for (int i = newrowList.Count; i < _ReportColumnCount; i++)
                    {
                        newrowList.Add("");
                    }
                    // The date range is followed by the tag-text report cells, one per report
                    // title.
                    newrowList.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (var reportTitle in filterReportTitles)
                    {
                        newrowList.Add(_StringReference.GetReference(_ExportHelper.SeniorTagText_GetText(_DbKey, modle, reportTitle)));
                    }

                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _CsvRows.Add(newrowList);
                }
                else
                {
                    _CsvRows.Add(rowList);
                }

            }
            catch (Exception ex)
            {
                // As in every overload, a failure is logged and no row is added for this record.
                LogContext.GetLogger().Print.Error(ex);

            }
        }
    }
}
