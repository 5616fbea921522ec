/*
 * Exports one placement's adverts to CSV by reading a single database table chosen from the task's
 * advert type. ExportSmallImagePlacement forwards to ExportPlacement with a fixed PlacementInfos
 * entry. ExportPlacement builds a select list from the requested export columns, runs one
 * parameterised query filtered by the task's PlacementId, and reads the result row by row. Each
 * row is mapped into the matching model, optionally given report metrics, passed to WriteAdvert
 * with the full column lists, and counted for progress. The shared _Operation cancel flag is
 * checked before every row, and advert types without a case raise an exception.
 */
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Prilarix.Common.File;
using Pro.Common;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using log4net;
using Privonex.TypeUtilityEx;
using System.Linq;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// Adds no logic of its own. It passes the element at index 1 of PlacementInfos as the
        /// placement description, so GetTableName below works from that entry.
        /// </summary>
        public void ExportSmallImagePlacement(TaskDB aTaskDB, List<string> aExportColumn, List<string> aReportColumn)
        {
            ExportPlacement(Editor.Common.EditorDB.PlacementInfos[1], aTaskDB, aExportColumn, aReportColumn);
        }


        /// <summary>
        /// The placeInfo argument is used only to resolve a table name for the column descriptors.
        /// The table actually queried is fixed per advert type in the switch. Both column lists
        /// reach WriteAdvert unchanged for every row.
        /// </summary>
        private void ExportPlacement(KeyValueModel placeInfo, TaskDB aTaskDB, List<string> aExportColumn, List<string> aReportColumn)
        {
            // Resolved once and stamped onto every SqlColumn below, before each switch case clears
            // it again.
            string aTableName = GetTableName(placeInfo);
            // This local is captured by whichever reader callback runs, and it rises by one for
            // each row written.
            int aTaskCurrentCount = 0;
            // Passed to ReportValue as the second argument on every row. Nothing in this method
            // assigns it after this line.
            int aTaskTotalCount = 0;

            // Drops three names from the SELECT list only. The original aExportColumn, which still
            // holds them, is what WriteAdvert receives. FindAll returns a new list and leaves the
            // caller's list untouched; for example ["title","sem_url_id","url"] becomes
            // ["title","url"].
            var aExportColumn2 = aExportColumn.FindAll(o => o != "trackingPlanNameId" && o != "sem_url_id" && o != "eye_files_id");
            var _SelectColumn = new List<SqlColumn>();
            foreach (var item in aExportColumn2)
            {
                // Alias and ColumnName are both the export name, so the result column names match
                // the names ReaderToModel is given.
                _SelectColumn.Add(new SqlColumn() { Alias = item, ColumnName = item, TableName = aTableName });
            }
            // The nine cases differ only in table name, B-helper class and model type. The SQL
            // shape, parameter, row loop and report mapping are repeated in each, so any change to
            // row handling must be made in every case.
            switch (aTaskDB.AdvertType)
            {
                // Reads SENIOR_IMG_LINK through BSeniorImgLink into MSeniorImgLink models.
                case AdvertType.SeniorImgLink:
                    {
                        // Joins the column names with commas and no table prefix, so columns title
                        // and url give "title,url".
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        // Indexing [0] throws ArgumentOutOfRangeException when every requested
                        // column was filtered out, so an empty select list stops here, before any
                        // SQL is sent.
                        var firstTable = _SelectColumn[0];
                        // After this loop, the descriptors handed to GetDataReaderBySchema and
                        // ReaderToModel carry an empty TableName instead of the value set from
                        // aTableName.
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        // The statement is only complete once the next line appends the condition;
                        // the two parts have to stay paired.
                        string sql = $@"select {aString.ToString()} from  SENIOR_IMG_LINK where ";

                        // Restricts output to the task's placement, and sorts by ascending ID, so
                        // rows with IDs 7, 3 and 12 are written in the order 3, 7, 12.
                        sql += $@"  SENIOR_IMG_LINK.PlacementId=@PlacementId  order by SENIOR_IMG_LINK.ID ASC";
                        // The placement id is bound as an Int64 parameter instead of being spliced
                        // into the SQL text.
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        // The callback receives the reader for this query and does all row work
                        // itself; returning from it ends reading early.
                        Editor.BLL.EditorDB.BSeniorImgLink.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            // Each iteration builds, fills and writes exactly one model.
                            while (_Reader.Read())
                            {
                                // Checked before each row. Rows already passed to WriteAdvert stay
                                // written and the rest are skipped; return leaves the callback,
                                // and the break that follows ends the method.
                                if (_Operation.IsCancel)
                                {
                                    return;
                                }
                                MSeniorImgLink aSeniorImgLink = new MSeniorImgLink();
                                // Fills the new model only from the columns listed in
                                // _SelectColumn, so only the selected export fields are populated
                                // from the row.
                                Editor.BLL.EditorDB.BSeniorImgLink.ReaderToModel(_Reader,aSeniorImgLink, _SelectColumn.ToArray());
                                // PName and GName are read by name whether or not they were
                                // requested, so the reader must expose both columns; a DBNull
                                // value becomes an empty string through ToString.
                                aSeniorImgLink.PName = _Reader["PName"].ToString();
                                aSeniorImgLink.GName = _Reader["GName"].ToString();
                                // Metrics are copied only when the export option asks for a
                                // report. Otherwise the R fields keep the model's defaults and the
                                // metric columns are not read.
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    // Each metric is checked for DBNull on its own, so a row with
                                    // CLICK null but COST present still gets its cost, and a null
                                    // leaves its field at the default.
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorImgLink.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        // IMPRESSION and CLICK use an unboxing cast, which
                                        // succeeds only when the reader returns a boxed Int64. An
                                        // Int32 or decimal value would throw InvalidCastException.
                                        aSeniorImgLink.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorImgLink.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorImgLink.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorImgLink.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // What WriteAdvert outputs for this model is decided by the full
                                // aExportColumn, including the three names left out of the query,
                                // and by the report column list.
                                WriteAdvert(aSeniorImgLink, aExportColumn, aReportColumn);
                                // The counter is passed by ref, so the captured local itself is
                                // updated before the progress call; after the first row it holds
                                // 1.
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                // Progress is reported once per row, after that row is written.
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        // Reached once the callback returns, whether all rows were read or
                        // cancellation stopped it.
                        break;
                    }
                // Same flow as the image-link case, but against SENIOR_GOLDEN with BSeniorGolden
                // and MSeniorGolden.
                case AdvertType.SeniorGolden:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        // Also throws ArgumentOutOfRangeException for an empty filtered column
                        // list, before the query is built.
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_GOLDEN where ";

                        // Selects only this placement's golden rows, in ascending ID order.
                        sql += $@"  SENIOR_GOLDEN.PlacementId=@PlacementId  order by SENIOR_GOLDEN.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorGolden.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                // On cancel, leaves the callback at once; later rows are never
                                // mapped or written.
                                if (_Operation.IsCancel)
                                {
                                    return;
                                }
                                MSeniorGolden aSeniormodel = new MSeniorGolden();
                                // Only the selected export columns are copied into the golden
                                // model here.
                                Editor.BLL.EditorDB.BSeniorGolden.ReaderToModel(_Reader,aSeniormodel, _SelectColumn.ToArray());
                                aSeniormodel.PName = _Reader["PName"].ToString();
                                aSeniormodel.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniormodel.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        // The unboxing cast requires a boxed Int64 from the
                                        // reader, as in every case.
                                        aSeniormodel.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniormodel.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniormodel.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniormodel.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // Written with the unfiltered export list, so excluded names still
                                // reach WriteAdvert.
                                WriteAdvert(aSeniormodel, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // Android multi adverts: SENIOR_ANDROID_MULTI via BSeniorAndroidMulti into
                // MSeniorAndroidMulti.
                case AdvertType.SeniorAndroidMulti:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            // Clears the table name on each shared descriptor before the array is
                            // passed to the helper.
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_ANDROID_MULTI where ";

                        // The Int64 parameter bound below supplies the placement filter; results
                        // are sorted by ID ascending.
                        sql += $@"  SENIOR_ANDROID_MULTI.PlacementId=@PlacementId  order by SENIOR_ANDROID_MULTI.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorAndroidMulti.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                // Cancellation is honoured between rows, never part-way through
                                // one.
                                if (_Operation.IsCancel)
                                {
                                    return;
                                }
                                MSeniorAndroidMulti aSeniorAndroidMulti = new MSeniorAndroidMulti();
                                Editor.BLL.EditorDB.BSeniorAndroidMulti.ReaderToModel(_Reader,aSeniorAndroidMulti, _SelectColumn.ToArray());
                                // If PName is missing from the result, this indexer lookup fails,
                                // so the Android multi query must also expose PName and GName.
                                aSeniorAndroidMulti.PName = _Reader["PName"].ToString();
                                aSeniorAndroidMulti.GName = _Reader["GName"].ToString();
                                // With reporting off, the five metric columns are not read at all
                                // for this type.
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorAndroidMulti.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorAndroidMulti.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorAndroidMulti.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorAndroidMulti.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorAndroidMulti.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // One CSV record per row, followed by a progress update.
                                WriteAdvert(aSeniorAndroidMulti, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // Booth adverts: SENIOR_BOOTH via BSeniorBooth into MSeniorBooth.
                case AdvertType.SeniorBooth:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        // The select list is the comma-joined filtered names; the WHERE condition
                        // follows on the next line.
                        string sql = $@"select {aString.ToString()} from  SENIOR_BOOTH where ";

                        sql += $@"  SENIOR_BOOTH.PlacementId=@PlacementId  order by SENIOR_BOOTH.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorBooth.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // Stops reading booth rows on cancel; the break then skips
                                    // past the other cases.
                                    return;
                                }
                                MSeniorBooth aSeniorBooth = new MSeniorBooth();
                                // Copies only the filtered export columns into the booth model.
                                Editor.BLL.EditorDB.BSeniorBooth.ReaderToModel(_Reader,aSeniorBooth, _SelectColumn.ToArray());
                                aSeniorBooth.PName = _Reader["PName"].ToString();
                                aSeniorBooth.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooth.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        // Same Int64 unboxing rule as the other impression fields.
                                        aSeniorBooth.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooth.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooth.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooth.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                WriteAdvert(aSeniorBooth, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                // The counter passed here already includes the row just written.
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // Banner adverts: SENIOR_BANNER via BSeniorBanner into MSeniorBanner.
                case AdvertType.SeniorBanner:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_BANNER where ";

                        // Limits the export to the task's placement and keeps ID order stable
                        // across runs.
                        sql += $@"  SENIOR_BANNER.PlacementId=@PlacementId  order by SENIOR_BANNER.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorBanner.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // Returning here leaves any unread banner rows unexported.
                                    return;
                                }
                                MSeniorBanner aSeniorBanner = new MSeniorBanner();
                                Editor.BLL.EditorDB.BSeniorBanner.ReaderToModel(_Reader,aSeniorBanner, _SelectColumn.ToArray());
                                aSeniorBanner.PName = _Reader["PName"].ToString();
                                aSeniorBanner.GName = _Reader["GName"].ToString();
                                // Banner report metrics follow the same per-column null checks as
                                // the other types.
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBanner.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBanner.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBanner.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBanner.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBanner.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // The banner model goes through the same writer as every other
                                // type.
                                WriteAdvert(aSeniorBanner, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // Booking adverts: SENIOR_BOOKING via BSeniorBooking into MSeniorBooking.
                case AdvertType.SeniorBooking:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        // Throws for an empty filtered column list, just like the other cases.
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_BOOKING where ";

                        // Booking rows for this placement only, ascending by ID.
                        sql += $@"  SENIOR_BOOKING.PlacementId=@PlacementId  order by SENIOR_BOOKING.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorBooking.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // Cancel check before each booking row.
                                    return;
                                }
                                MSeniorBooking aSeniorBooking = new MSeniorBooking();
                                Editor.BLL.EditorDB.BSeniorBooking.ReaderToModel(_Reader,aSeniorBooking, _SelectColumn.ToArray());
                                aSeniorBooking.PName = _Reader["PName"].ToString();
                                aSeniorBooking.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooking.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooking.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooking.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooking.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorBooking.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // The booking row is written before the counter advances, so
                                // progress never runs ahead of output.
                                WriteAdvert(aSeniorBooking, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // Detail adverts: SENIOR_DETAIL via BSeniorDetail into MSeniorDetail.
                case AdvertType.SeniorDetail:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            // Empty table names again go to both the reader helper and
                            // ReaderToModel.
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_DETAIL where ";

                        // The placement parameter filters detail rows, which are ordered by ID.
                        sql += $@"  SENIOR_DETAIL.PlacementId=@PlacementId  order by SENIOR_DETAIL.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorDetail.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // A cancelled detail export ends here with the rows written so
                                    // far.
                                    return;
                                }
                                MSeniorDetail aSeniorDetail = new MSeniorDetail();
                                Editor.BLL.EditorDB.BSeniorDetail.ReaderToModel(_Reader,aSeniorDetail, _SelectColumn.ToArray());
                                aSeniorDetail.PName = _Reader["PName"].ToString();
                                aSeniorDetail.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        // CTR stays at the model default whenever the column is
                                        // DBNull.
                                        aSeniorDetail.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorDetail.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorDetail.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorDetail.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorDetail.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                WriteAdvert(aSeniorDetail, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // iOS adverts: SENIOR_IOS via BSeniorIos into MSeniorIos.
                case AdvertType.SeniorIOS:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        // Selects the filtered export columns from SENIOR_IOS.
                        string sql = $@"select {aString.ToString()} from  SENIOR_IOS where ";

                        sql += $@"  SENIOR_IOS.PlacementId=@PlacementId  order by SENIOR_IOS.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorIos.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // Cancel is checked before each iOS row is mapped.
                                    return;
                                }
                                MSeniorIos aSeniorIos = new MSeniorIos();
                                Editor.BLL.EditorDB.BSeniorIos.ReaderToModel(_Reader,aSeniorIos, _SelectColumn.ToArray());
                                // PName and GName come from the reader even when not requested as
                                // export columns.
                                aSeniorIos.PName = _Reader["PName"].ToString();
                                aSeniorIos.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIos.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIos.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIos.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIos.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIos.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                // Passes the iOS model with both column lists to the shared
                                // writer.
                                WriteAdvert(aSeniorIos, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }
                // iOS multi adverts: SENIOR_IOS_MULTI via BSeniorIosMulti into MSeniorIosMulti.
                case AdvertType.SeniorIOSMulti:
                    {
                        var aString = new StringBuilder(string.Join(",", _SelectColumn.Select(o => o.ColumnName)));
                        var firstTable = _SelectColumn[0];
                        foreach (var item in _SelectColumn)
                        {
                            item.TableName = string.Empty;
                        }
                        string sql = $@"select {aString.ToString()} from  SENIOR_IOS_MULTI where ";

                        // Restricts to this placement and sorts ascending by ID, as in the other
                        // cases.
                        sql += $@"  SENIOR_IOS_MULTI.PlacementId=@PlacementId  order by SENIOR_IOS_MULTI.ID ASC";
                        SqlParameter[] parameters = { new SqlParameter("@PlacementId", DbType.Int64) };
                        parameters[0].Value = aTaskDB.PlacementId;
                        Editor.BLL.EditorDB.BSeniorIosMulti.GetDataReaderBySchema(sql, parameters, _SelectColumn.ToArray(), _Reader =>
                        {


                            while (_Reader.Read())
                            {
                                if (_Operation.IsCancel)
                                {
                                    // Leaves the iOS multi callback on cancel.
                                    return;
                                }
                                MSeniorIosMulti aSeniorIosMulti = new MSeniorIosMulti();
                                Editor.BLL.EditorDB.BSeniorIosMulti.ReaderToModel(_Reader,aSeniorIosMulti, _SelectColumn.ToArray());
                                aSeniorIosMulti.PName = _Reader["PName"].ToString();
                                aSeniorIosMulti.GName = _Reader["GName"].ToString();
                                if (_ExportOption.ReportFilter.IsShowReport)
                                {
                                    object ob = null;
                                    ob = _Reader["CTR"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIosMulti.RCtr = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["IMPRESSION"];
                                    if (ob != DBNull.Value)
                                    {
                                        // Unboxed as Int64; any other numeric type throws
                                        // InvalidCastException.
                                        aSeniorIosMulti.RImpression = (Int64)ob;
                                    }
                                    ob = _Reader["CLICK"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIosMulti.RClick = (Int64)ob;
                                    }
                                    ob = _Reader["CPC"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIosMulti.RCpc = MyConvert.ToDouble(ob);
                                    }
                                    ob = _Reader["COST"];
                                    if (ob != DBNull.Value)
                                    {
                                        aSeniorIosMulti.RCost = MyConvert.ToDouble(ob);
                                    }
                                }
                                WriteAdvert(aSeniorIosMulti, aExportColumn, aReportColumn);
                                MyTools.CountIncrement(ref aTaskCurrentCount);
                                // Per-row progress with the updated current count.
                                _Operation.ReportValue(aTaskCurrentCount, aTaskTotalCount);
                            }
                        });
                        break;
                    }

                // Reached for any AdvertType other than the nine listed. By then the column list
                // has been built, but no query has run and no rows have been written.
                default:
                    // The caller receives a plain Exception with a fixed message rather than a
                    // more specific exception type.
                    throw new Exception("类型错误");
            }
        }
    }
}
