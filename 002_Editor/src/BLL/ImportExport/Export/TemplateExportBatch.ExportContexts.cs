/*
 * Nested export contexts stream rows from a DbDataReader into a shared StringBuilder as delimited
 * text, one record kind per context. For each row, ReadRows first checks the owner's TaskProgress
 * for cancellation. It then fills a fresh model through the matching B*.ReaderToModel, limited to
 * _SelectColumn, and adds PName and GName from the reader when SelectType is Account. The owner's
 * Get*Row method turns the model into cell strings, which are written joined by a looked-up
 * separator and ended by a line break. After every row, _TaskCurrentCount is advanced and reported
 * against _TaskTotalCount. The caller fills the public fields before passing ReadRows the reader,
 * and results stay in the builder and counter fields between calls.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Editor.BLL.EditorDB;
using Editor.BLL.ImportExport.Export;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {
        private sealed partial class IndustryAdvancedStyleExportContext
        {
            /// <summary>
            /// Consumes the reader from its current position to the end, writing one output line
            /// per row. It returns early when cancellation is seen, so the builder then holds only
            /// the rows finished before that point.
            /// </summary>
            internal void ReadRows(DbDataReader _Reader)
            {
                // Read() advances before anything else is done, so an empty result set appends
                // nothing and leaves the counter unchanged.
                while (_Reader.Read())
                {
                    // Checked once per row, after Read has already advanced. A cancel skips the
                    // current row and every later one without touching _ExportSB, so no partial
                    // line is ever written.
                    if (gdj.TaskProgress.IsCancel)
                        return;

                    // A new model per row keeps values from the previous row out of fields that
                    // this query did not cover.
                    MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                    // Only the columns in _SelectColumn are mapped, so that list must match the
                    // query that produced the reader. ToArray builds a new array on every row.
                    BSeniorIndustryAdvancedStyle.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    // In Account mode two extra name columns are read by looked-up column name and
                    // copied as text. The DbDataReader name indexer throws
                    // IndexOutOfRangeException if the query lacks either column.
                    if (gdj.SelectType == EBatchEditSelectType.Account)
                    {
                        // Reading by name and calling ToString turns a database null into an empty
                        // string, because DBNull.ToString returns String.Empty.
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // gdj builds the cell strings for the columns in IdeaColumn. The loop below
                    // writes them exactly as returned, with no quoting or escaping added here.
                    List<string> values = gdj.GetIndustryAdvancedStyleRow(model, IdeaColumn);
                    // The separator goes only between cells. For values ["a","b","c"] the line is
                    // a, sep, b, sep, c: three cells and two separators. One cell gives no
                    // separator, and an empty list gives a bare line break.
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    // AppendLine ends the record with Environment.NewLine, so every row, the last
                    // included, is followed by a line break.
                    _ExportSB.AppendLine();

                    // Passed by reference so the field itself is advanced, and later rows and
                    // later calls continue from the new value.
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    // Reports after each completed row. For example, the 50th row of 200 reports
                    // 50 of 200. The null third argument sends no extra payload.
                    gdj.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Writes one delimited line per MSeniorIos row. The cancellation check, Account-mode
        /// names, separator and progress reporting follow the same sequence as the other contexts.
        /// </summary>
        private sealed class IosExportContext
        {
            /// <summary>
            /// Supplies TaskProgress, SelectType and GetIosRow. If it is null, the first row read
            /// throws NullReferenceException.
            /// </summary>
            public TemplateExportBatch Owner;
            /// <summary>
            /// Count of rows written so far. The caller sets its start value, so a count can
            /// continue across several readers.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Denominator for progress reports only; the loop ends when the reader does, not when
            /// this total is reached.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// Columns handed to BSeniorIos.ReaderToModel on every row; they must correspond to the
            /// reader's SELECT list.
            /// </summary>
            public List<SqlColumn> _SelectColumn;
            /// <summary>
            /// Passed unchanged to GetIosRow, which decides which cells each line contains.
            /// </summary>
            public List<string> IdeaColumn;
            /// <summary>
            /// Output buffer that grows by one line per row; nothing in ReadRows clears it.
            /// </summary>
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            /// <summary>
            /// Row loop for iOS records; on cancel it returns with the finished lines kept in
            /// _ExportSB.
            /// </summary>
            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // A cancel stops the export before the just-read row is mapped or counted.
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorIos model = new MSeniorIos();
                    // Maps only the selected columns into the new MSeniorIos.
                    BSeniorIos.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // GetIosRow converts the model into the strings that the loop below joins with
                    // the separator.
                    List<string> values = Owner.GetIosRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    // Advances the shared counter before reporting it, so the first row reports 1,
                    // not 0.
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Same per-row sequence as IosExportContext, applied to MSeniorIosMulti records mapped by
        /// BSeniorIosMulti.
        /// </summary>
        private sealed class IosMultiExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorIosMulti model = new MSeniorIosMulti();
                    // Column mapping for multi-item iOS rows is limited to _SelectColumn, exactly
                    // as in the single iOS context.
                    BSeniorIosMulti.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // GetIosMultiRow yields this record kind's cells; the join and line break
                    // below are unchanged.
                    List<string> values = Owner.GetIosMultiRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorBooth rows. Cancellation is checked per row, and progress is reported
        /// after each written line.
        /// </summary>
        private sealed class BoothExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorBooth model = new MSeniorBooth();
                    // BSeniorBooth fills only the columns listed in _SelectColumn; other model
                    // fields keep their defaults.
                    BSeniorBooth.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // Cells come from Owner.GetBoothRow and are joined with the same looked-up
                    // separator as every other context.
                    List<string> values = Owner.GetBoothRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorBooking rows through BSeniorBooking and Owner.GetBookingRow, sharing the
        /// builder and counters with the caller.
        /// </summary>
        private sealed class BookingExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorBooking model = new MSeniorBooking();
                    BSeniorBooking.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    // PName and GName are filled only in Account selection mode; otherwise they
                    // stay as the model leaves them.
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // Cell order is whatever GetBookingRow returns for IdeaColumn.
                    List<string> values = Owner.GetBookingRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorGoodsWindow rows, one delimited line each, stopping early if the task is
        /// cancelled.
        /// </summary>
        private sealed class GoodsWindowExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorGoodsWindow model = new MSeniorGoodsWindow();
                    // Maps the selected columns into the new goods window model.
                    BSeniorGoodsWindow.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // GetGoodsWindowRow supplies the cells, and the loop adds separators only
                    // between them.
                    List<string> values = Owner.GetGoodsWindowRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorPanorama rows, using BSeniorPanorama for mapping and Owner.GetPanoramaRow
        /// for cells.
        /// </summary>
        private sealed class PanoramaExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorPanorama model = new MSeniorPanorama();
                    BSeniorPanorama.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // An empty cell list still produces a line break, so each panorama row always
                    // occupies one line.
                    List<string> values = Owner.GetPanoramaRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorHolography rows with the same cancel check, Account-mode names and
        /// progress updates as the other contexts.
        /// </summary>
        private sealed class HolographyExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorHolography model = new MSeniorHolography();
                    BSeniorHolography.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // Cells for holography rows come from Owner.GetHolographyRow.
                    List<string> values = Owner.GetHolographyRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorCard rows through BSeniorCard and Owner.GetCardRow.
        /// </summary>
        private sealed class CardExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorCard model = new MSeniorCard();
                    BSeniorCard.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // GetCardRow turns the mapped card model into the strings written on this
                    // line.
                    List<string> values = Owner.GetCardRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorHotspotGuide rows, appending each finished line to the shared builder.
        /// </summary>
        private sealed class HotspotGuideExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorHotspotGuide model = new MSeniorHotspotGuide();
                    BSeniorHotspotGuide.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // Cells for hotspot guide rows come from Owner.GetHotspotGuideRow.
                    List<string> values = Owner.GetHotspotGuideRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorArticleDetail rows through BSeniorArticleDetail and
        /// Owner.GetArticleDetailRow.
        /// </summary>
        private sealed class ArticleDetailExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorArticleDetail model = new MSeniorArticleDetail();
                    BSeniorArticleDetail.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // GetArticleDetailRow yields the strings joined below with the separator.
                    List<string> values = Owner.GetArticleDetailRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Exports MSeniorAndroidDetail rows, the last record kind handled by a ReadRows loop here.
        /// </summary>
        private sealed class AndroidDetailExportContext
        {
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;

            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    if (Owner.TaskProgress.IsCancel)
                        return;

                    MSeniorAndroidDetail model = new MSeniorAndroidDetail();
                    BSeniorAndroidDetail.ReaderToModel(_Reader, model, _SelectColumn.ToArray());
                    if (Owner.SelectType == EBatchEditSelectType.Account)
                    {
                        model.PName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116294)].ToString();
                        model.GName = _Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116280)].ToString();
                    }

                    // Cells for Android detail rows come from Owner.GetAndroidDetailRow.
                    List<string> values = Owner.GetAndroidDetailRow(model, IdeaColumn);
                    for (int i = 0; i < values.Count; i++)
                    {
                        _ExportSB.Append(values[i]);
                        if (i != values.Count - 1)
                            _ExportSB.Append(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(116508));
                    }
                    _ExportSB.AppendLine();

                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    Owner.TaskProgress.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                }
            }
        }

        private sealed partial class AdditionalExportContext
        {
            /// <summary>
            /// Holds the same set of settings as the other contexts: owner, progress counters,
            /// selected columns, IdeaColumn, output builder and reader callback.
            /// </summary>
            public TemplateExportBatch Owner;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public List<string> IdeaColumn;
            public StringBuilder _ExportSB;
            public IDbDataReaderCallBack ReaderCallBack;
        }
    }
}
