/*
 * Streams database rows into export output, one nested scope class per export kind within
 * TemplateExportCsv. Each scope holds the state for one pass: the export and report column lists,
 * the selected SQL columns and a running row count against a total. Its ReadRows loop reads a row,
 * checks for cancellation and fills the kind's model through its ReaderToModel helper. It then
 * adds PName and GName, and the five R metrics when reports are shown, before handing the model to
 * the matching Write method and reporting progress. Callers must fill a scope's fields first, and
 * the reader's query must return every column read by name.
 */
using System; 
using System.Collections.Generic;
using System.Data.Common;

using Pro.Common;
using Editor.Domain.SQL;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.BLL.EditorDB;
namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportCsv
    {
        private sealed partial class HotspotGuideExportScope
        {
            /// <summary>
            /// Consumes the reader until it runs out of rows or the export is cancelled, producing
            /// one written model per database row. The reader is not closed or disposed here, so
            /// that stays with the caller.
            /// </summary>
            internal void ReadRows(DbDataReader _Reader)
            {
                while (_Reader.Read())
                {
                    // Cancellation is checked after Read has already advanced. A cancelled pass
                    // therefore leaves the current row fetched but unwritten, and
                    // aTaskCurrentCount equal to the rows already written. Rows written before the
                    // cancel are not undone.
                    if (gbb.aProgress.IsCancel)
                    {
                        return;
                    }

                    // A fresh model for each row keeps one row's values from leaking into the
                    // next. This matters because the metric fields below are only assigned when
                    // their column is not DBNull, so a reused model would keep stale numbers.
                    var _Model = new MSeniorHotspotGuide();
                    // ReaderToModel fills the model from the columns listed in _SelectColumn.
                    // ToArray builds a new array from that list on every row, so the list must be
                    // non-null and should not change while rows are being read.
                    BSeniorHotspotGuide.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    // PName and GName are read by name outside _SelectColumn, so the query must
                    // return columns with exactly these names or the reader's indexer throws.
                    // ToString is called directly, which turns a DBNull into text rather than
                    // leaving the property null.
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    // The report metric columns are read only when the export parameters ask for
                    // reports. A query without those columns therefore works as long as
                    // IsShowReport is false.
                    if(gbb.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // The model is handed on with both column lists unchanged, and this scope does
                    // no writing of its own. Writing happens before the counter moves, so the
                    // count only covers rows passed to the writer.
                    gbb.WriteHotspotGuide(_Model, aExportColumn, aReportColumn);
                    // The counter is a field passed by ref, so the scope's own field changes. It
                    // keeps growing across repeated ReadRows calls on the same scope instance.
                    MyTools.CountIncrement(ref aTaskCurrentCount);
                    // Progress is reported after every row with the running count and the fixed
                    // total. For example, with aTaskTotalCount of 200, the fiftieth row reports 50
                    // of 200. The third argument is always null here.
                    gbb.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Runs the same per-row loop as the hotspot guide scope, but reaches the progress object,
        /// export parameters and writer through _Owner. It builds MSeniorHeaderAtlas models and
        /// passes them to WriteHeaderAtlas.
        /// </summary>
        private sealed class HeaderAtlasExportScope
        {
            /// <summary>
            /// Supplies the progress object, the export parameters and the Write method. It must be
            /// set before ReadRows, or the first cancellation check throws NullReferenceException.
            /// </summary>
            public TemplateExportCsv _Owner;
            /// <summary>
            /// Passed unchanged, together with aReportColumn, to the owner's Write call for every
            /// row.
            /// </summary>
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            /// <summary>
            /// Starts at whatever value the caller assigns and rises by one per written row.
            /// aTaskTotalCount is only read, as the denominator in progress reports, and is never
            /// changed here.
            /// </summary>
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            /// <summary>
            /// Given to ReaderToModel as an array on each row. It must be non-null, since ToArray
            /// is called on it unconditionally.
            /// </summary>
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    // Returning here skips the write and the counter update for the row Read just
                    // fetched.
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorHeaderAtlas();
                    BSeniorHeaderAtlas.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    // Both name columns must exist in the result set even when _SelectColumn omits
                    // them, because they are read by name.
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     // This is an unboxing cast, so the provider must return this column as a
                     // 64-bit integer, not a smaller integer or a decimal.
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // Metrics stay at model defaults when IsShowReport is false or when a column
                    // is DBNull. The writer sees the same model shape either way.
                    _Owner.WriteHeaderAtlas(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same row loop to sub-chain entries of goods cards, building
        /// MSeniorGoodsCardSubChain models and writing them through WriteGoodsCardSubChain.
        /// </summary>
        private sealed class GoodsCardSubChainExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorGoodsCardSubChain();
                    // The per-row array copy of _SelectColumn decides which fields ReaderToModel
                    // fills. Columns not listed keep their defaults unless they are set by name
                    // below.
                    BSeniorGoodsCardSubChain.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // Each call receives both column lists as given to the scope; nothing here
                    // filters them per row.
                    _Owner.WriteGoodsCardSubChain(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to goods card slogans. Each row becomes an MSeniorGoodsCardSlogan
        /// passed to WriteGoodsCardSlogan, with progress counted per row.
        /// </summary>
        private sealed class GoodsCardSloganExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorGoodsCardSlogan();
                    BSeniorGoodsCardSlogan.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     // Like RClick below, this is unboxed with (long), so a non-long boxed value
                     // throws and stops the loop for the whole pass.
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // Writing comes before the increment, so an exception from the writer leaves
                    // the count at the rows finished before it.
                    _Owner.WriteGoodsCardSlogan(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to MSeniorSupremeGoods rows, written through WriteSupremeGoods.
        /// Cancellation and progress work as in the other scopes.
        /// </summary>
        private sealed class SupremeGoodsExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorSupremeGoods();
                    BSeniorSupremeGoods.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    // IsShowReport is read again on every row, so the check reflects the owner's
                    // export parameters at the time each row is processed.
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // The owner's writer receives the model after its report fields are either
                    // filled or left at defaults.
                    _Owner.WriteSupremeGoods(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to tag text rows, building MSeniorTagText models and passing them
        /// to WriteTagText.
        /// </summary>
        private sealed class TagTextExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorTagText();
                    BSeniorTagText.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    // Each row is written as soon as it is read, so memory use does not grow with
                    // the number of rows.
                    _Owner.WriteTagText(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to tag abstract rows, building MSeniorTagAbstract models written
        /// through WriteTagAbstract.
        /// </summary>
        private sealed class TagAbstractExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    // An empty result set skips the loop body entirely, leaving the counter
                    // unchanged and sending no progress report.
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorTagAbstract();
                    BSeniorTagAbstract.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    _Owner.WriteTagAbstract(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to sub-chain rows, building MSeniorSubChain models and writing
        /// them through WriteSubChain.
        /// </summary>
        private sealed class SubChainExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorSubChain();
                    BSeniorSubChain.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    _Owner.WriteSubChain(_Model, aExportColumn, aReportColumn);
                    // With several scopes sharing one total, each scope's counter must start where
                    // the previous one stopped for the reported fraction to be meaningful. This
                    // scope only adds one to whatever the caller assigned.
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Applies the same loop to atlas rows, building MSeniorAtlas models written through
        /// WriteAtlas. It has the same column and cancellation rules as the other scopes.
        /// </summary>
        private sealed class AtlasExportScope
        {
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;

            internal void ReadRows(DbDataReader _Reader) 
            {
                while (_Reader.Read()) 
                { 
                    if (_Owner.aProgress.IsCancel) 
                    { 
                        return; 
                    } 

                    var _Model = new MSeniorAtlas();
                    BSeniorAtlas.ReaderToModel(_Reader, _Model, _SelectColumn.ToArray());
                    // The reader must expose PName and GName in every atlas query, whether or not
                    // reports are shown.
                    _Model.PName = _Reader[nameof(_Model.PName)].ToString();_Model.GName = _Reader[nameof(_Model.GName)].ToString();
                    if(_Owner.aExportParam.ReportFilter.IsShowReport)
                    {
                     object _Value = null;
                     _Value = _Reader[nameof(_Model.RCtr)]; if (_Value != DBNull.Value) { _Model.RCtr = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RImpression)]; if (_Value != DBNull.Value) { _Model.RImpression = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RClick)]; if (_Value != DBNull.Value) { _Model.RClick = (long)_Value; } 
                     _Value = _Reader[nameof(_Model.RCpc)]; if (_Value != DBNull.Value) { _Model.RCpc = MyConvert.ToDouble(_Value); } 
                     _Value = _Reader[nameof(_Model.RCost)]; if (_Value != DBNull.Value) { _Model.RCost = MyConvert.ToDouble(_Value); }
                    }
                    _Owner.WriteAtlas(_Model, aExportColumn, aReportColumn);
                    MyTools.CountIncrement(ref aTaskCurrentCount); 
                    // The last report of a pass that finished without cancellation shows the
                    // number of rows read from this reader, added to the starting count.
                    _Owner.aProgress.ReportValue(aTaskCurrentCount, aTaskTotalCount, null);
                }
            }
        }

        private sealed partial class ReaderExportScope
        {
            /// <summary>
            /// Gives ReaderExportScope the same owner, column lists, counters, selected columns and
            /// callback fields as the per-kind scopes above.
            /// </summary>
            public TemplateExportCsv _Owner;
            public List<string> aExportColumn;
            public List<string> aReportColumn;
            /// <summary>
            /// As in the other scopes, these two counters feed the owner's progress reports and
            /// must be assigned before any rows are read.
            /// </summary>
            public int aTaskCurrentCount;
            public int aTaskTotalCount;
            public List<SqlColumn> _SelectColumn;
            public IDbDataReaderCallBack _CallBack;
        }
    }
}
