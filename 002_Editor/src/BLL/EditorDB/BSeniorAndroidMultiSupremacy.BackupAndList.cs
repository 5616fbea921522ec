using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorAndroidMultiSupremacy aSource)
        {
            try
            {
                // A null source is a no-op.
                if (aSource != null)
                {
// Copies every editable field into its Bak twin. This field list must stay in step with
// RestoreBak, or a restore will lose or keep stale edits.
aSource.TagBak = aSource.Tag;
aSource.TitleBak = aSource.Title;
aSource.DescTextBak = aSource.DescText;
aSource.ShowUrlBak = aSource.ShowUrl;
aSource.TargetUrlBak = aSource.TargetUrl;
aSource.App1DescBak = aSource.App1Desc;
aSource.App2DescBak = aSource.App2Desc;
aSource.App3DescBak = aSource.App3Desc;
aSource.MoreBak = aSource.More;
aSource.PicImgBak = aSource.PicImg;
aSource.App1NameBak = aSource.App1Name;
aSource.Pic1ImgBak = aSource.Pic1Img;
aSource.App1DownloadUrlBak = aSource.App1DownloadUrl;
aSource.App2NameBak = aSource.App2Name;
aSource.Pic2ImgBak = aSource.Pic2Img;
aSource.App2DownloadUrlBak = aSource.App2DownloadUrl;
aSource.App3NameBak = aSource.App3Name;
aSource.Pic3ImgBak = aSource.Pic3Img;
aSource.App3DownloadUrlBak = aSource.App3DownloadUrl;
aSource.PauseBak = aSource.Pause;
aSource.RepeatBak = aSource.Repeat;
// The relation members are assigned, not rebuilt here.
aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
aSource.AppLibRelationsBak = aSource.AppLibRelations;
aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
}
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed backup leaves some Bak fields
                // updated and others not.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorAndroidMultiSupremacy aSource)
        {
            try
            {
                // A null source is a no-op.
                if (aSource != null)
                {
// This is the exact reverse of UpdateBak. A field added there must also be added here.
aSource.Tag = aSource.TagBak;
aSource.Title = aSource.TitleBak;
aSource.DescText = aSource.DescTextBak;
aSource.ShowUrl = aSource.ShowUrlBak;
aSource.TargetUrl = aSource.TargetUrlBak;
aSource.App1Desc = aSource.App1DescBak;
aSource.App2Desc = aSource.App2DescBak;
aSource.App3Desc = aSource.App3DescBak;
aSource.More = aSource.MoreBak;
aSource.PicImg = aSource.PicImgBak;
aSource.App1Name = aSource.App1NameBak;
aSource.Pic1Img = aSource.Pic1ImgBak;
aSource.App1DownloadUrl = aSource.App1DownloadUrlBak;
aSource.App2Name = aSource.App2NameBak;
aSource.Pic2Img = aSource.Pic2ImgBak;
aSource.App2DownloadUrl = aSource.App2DownloadUrlBak;
aSource.App3Name = aSource.App3NameBak;
aSource.Pic3Img = aSource.Pic3ImgBak;
aSource.App3DownloadUrl = aSource.App3DownloadUrlBak;
aSource.Pause = aSource.PauseBak;
aSource.Repeat = aSource.RepeatBak;
aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
aSource.AppLibRelations = aSource.AppLibRelationsBak;
aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
}
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed restore can leave the model partly
                // restored.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<Object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<Object> vResult = new List<Object>();

            try
            {
                // An empty or null id list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0) return vResult;

                // Maps each UUID to its position in the caller's list. If a UUID appears twice,
                // the later position overwrites the earlier one and the row is sorted by that
                // later position.
                ConcurrentDictionary<Int64, Int32> vDicpost = new ConcurrentDictionary<Int64, Int32>();
                for (Int32 i = 0; i < aUUIDs.Count; i++)
                {
                    vDicpost[aUUIDs[i]] = i;
                }

                List<MSeniorAndroidMultiSupremacy> vList = new List<MSeniorAndroidMultiSupremacy>();

                // With reports hidden, the union query supplies plan and group names and states.
                // With reports shown, the full query adds report data for the filter's date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    vList = GetListUnion(aKey, aUUIDs,aColumns);
                }
                else
                {
                    vList = GetListFull(aKey, aUUIDs,aRecordReportFilter,aColumns);
                }
                if (vList != null && vList.Count > 0)
                {
                    // The query returns rows in database order, so this puts them back in the
                    // order of aUUIDs. For example, ids [30, 10, 20] get positions 0, 1, 2, and
                    // rows come back as 30, 10, 20 whatever order the reader produced.
                    vList.Sort((x, y) => { return vDicpost[x.UUID].CompareTo(vDicpost[y.UUID]); });
                    foreach (MSeniorAndroidMultiSupremacy va in vList)
                    {
                        vResult.Add(va);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // On any exception the error is logged and the caller still gets a list, never null,
            // possibly empty.
            return vResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(
            DBKey aKey, 
            GridReportFilter aRecordReportFilter, 
            List<SqlWhere> aWheres, 
            List<SqlSort> aSorts,
            SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper vDBHelper = new DBHelper(aKey);
                DbCommand vResult = null;
                // This must choose the same union or full query as GridLoadData, so the index and
                // the loaded rows agree for one filter state.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Only the index column is selected, so the command yields ids for paging
                    // rather than whole rows.
                    vResult = mDal.GetSelectUnionCommand(vDBHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    vResult = mDal.GetSelectFullCommand(vDBHelper.Conn,
                        aRecordReportFilter.StartDate, aRecordReportFilter.EndDate,
                        aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                // The command is returned undisposed and the caller owns it. On failure the result
                // is null.
                return vResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((ex));
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMultiSupremacy> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMultiSupremacy> vResult = new List<MSeniorAndroidMultiSupremacy>();
                DBHelper vDBHelper = new DBHelper(aKey);
                using (DbCommand vCommand = mDal.GetSelectCommand(vDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader vReader = mDal.ExecuteReader(vCommand))
                    {
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                MSeniorAndroidMultiSupremacy grid = new MSeniorAndroidMultiSupremacy();
                                ReaderToModel(vReader, grid, aColumns);
                                // SetViewValue runs after ReaderToModel so display values are
                                // built from the fields just read.
                                grid.SetViewValue();
                                vResult.Add(grid);
                            }
                        }
                        // No matching rows gives an empty list. Null is returned only when an
                        // exception was logged, so callers can tell the two apart.
                        return vResult;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((ex));
                return null;
            }
        }


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<MSeniorAndroidMultiSupremacy> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorAndroidMultiSupremacy>();

                List<SqlWhere> vWheres = new List<SqlWhere>();
                // A single id uses an equality filter and several ids use a contain filter. Both
                // match on the UUID column.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere vWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorAndroidMultiSupremacy.UUID), aUUIDs[0]);
                    vWheres.Add(vWhere);

                }
                else
                {
                    SqlWhere vWhere = mDal.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAndroidMultiSupremacy.UUID), aUUIDs);
                    vWheres.Add(vWhere);

                }
                return GetList(aKey, vWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((ex));
                // Null here means an error was logged, while an empty input gives an empty list.
                return null;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorAndroidMultiSupremacy GetModelByID(DBKey aKey, Int64 aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An id of 0 is treated as no record and returns null without a query.
                if (aID == 0) return null;

                List<SqlWhere> vWheres = new List<SqlWhere>();
				// This filters on the id column, not on UUID, and only the first matching row is
				// returned.
				SqlWhere vWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorAndroidMultiSupremacy.ID), aID);
				vWheres.Add(vWhere);

				List<MSeniorAndroidMultiSupremacy> vList = GetList(aKey, vWheres, null, null, aColumns);
                if (vList != null && vList.Count > 0)
                {
                    return vList[0];
                }

                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("根据ID获取单个实体", ex);
                // Null means either no row or an error. The log is the only way to tell which.
                return null;
            }
        }

        #region JOIN语句

        /// <summary>
        /// 联合表查询全部信息(unionSQL,3个表)
        /// </summary>
        /// <param name="aKey">数据库链接键</param>
        /// <param name="aWheres">过滤条件</param>
        /// <param name="aSorts">排序条件</param>
        /// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">选择的字段</param>
        /// <returns>全部信息集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMultiSupremacy> GetListUnion(
            DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMultiSupremacy> vResult = new List<MSeniorAndroidMultiSupremacy>();
                DBHelper vDBHelper = new DBHelper(aKey);
                using (DbCommand vCommand = mDal.GetSelectUnionCommand(vDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader vReader = mDal.ExecuteReader(vCommand))
                    {
                        if (vReader != null)
                        {
                            while (vReader.Read())
                            {
                                MSeniorAndroidMultiSupremacy grid = new MSeniorAndroidMultiSupremacy();
                                ReaderToModel(vReader, grid, aColumns);
                                Object vObject = null;

// The joined plan and group columns can be DBNull. In that case the field keeps its default value
// and nothing is read or converted.
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.PName)];
if (vObject != System.DBNull.Value)
{
grid.PName =  vObject.ToString();
}
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.PPause)];
if (vObject != System.DBNull.Value)
{
// The stored value is converted to short before the enum cast, so any numeric column type maps
// onto EPause.
grid.PPause = (Editor.Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(vObject);
}
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.GName)];
if (vObject != System.DBNull.Value)
{
grid.GName =  vObject.ToString();
}
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.GPause)];
if (vObject != System.DBNull.Value)
{
grid.GPause = (Editor.Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(vObject);
}
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.PPlanOnlineStatus)];
if (vObject != System.DBNull.Value)
{
// Online states go through the same short conversion into EOnlineStatus.
grid.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(vObject);
}
vObject = vReader[nameof(MSeniorAndroidMultiSupremacy.GGroupOnlineStatus)];
if (vObject != System.DBNull.Value)
{
grid.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(vObject);
}

                                // SetViewValue runs after the joined fields are set, so display
                                // values can use the plan and group data.
                                grid.SetViewValue();
                                vResult.Add(grid);
                            }
                        }
                        return vResult;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((ex));
                // Returns null on error, unlike the empty list returned for no input.
                return null;
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<MSeniorAndroidMultiSupremacy> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null id list returns an empty list rather than querying with no
                // filter.
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorAndroidMultiSupremacy>();

                List<SqlWhere> vWheres = new List<SqlWhere>();
                // The filter is built the same way as in GetList by UUIDs, but this overload goes
                // through the joined query so names and states are filled.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere vWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSeniorAndroidMultiSupremacy.UUID), aUUIDs[0]);
                    vWheres.Add(vWhere);

                }
                else
                {
                    SqlWhere vWhere = mDal.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAndroidMultiSupremacy.UUID), aUUIDs);
                    vWheres.Add(vWhere);

                }
                // Passes no sorts, so the row order is whatever the database returns. GridLoadData
                // reorders the rows afterwards.
                return GetListUnion(aKey, vWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((ex));
                return null;
            }
        }
        #endregion
    }
}
