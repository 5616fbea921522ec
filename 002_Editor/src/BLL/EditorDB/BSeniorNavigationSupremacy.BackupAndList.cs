/*
 * Gives static data access for MSeniorNavigationSupremacy models. It backs up and restores a
 * model's editable fields in place, builds and runs queries through SeniorNavigationSupremacy, and
 * maps reader rows into models. The UUID-list overloads and GetModelByID turn their input into a
 * where clause and hand off to the filter-based GetList or GetListUnion. Those open a DBHelper
 * connection for aKey, fill each row with ReaderToModel and call SetViewValue.
 * GridSelectIndexCommand builds a command that selects only an index column, and GridLoadData
 * loads the models for a list of UUIDs and returns them in that list's order. Every method catches
 * and logs exceptions instead of throwing them.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using App.Logging;
using SqlEnum = Editor.Domain.SQL.Enum;


namespace Editor.BLL.EditorDB
{
   public partial class BSeniorNavigationSupremacy
    //最新层级导航
    {
        /// <summary>
        /// 备份数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(Editor.Domain.EditorDB.MSeniorNavigationSupremacy aSource)
        {
            // Copies each editable field into its matching Bak field so RestoreBak can bring the
            // current values back later. A null model is ignored, and any exception is only
            // logged, so the caller gets no signal of failure.
            try
            {
                if (aSource != null)
                {
					aSource.TagBak            = aSource.Tag;
					aSource.TitleBak          = aSource.Title;
					aSource.DescTextBak       = aSource.DescText;
					aSource.ShowUrlBak        = aSource.ShowUrl;
					aSource.TargetUrlBak      = aSource.TargetUrl;
					aSource.PicImg1TitleBak   = aSource.PicImg1Title;
					aSource.PicImg2TitleBak   = aSource.PicImg2Title;
					aSource.PicImg3TitleBak   = aSource.PicImg3Title;
					aSource.H11Bak            = aSource.H11;
					aSource.H12Bak            = aSource.H12;
					aSource.H13Bak            = aSource.H13;
					aSource.H14Bak            = aSource.H14;
					aSource.TargetUrl1Bak     = aSource.TargetUrl1;
					aSource.H21Bak            = aSource.H21;
					aSource.H22Bak            = aSource.H22;
					aSource.H23Bak            = aSource.H23;
					aSource.H24Bak            = aSource.H24;
					aSource.TargetUrl2Bak     = aSource.TargetUrl2;
					aSource.MoreBak           = aSource.More;
					aSource.Pic1ImgBak        = aSource.Pic1Img;
					aSource.Pic2ImgBak        = aSource.Pic2Img;
					aSource.Pic3ImgBak        = aSource.Pic3Img;
					aSource.Pic4ImgBak        = aSource.Pic4Img;
					aSource.PauseBak          = aSource.Pause;
					aSource.RepeatBak         = aSource.Repeat;
					// The three relation fields are backed up along with the scalar fields, so
					// RestoreBak puts them back too.
					aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
					aSource.AppLibRelationsBak = aSource.AppLibRelations;
					aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
				}
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(Editor.Domain.EditorDB.MSeniorNavigationSupremacy aSource)
        {
            // Mirror of UpdateBak: writes every Bak field back over its live field. The result
            // only matches an earlier state if UpdateBak ran first; otherwise live fields are
            // reset to whatever the Bak fields hold, default values included.
            try
            {
                if (aSource != null)
                {
					aSource.Tag               = aSource.TagBak;
					aSource.Title             = aSource.TitleBak;
					aSource.DescText          = aSource.DescTextBak;
					aSource.ShowUrl           = aSource.ShowUrlBak;
					aSource.TargetUrl         = aSource.TargetUrlBak;
					aSource.PicImg1Title      = aSource.PicImg1TitleBak;
					aSource.PicImg2Title      = aSource.PicImg2TitleBak;
					aSource.PicImg3Title      = aSource.PicImg3TitleBak;
					aSource.H11               = aSource.H11Bak;
					aSource.H12               = aSource.H12Bak;
					aSource.H13               = aSource.H13Bak;
					aSource.H14               = aSource.H14Bak;
					aSource.TargetUrl1        = aSource.TargetUrl1Bak;
					aSource.H21               = aSource.H21Bak;
					aSource.H22               = aSource.H22Bak;
					aSource.H23               = aSource.H23Bak;
					aSource.H24               = aSource.H24Bak;
					aSource.TargetUrl2        = aSource.TargetUrl2Bak;
					aSource.More              = aSource.MoreBak;
					aSource.Pic1Img           = aSource.Pic1ImgBak;
					aSource.Pic2Img           = aSource.Pic2ImgBak;
					aSource.Pic3Img           = aSource.Pic3ImgBak;
					aSource.Pic4Img           = aSource.Pic4ImgBak;
					aSource.Pause             = aSource.PauseBak;
					aSource.Repeat            = aSource.RepeatBak;
					aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
					aSource.AppLibRelations   = aSource.AppLibRelationsBak;
					aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
				}
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取（查询）数据,用于异步查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // ret is returned on every path, including after a caught exception, so failure and
            // empty input both give an empty list, never null.
            List<object> ret = new List<object>();

            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return ret;
                }

                //根据uuid排序
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                {
                    // Maps each UUID to its position in aUUIDs. When a UUID appears twice, the
                    // later position wins. Example: [30, 10, 20] gives {30:0, 10:1, 20:2}.
                    for (int i = 0; i < aUUIDs.Count; i++)
                    {
                        dicpost[aUUIDs[i]] = i;
                    }

                    List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> m_Datas = new List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy>();
                    // IsShowReport picks the query: the union query, or the full query that also
                    // takes the report filter. A null filter throws here, and the method then
                    // returns an empty list.
                    if (!aRecordReportFilter.IsShowReport)
                    {
                        m_Datas = GetListUnion(aKey, aUUIDs, aColumns);
                    }
                    else
                    {
                        m_Datas = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                    }

                    // GetListUnion returns null on failure, and that case leaves ret empty instead
                    // of throwing.
                    if (m_Datas != null && m_Datas.Count > 0)
                    {
                        // Puts the rows back in aUUIDs order, since the query returns them in its
                        // own order. With the map above, rows 10, 20, 30 compare as 1, 2, 0 and
                        // end up as 30, 10, 20. The indices are non-negative ints below Count, so
                        // the subtraction cannot overflow. A row whose UUID is missing from the
                        // map makes the lookup throw, and the catch then returns ret still empty.
                        m_Datas.Sort((MSeniorNavigationSupremacyL1, MSeniorNavigationSupremacyL2) => dicpost[(long)MSeniorNavigationSupremacyL1.UUID] - dicpost[(long)MSeniorNavigationSupremacyL2.UUID]);

                        foreach (var item in m_Datas)
                        {
                            ret.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return ret;
        }


        /// <summary>
        /// 获取（查询）sql-command,用于异步查询uuid
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(Editor.Domain.Common.DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // Only builds a command that selects aIndexColumn under the given filters and
                // sorts, with no grouping. The command is not executed here, so the caller must
                // run and dispose it. The method returns null if building the command fails.
                DBHelper m_DBHelper = new DBHelper(aKey);

                DbCommand ret = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    ret = SeniorNavigationSupremacy.GetSelectUnionCommand(m_DBHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The report variant also passes the filter's StartDate and EndDate to the
                    // full command.
                    ret = SeniorNavigationSupremacy.GetSelectFullCommand(m_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return ret;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);

                return null;
            }
        }	

        /// <summary>
        /// 查找数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> GetList(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> result = new List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy>();

                DBHelper m_DBHelper = new DBHelper(aKey);
                // The command and reader are disposed when the loop ends, so the returned models
                // must not depend on the reader staying open.
                using (DbCommand cmd = SeniorNavigationSupremacy.GetSelectCommand(m_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dataReader = SeniorNavigationSupremacy.ExecuteReader(cmd))
                    {
                        // A null reader counts as no rows and gives an empty list. Only an
                        // exception gives null, which lets callers tell a failure apart from no
                        // match.
                        if (dataReader != null)
                        {
                            while (dataReader.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorNavigationSupremacy info = new Editor.Domain.EditorDB.MSeniorNavigationSupremacy();
                                // Each row becomes a new model, filled only from the columns in
                                // aColumns, and SetViewValue is called on it before it is added.
                                ReaderToModel(dataReader, info, aColumns);
                                info.SetViewValue();
                                result.Add(info);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> GetList(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy>();
                }
                else
                {
                    List<SqlWhere> m_Wheres = new List<SqlWhere>();
                    // One UUID uses an equality condition on UUID and several use a contain
                    // condition. Either way it is the only where clause, joined with And.
                    if (aUUIDs.Count == 1)
                    {
                        SqlWhere m_SqlWhere = SeniorNavigationSupremacy.GetWhereEqual(SqlEnum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.UUID), aUUIDs[0]);
                        m_Wheres.Add(m_SqlWhere);
                    }
                    else
                    {
                        SqlWhere m_SqlWhere = SeniorNavigationSupremacy.GetWhereContain(SqlEnum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.UUID), aUUIDs);
                        m_Wheres.Add(m_SqlWhere);
                    }
                    // Rows come back in query order, not in aUUIDs order, because no sort is
                    // passed. A failed query returns null here.
                    return GetList(aKey, m_Wheres, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据ID提取一条数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MSeniorNavigationSupremacy GetModelByID(Editor.Domain.Common.DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 means no record, so the method returns null without running a query.
                if (aID == 0)
                {
                    return null;
                }

                List<SqlWhere> m_Wheres = new List<SqlWhere>();
                SqlWhere m_SqlWhere = SeniorNavigationSupremacy.GetWhereEqual(SqlEnum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.ID), aID);
                m_Wheres.Add(m_SqlWhere);

                // If several rows share the ID, only the first is returned. Null means either no
                // row or a failed query.
                List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> m_Model = GetList(aKey, m_Wheres, null, null, aColumns);
                if (m_Model != null && m_Model.Count > 0)
                {
                    return m_Model[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 查找一条或者多条数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> GetListUnion(Editor.Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> result = new List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy>();

                DBHelper m_DBHelper = new DBHelper(aKey);
                // Same read loop as GetList, but against the union command. That command's rows
                // also carry plan and group columns.
                using (DbCommand cmd = SeniorNavigationSupremacy.GetSelectUnionCommand(m_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dataReader = SeniorNavigationSupremacy.ExecuteReader(cmd))
                    {
                        if (dataReader != null)
                        {
                            while (dataReader.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorNavigationSupremacy info = new Editor.Domain.EditorDB.MSeniorNavigationSupremacy();
                                ReaderToModel(dataReader, info, aColumns);
                                // PName, PPause, GName, GPause and the two online statuses are
                                // read by name whatever aColumns holds, so the union result set
                                // must contain them. A DBNull value leaves the model's default in
                                // place.
                                object m_val = null;
                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.PName)];
                                if (m_val != DBNull.Value)
                                {
                                    info.PName = m_val.ToString();
                                }

                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.PPause)];
                                if (m_val != DBNull.Value)
                                {
                                    // Pause and status values go through MyConvert.ToShort and are
                                    // then cast to the enum, so a number with no matching enum
                                    // member is kept as it is.
                                    info.PPause = (EPause)MyConvert.ToShort(m_val);
                                }

                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.GName)];
                                if (m_val != DBNull.Value)
                                {
                                    info.GName = m_val.ToString();
                                }

                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.GPause)];
                                if (m_val != DBNull.Value)
                                {
                                    info.GPause = (EPause)MyConvert.ToShort(m_val);
                                }

                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.PPlanOnlineStatus)];
                                if (m_val != DBNull.Value)
                                {
                                    info.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(m_val);
                                }

                                m_val = dataReader[nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.GGroupOnlineStatus)];
                                if (m_val != DBNull.Value)
                                {
                                    info.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(m_val);
                                }

                                // SetViewValue is called only after the selected columns and the
                                // union columns are all filled.
                                info.SetViewValue();
                                result.Add(info);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy> GetListUnion(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty-input handling and the choice between equality and contain conditions
                // match the UUID overload of GetList, but the call goes to the union query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<Editor.Domain.EditorDB.MSeniorNavigationSupremacy>();
                }
                else
                {
                    List<SqlWhere> m_Wheres = new List<SqlWhere>();
                    if (aUUIDs.Count == 1)
                    {
                        SqlWhere m_SqlWhere = SeniorNavigationSupremacy.GetWhereEqual(SqlEnum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.UUID), aUUIDs[0]);
                        m_Wheres.Add(m_SqlWhere);
                    }
                    else
                    {
                        SqlWhere m_SqlWhere = SeniorNavigationSupremacy.GetWhereContain(SqlEnum.ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.MSeniorNavigationSupremacy.UUID), aUUIDs);
                        m_Wheres.Add(m_SqlWhere);
                    }
                    // Returns null if the union query fails, unlike the empty list returned for
                    // empty input; GridLoadData checks for both before sorting.
                    return GetListUnion(aKey, m_Wheres, null, null, aColumns);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
