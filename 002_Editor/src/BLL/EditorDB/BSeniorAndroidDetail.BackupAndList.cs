/*
 * Keeps an undo copy of a senior Android detail record and loads these records for grids and
 * lookups. UpdateBak copies each editable field into its matching Bak field, and RestoreBak copies
 * them back. Grid loading fetches the rows for a list of UUIDs through either the union query or
 * the full report query, depending on the filter's IsShowReport flag. It then puts the rows back
 * into the caller's UUID order. The fetch methods build SqlWhere filters, run them through the
 * class's fDal on a new DBHelper connection and map each reader row into a model. Failures are
 * logged and swallowed, and the method returns null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        #region 基础的增删改查
        /// <summary>
        /// Snapshots the current values of 24 fields into their Bak twins so that a later
        /// RestoreBak can put them back. Fields without a Bak twin are left alone.
        /// </summary>
        public static void UpdateBak(Editor.Domain.EditorDB.MSeniorAndroidDetail aSource)
        {
            try
            {
                // A null model is ignored, so calling this with no selection does nothing instead
                // of throwing.
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.AppnameH1Bak = aSource.AppnameH1;
                    aSource.AppdescTextBak = aSource.AppdescText;
                    aSource.AppTag1Bak = aSource.AppTag1;
                    aSource.AppTag2Bak = aSource.AppTag2;
                    aSource.AppLongDescTextBak = aSource.AppLongDescText;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.Pic1ImgBak = aSource.Pic1Img;
                    aSource.Pic2ImgBak = aSource.Pic2Img;
                    aSource.Pic3ImgBak = aSource.Pic3Img;
                    aSource.Pic4ImgBak = aSource.Pic4Img;
                    aSource.Pic5ImgBak = aSource.Pic5Img;
                    aSource.Pic6ImgBak = aSource.Pic6Img;
                    aSource.AndroiddownloadUrlBak = aSource.AndroiddownloadUrl;
                    aSource.PackageNameH1Bak = aSource.PackageNameH1;
                    aSource.PackageVersionH1Bak = aSource.PackageVersionH1;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;

                }

            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so a failure part way through can leave
                // only some Bak fields updated.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Exact inverse of UpdateBak: it covers the same 24 field pairs and copies each Bak value
        /// back into its live field. If no UpdateBak came first, the live fields take whatever the
        /// Bak fields hold, which may be their defaults.
        /// </summary>
        public static void RestoreBak(Editor.Domain.EditorDB.MSeniorAndroidDetail aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.AppnameH1 = aSource.AppnameH1Bak;
                    aSource.AppdescText = aSource.AppdescTextBak;
                    aSource.AppTag1 = aSource.AppTag1Bak;
                    aSource.AppTag2 = aSource.AppTag2Bak;
                    aSource.AppLongDescText = aSource.AppLongDescTextBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.Pic1Img = aSource.Pic1ImgBak;
                    aSource.Pic2Img = aSource.Pic2ImgBak;
                    aSource.Pic3Img = aSource.Pic3ImgBak;
                    aSource.Pic4Img = aSource.Pic4ImgBak;
                    aSource.Pic5Img = aSource.Pic5ImgBak;
                    aSource.Pic6Img = aSource.Pic6ImgBak;
                    aSource.AndroiddownloadUrl = aSource.AndroiddownloadUrlBak;
                    aSource.PackageNameH1 = aSource.PackageNameH1Bak;
                    aSource.PackageVersionH1 = aSource.PackageVersionH1Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;

                }

            }
            catch (Exception e)
            {
                // Logged and swallowed, so the model may be only partly restored.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion

        #region 列表数据绑定

        /// <summary>
        /// Returns the rows for aUUIDs as plain objects, in the same order as aUUIDs, whatever
        /// order the database returns. An empty or null UUID list returns an empty list without
        /// touching the database. On any error the caller gets whatever has been added so far,
        /// which is usually nothing.
        /// </summary>
        public static List<Object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<Object> aResult = new List<Object>();

            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return aResult;

                // Maps each UUID to its position in the request. For example, [30, 10, 20] becomes
                // {30:0, 10:1, 20:2}. If a UUID appears twice, the later index overwrites the
                // earlier one, so that row sorts to its last position.
                ConcurrentDictionary<Int64, Int32> dicpost = new ConcurrentDictionary<Int64, Int32>();
                for (int InttUUID = 0; InttUUID < aUUIDs.Count; InttUUID++)
                {
                    dicpost[aUUIDs[InttUUID]] = InttUUID;
                }

                List<Editor.Domain.EditorDB.MSeniorAndroidDetail> lstResult = new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();
                // Without the report flag, the cheaper union query is used. With it, the full
                // variant gets the filter too, so report figures can be loaded. A null filter
                // throws here and ends with an empty result.
                if (!aRecordReportFilter.IsShowReport)
                {
                    lstResult = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    lstResult = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // A null from either loader means it failed and already logged the error, so this
                // check leaves the result empty.
                if (lstResult != null && lstResult.Count > 0)
                {
                    // Restores the request order. Rows returned as 10, 20, 30 for the request [30,
                    // 10, 20] compare by index 1, 2, 0 and come out as 30, 10, 20. A returned UUID
                    // missing from the map makes the lookup throw. The catch below then returns
                    // the still-empty result.
                    lstResult.Sort((a, b) =>
                    {
                        int x = dicpost[a.UUID];
                        int y = dicpost[b.UUID];
                        return x.CompareTo(y);
                    });

                    // Copied one by one into the List<Object> shape the grid expects. Nothing is
                    // added until sorting has succeeded.
                    foreach (Editor.Domain.EditorDB.MSeniorAndroidDetail item in lstResult)
                    {
                        aResult.Add(item);
                    }
                }

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }

            return aResult;
        }

        /// <summary>
        /// Builds, but does not run, a command that selects only aIndexColumn under the given
        /// wheres and sorts, with no grouping. The union/full choice mirrors GridLoadData, so with
        /// the same filter the index and the loaded rows use the same query shape. The caller owns
        /// and must dispose the returned command.
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                DbCommand DbCommand = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    DbCommand = fDal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // The report form passes the filter's start and end dates, so the index can be
                    // limited to that period.
                    DbCommand = fDal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }

                return DbCommand;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Null, not an empty command, signals failure, so callers must check before
                // executing.
                return null;
            }
        }
        #endregion

        #region 常规的数据访问层

        /// <summary>
        /// 获取 MSeniorAndroidDetail列表
        /// </summary>
        public static List<Editor.Domain.EditorDB.MSeniorAndroidDetail> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {

                // Starts empty, so a query with no matching rows returns an empty list, while a
                // failure returns null below.
                List<Editor.Domain.EditorDB.MSeniorAndroidDetail> list = new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();
                DBHelper dbHelper = new DBHelper(aKey);

                // Both the command and the reader are in using blocks, so they are disposed even
                // if mapping a row throws.
                using (DbCommand DbCommand = fDal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader DbReader = fDal.ExecuteReader(DbCommand))
                    {
                        // A null reader from ExecuteReader gives an empty list instead of an
                        // exception.
                        if (DbReader != null)
                        {
                            while (DbReader.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorAndroidDetail itemModel = new Editor.Domain.EditorDB.MSeniorAndroidDetail();
                                // Fills the model from the current row using the requested
                                // columns. SetViewValue runs afterwards, once the stored fields
                                // are in place.
                                BSeniorAndroidDetail.ReaderToModel(DbReader, itemModel, aColumns);
                                itemModel.SetViewValue();

                                list.Add(itemModel);
                            }
                        }
                    }
                }

                return list;

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Null on error lets callers tell a failed query apart from an empty result.
                return null;
            }
        }

        /// <summary>
        /// Fetches the rows whose UUID is in aUUIDs, in no particular order. Null or empty input
        /// returns an empty list, not null.
        /// </summary>
        public static List<Editor.Domain.EditorDB.MSeniorAndroidDetail> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID uses an equality condition and several use a contain condition. For
                // example, [7] filters on UUID equal to 7, while [7, 9] filters on UUID contained
                // in {7, 9}.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorAndroidDetail.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorAndroidDetail.UUID), aUUIDs);
                    wheres.Add(where);
                }

                return BSeniorAndroidDetail.GetList(aKey, wheres, null, null, aColumns);

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 获取 Editor.Domain.EditorDB.MSeniorAndroidDetail模型
        /// </summary>
        public static Editor.Domain.EditorDB.MSeniorAndroidDetail GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as no record and returns null without a query.
                if (aID == 0) return null;

                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorAndroidDetail.UUID), aID);
                wheres.Add(where);

                // Goes through the general GetList, so a null from that call (a failure) and an
                // empty list both give null here.
                List<Editor.Domain.EditorDB.MSeniorAndroidDetail> result = BSeniorAndroidDetail.GetList(aKey, wheres, null, null, aColumns);
                if (result != null && result.Count > 0)
                {
                    // If several rows share the UUID, only the first one the reader returned is
                    // used.
                    return result[0];
                }
                return null;
            }
            catch (Exception e)
            {
                // Unlike the other methods, this one logs with a fixed code string next to the
                // exception.
                App.Logging.LogContext.GetLogger().Print.Error("EBLL00000005", e);
                return null;
            }
        }

        #endregion

        #region  其他的数据访问

        /// <summary>
        /// 获取 MSeniorAndroidDetail列表
        /// </summary>
        public static List<Editor.Domain.EditorDB.MSeniorAndroidDetail> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Same flow as GetList but built on the union command, and each row also reads the
            // joined plan and group columns.
            try
            {

                List<Editor.Domain.EditorDB.MSeniorAndroidDetail> list = new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();
                DBHelper dbHelper = new DBHelper(aKey);

                using (DbCommand DbCommand = fDal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader DbReader = fDal.ExecuteReader(DbCommand))
                    {
                        if (DbReader != null)
                        {
                            while (DbReader.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorAndroidDetail itemModel = new Editor.Domain.EditorDB.MSeniorAndroidDetail();
                                BSeniorAndroidDetail.ReaderToModel(DbReader, itemModel, aColumns);


                                // These columns are read by name whatever aColumns holds, so the
                                // union command must always return them. A missing name makes the
                                // reader indexer throw, and the whole call returns null. A DBNull
                                // value leaves the model's default in place.
                                Object DbValue = null;
                                DbValue = DbReader["PName"];
                                if (DbValue != DBNull.Value) itemModel.PName = DbValue.ToString();
                                DbValue = DbReader["PPause"];
                                // Stored as numbers and converted to short first, then cast to the
                                // enum. A value with no matching member still casts without error.
                                if (DbValue != DBNull.Value) itemModel.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["GName"];
                                if (DbValue != DBNull.Value) itemModel.GName = DbValue.ToString();
                                DbValue = DbReader["GPause"];
                                if (DbValue != DBNull.Value) itemModel.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["PPlanOnlineStatus"];
                                if (DbValue != DBNull.Value) itemModel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["GGroupOnlineStatus"];
                                if (DbValue != DBNull.Value) itemModel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(DbValue);

                                // Runs last, after the joined plan and group fields are set.
                                itemModel.SetViewValue();

                                list.Add(itemModel);
                            }
                        }
                    }
                }

                return list;

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Any failure, including a missing joined column, discards rows already read and
                // returns null.
                return null;
            }
        }

        /// <summary>
        /// UUID-list wrapper over the union query, with the same equality-or-contain rule and
        /// empty-input result as the GetList overload above.
        /// </summary>
        public static List<Editor.Domain.EditorDB.MSeniorAndroidDetail> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorAndroidDetail.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorAndroidDetail.UUID), aUUIDs);
                    wheres.Add(where);
                }

                return BSeniorAndroidDetail.GetListUnion(aKey, wheres, null, null, aColumns);

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 获取 MSeniorAndroidDetail列表
        /// </summary>
        public static List<Editor.Domain.EditorDB.MSeniorAndroidDetail> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Like GetListUnion, but the command also takes the filter's start and end dates and
            // returns report columns. Each row therefore gets the plan and group fields plus
            // click-through rate, impressions, clicks, cost per click and cost. The filter must
            // not be null, because its dates are read before the query is built.
            try
            {

                List<Editor.Domain.EditorDB.MSeniorAndroidDetail> list = new List<Editor.Domain.EditorDB.MSeniorAndroidDetail>();
                DBHelper dbHelper = new DBHelper(aKey);

                // The date range is passed straight from the filter to fDal, so the report figures
                // cover only that period.
                using (DbCommand DbCommand = fDal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader DbReader = fDal.ExecuteReader(DbCommand))
                    {
                        if (DbReader != null)
                        {
                            while (DbReader.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorAndroidDetail itemModel = new Editor.Domain.EditorDB.MSeniorAndroidDetail();
                                BSeniorAndroidDetail.ReaderToModel(DbReader, itemModel, aColumns);


                                Object DbValue = null;
                                DbValue = DbReader["PName"];
                                if (DbValue != DBNull.Value) itemModel.PName = DbValue.ToString();
                                DbValue = DbReader["PPause"];
                                if (DbValue != DBNull.Value) itemModel.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["GName"];
                                if (DbValue != DBNull.Value) itemModel.GName = DbValue.ToString();
                                DbValue = DbReader["GPause"];
                                if (DbValue != DBNull.Value) itemModel.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["PPlanOnlineStatus"];
                                if (DbValue != DBNull.Value) itemModel.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(DbValue);
                                DbValue = DbReader["GGroupOnlineStatus"];
                                if (DbValue != DBNull.Value) itemModel.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(DbValue);


                                DbValue = DbReader["RCtr"];
                                if (DbValue != DBNull.Value) itemModel.RCtr = MyConvert.ToDouble(DbValue);
                                DbValue = DbReader["RImpression"];
                                // Impressions and clicks are unboxed directly, so the column must
                                // come back as a 64-bit integer. Any other boxed type throws
                                // InvalidCastException, and the call returns null.
                                if (DbValue != DBNull.Value) itemModel.RImpression = (Int64)DbValue;
                                DbValue = DbReader["RClick"];
                                if (DbValue != DBNull.Value) itemModel.RClick = (Int64)DbValue;
                                DbValue = DbReader["RCpc"];
                                if (DbValue != DBNull.Value) itemModel.RCpc = MyConvert.ToDouble(DbValue);
                                DbValue = DbReader["RCost"];
                                if (DbValue != DBNull.Value) itemModel.RCost = MyConvert.ToDouble(DbValue);

                                // Set last so the view values are computed after the report
                                // columns have been filled in.
                                itemModel.SetViewValue();

                                list.Add(itemModel);
                            }
                        }
                    }
                }

                return list;

            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Null on failure, matching GetListUnion, so GridLoadData's null check covers both
                // loaders.
                return null;
            }
        }
        #endregion
    }
}
