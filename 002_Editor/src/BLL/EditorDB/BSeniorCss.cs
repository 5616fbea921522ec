using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.Common.Report;
using App.Logging;



namespace Editor.BLL.EditorDB
{
	public partial class BSeniorCss
	{

        private static ISeniorCss _SeniorCss = Editor.BLL.Factory.DalFactory.EditorDB.SeniorCss;

        /// <summary>
        /// 获取List
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aUUIDs">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aRecordReportFilter">过滤条件</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
		public static List<object> GridLoadData(DBKey aKey,List<long> aUUIDs,GridReportFilter aRecordReportFilter,SqlColumn[] aColumns)
		{
            List<object> ListObject = new List<object>(); 
            
            try
			{
				// A null or empty UUID list returns an empty list without touching the database.
				if (aUUIDs==null || aUUIDs.Count == 0)
				{
                    return ListObject;
				}

                // Maps each UUID to its position in the request. When a UUID is repeated, its last
                // position wins, because the indexer overwrites the earlier entry.
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorCss> ListModel = new List<MSeniorCss>();
                // aRecordReportFilter must not be null. A null filter throws here, and the catch
                // returns an empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Without report figures, the union query is used. It joins the parent plan
                    // and group names and states but no report columns.
                    ListModel = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // With report figures, the full query also brings in report totals for the
                    // filter's StartDate to EndDate range.
                    ListModel = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                if (ListModel != null && ListModel.Count > 0)
                {
                    // Rows come back in database order, so they are re-sorted to the caller's UUID
                    // order. Example: for UUIDs [30, 10, 20] the map is {30:0, 10:1, 20:2}, and
                    // rows read as 10, 20, 30 end up as 30, 10, 20. Every returned UUID must be in
                    // the map, or the lookup throws and the catch below returns an empty list.
                    // Subtracting the two positions cannot overflow because both are list indexes.
                    ListModel.Sort((a, b) => dicpost[a.UUID] - dicpost[b.UUID]);
                    foreach (MSeniorCss model in ListModel)
                    {
                        ListObject.Add(model);
                    }
                }
            }
			catch (Exception ex)
			{
				// Any failure is logged and swallowed. The caller gets whatever was added before
				// the throw, which is usually an empty list.
				LogContext.GetLogger().Print.Error(ex);
			}

            return ListObject;
		}

        /// <summary>
        /// 获取需要查询索引的命令
        /// </summary>
        /// <param name="aKey">数据库KEY值</param>
        /// <param name="aRecordReportFilter">过滤条件</param>
        /// <param name="aWheres">请求条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aIndexColumn">索引开始的列</param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);

                DbCommand command = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Builds the same union query as GetListUnion. The null argument means no
                    // grouping, and aIndexColumn marks where the index starts. The command is
                    // returned undisposed, so the caller owns it.
                    command = _SeniorCss.GetSelectUnionCommand(asqlhelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // Builds the report variant for the filter's date range. The same ownership
                    // rule applies to the returned command.
                    command = _SeniorCss.GetSelectFullCommand(asqlhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                return command;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // null means the command could not be built, so callers must check for it.
                return null;
            }
        }

        /// <summary>
        /// 获取List
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
		/// <param name="aSorts">排序</param>
		/// <param name="aGroups">分组</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
		public static List<MSeniorCss> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorCss> ListModel = new List<MSeniorCss>();

				Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
				using (DbCommand cmd = _SeniorCss.GetSelectCommand(asqlhelper.Conn, aWheres, aSorts, aGroups, aColumns))
				{

					using (DbDataReader reader = _SeniorCss.ExecuteReader(cmd))
					{
						// A null reader is treated as no rows, and an empty list is returned.
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorCss model = new MSeniorCss();
								ReaderToModel(reader, model, aColumns);
								// SetViewValue runs after every field is loaded, so the display
								// values reflect the full row.
								model.SetViewValue();
								ListModel.Add(model);
							}
						}
					}

				}

				return ListModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

        /// <summary>
        /// 获取List
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aUUIDs">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
        public static List<MSeniorCss> GetList(DBKey aKey, List<long> aUUIDs,  params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null list returns an empty list, never null. null is returned only
                // when an exception is caught.
                if (aUUIDs==null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCss>();
                }

                List<SqlWhere> awheres = new List<SqlWhere>();
                // A single UUID becomes an equality filter, and several become a contain filter.
                // The list is known to be non-empty at this point.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere wheretmp = _SeniorCss.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    awheres.Add(wheretmp);
                }
                else
                {

                    SqlWhere wheretmp = _SeniorCss.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    awheres.Add(wheretmp);


                }

                // Delegates with no sorting or grouping, so row order is whatever the query
                // yields.
                return GetList(aKey, awheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取SeniorCssModel
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aID">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
		public static MSeniorCss GetModelByID(DBKey aKey, long aID,  params SqlColumn[] aColumns)
		{
			try
			{
                // An ID of 0 never matches a stored record, so null is returned without a query.
                if (aID == 0)
                {
                    return null;
                }

				List<SqlWhere> awheres = new List<SqlWhere>();
				SqlWhere wheretmp = _SeniorCss.GetWhereEqual( ESqlConnectionSign.And, "ID", aID);
				awheres.Add(wheretmp);
				List<MSeniorCss> ListModel = GetList(aKey, awheres, null, null, aColumns);
				if (ListModel != null && ListModel.Count > 0)
				{
					// Only the first match is returned if more than one row has this ID.
					return ListModel[0];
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
        /// 获取All List(Union)
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
		public static List<MSeniorCss> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorCss> ListModel = new List<MSeniorCss>();

				Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
				using (DbCommand cmd = _SeniorCss.GetSelectUnionCommand(asqlhelper.Conn, aWheres, aSorts, aGroups, aColumns))
				{

					using (DbDataReader reader = _SeniorCss.ExecuteReader(cmd))
					{
						if (reader != null)
						{
							while (reader.Read())
							{
								MSeniorCss model = new MSeniorCss();
								ReaderToModel(reader, model, aColumns);
                                Object PName = null;
                                // Columns from the joined plan and group are read by name. The
                                // union command must select MPlan and MGroup NAME, PAUSE and
                                // ONLINESTATUS, or the indexer throws and the whole call returns
                                // null. A NULL value leaves the model's default in place.
                                if ((PName = reader["PName"]) != DBNull.Value)
                                    model.PName = PName.ToString();
                                Object PPause = null;
                                if ((PPause = reader["PPause"]) != DBNull.Value)
                                    model.PPause =(EPause)MyConvert.ToShort(PPause);
                                Object GName = null;
                                if ((GName = reader["GName"]) != DBNull.Value)
                                    model.GName = GName.ToString();
                                Object GPause = null;
                                if ((GPause = reader["GPause"]) != DBNull.Value)
                                    model.GPause =(EPause)MyConvert.ToShort(GPause);
                                Object PPlanOnlineStatus = null;
                                if ((PPlanOnlineStatus = reader["PPlanOnlineStatus"]) != DBNull.Value)
                                    model.PPlanOnlineStatus =(EOnlineStatus)MyConvert.ToShort(PPlanOnlineStatus);
                                Object GGroupOnlineStatus = null;
                                if ((GGroupOnlineStatus = reader["GGroupOnlineStatus"]) != DBNull.Value)
                                    model.GGroupOnlineStatus =(EOnlineStatus)MyConvert.ToShort(GGroupOnlineStatus);
								model.SetViewValue();
								ListModel.Add(model);
							}
						}
					}

				}

				return ListModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

        /// <summary>
        /// 获取All List(Union)
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aUUIDs">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
        public static List<MSeniorCss> GetListUnion(DBKey aKey, List<long> aUUIDs,  params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs==null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCss>();
                }

                List<SqlWhere> awheres = new List<SqlWhere>();
                // Same filter choice as in GetList: equality for one UUID, contain for several.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere wheretmp = _SeniorCss.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    awheres.Add(wheretmp);
                }
                else
                {

                    SqlWhere wheretmp = _SeniorCss.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    awheres.Add(wheretmp);


                }

                return GetListUnion(aKey, awheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 报表带数据的List
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aRecordReportFilter">过滤条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
        public static List<MSeniorCss> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorCss> ListModel = new List<MSeniorCss>();

                Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
                using (DbCommand cmd = _SeniorCss.GetSelectFullCommand(asqlhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {

                    using (DbDataReader reader = _SeniorCss.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorCss model = new MSeniorCss();
                                ReaderToModel(reader, model, aColumns);
                                Object PName = null;
                                // The same joined plan and group columns are needed here as in the
                                // union query.
                                if ((PName = reader["PName"]) != DBNull.Value)
                                    model.PName = PName.ToString();
                                Object PPause = null;
                                if ((PPause = reader["PPause"]) != DBNull.Value)
                                    model.PPause =(EPause)MyConvert.ToShort(PPause);
                                Object GName = null;
                                if ((GName = reader["GName"]) != DBNull.Value)
                                    model.GName = GName.ToString();
                                Object GPause = null;
                                if ((GPause = reader["GPause"]) != DBNull.Value)
                                    model.GPause =(EPause)MyConvert.ToShort(GPause);
                                Object PPlanOnlineStatus = null;
                                if ((PPlanOnlineStatus = reader["PPlanOnlineStatus"]) != DBNull.Value)
                                    model.PPlanOnlineStatus =(EOnlineStatus)MyConvert.ToShort(PPlanOnlineStatus);
                                Object GGroupOnlineStatus = null;
                                if ((GGroupOnlineStatus = reader["GGroupOnlineStatus"]) != DBNull.Value)
                                    model.GGroupOnlineStatus =(EOnlineStatus)MyConvert.ToShort(GGroupOnlineStatus);
                                Object RCtr = null;
                                // Report columns are NULL when a record has no report rows in the
                                // range, so the model keeps its defaults.
                                if ((RCtr = reader["RCtr"]) != DBNull.Value)
                                    model.RCtr= MyConvert.ToDouble(RCtr);
                                Object RImpression = null;
                                if ((RImpression = reader["RImpression"]) != DBNull.Value)
                                    model.RImpression= (long)RImpression;
                                Object RClick = null;
                                if ((RClick = reader["RClick"]) != DBNull.Value)
                                    model.RClick= (long)RClick;
                                Object RCpc = null;
                                if ((RCpc = reader["RCpc"]) != DBNull.Value)
                                    model.RCpc= MyConvert.ToDouble(RCpc);
                                Object RCost = null;
                                if ((RCost = reader["RCost"]) != DBNull.Value)
                                    model.RCost= MyConvert.ToDouble(RCost);
                                model.SetViewValue();
                                ListModel.Add(model);
                            }
                        }
                    }

                }

                return ListModel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 报表带数据的list
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aUUIDs">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aRecordReportFilter">过滤条件</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
        public static List<MSeniorCss> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorCss>();
                }

                List<SqlWhere> awheres = new List<SqlWhere>();
                // Same filter choice as in GetList: equality for one UUID, contain for several.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere wheretmp = _SeniorCss.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    awheres.Add(wheretmp);
                }
                else
                {

                    SqlWhere wheretmp = _SeniorCss.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    awheres.Add(wheretmp);


                }

                // The filter's date range is passed through. aRecordReportFilter must not be null,
                // or the call inside throws and null is returned.
                return GetListFull(aKey, awheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        #region 关闭Raseder到List转化
		/// <summary>
		/// 获取List
		/// </summary>
		/// <param name="aKey">数据库Key值</param>
		/// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
		/// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
		/// <param name="aCallback">IDbDataReaderCallBack数据转换</param>
		/// <param name="aColumns">指定返回某些数据列.</param>
		/// <returns></returns>
		public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
				// The command here is not wrapped in a using block, unlike the Union and Full
				// variants. Disposal depends on the GetDataReader overload.
				GetDataReader(_SeniorCss.GetSelectCommand(asqlhelper.Conn, aWheres, aSorts, aGroups, aColumns), aCallback);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}
		/// <summary>
		/// 获取All List(Union)
		/// </summary>
		/// <param name="aKey">数据库Key值</param>
		/// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
		/// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
		/// <param name="aCallback">IDbDataReaderCallBack数据转换</param>
		/// <param name="aColumns">指定返回某些数据列.</param>
		/// <returns></returns>
		public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
				// The command is disposed after the callback has consumed the reader.
				using (DbCommand command = _SeniorCss.GetSelectUnionCommand(asqlhelper.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					GetDataReader(command, aCallback);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}
        /// <summary>
        /// 报表带数据的List
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aWheres">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aRecordReportFilter">过滤条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aCallback">IDbDataReaderCallBack数据转换</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
                using (DbCommand command = _SeniorCss.GetSelectFullCommand(asqlhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 获取SeniorCssModel
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aUUID">用于过滤SeniorCss数据的过滤条件.</param>
        /// <param name="aColumns">指定返回某些数据列.</param>
        /// <returns></returns>
		public static MSeniorCss GetByIndex(DBKey aKey, long aUUID,  params SqlColumn[] aColumns)
		{
			try
			{
				Factory.DBHelper asqlhelper = new Factory.DBHelper(aKey);
				return GetByIndex(asqlhelper.Conn, aUUID, aColumns);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		#region 设置当INDEX=0时,自动补充设置为INDEX=默认最大值+1, 用于添加SeniorCss数据之前.

		/// <summary>
		/// 设置当INDEX=0时,自动补充设置为INDEX=默认最大值+1, 用于添加SeniorCss数据之前.
		/// </summary>
		/// <param name="aKey">数据库Key值</param>
		/// <param name="aSource">用于判断的对象.</param>
		public static void SetAddDefault(DBKey aKey, MSeniorCss aSource)
		{
			try
			{
                // A null source is ignored. Otherwise the base method fills in a zero index before
                // an add.
                if (null != aSource)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}
		#endregion


        #region 验证对象
        
        /// <summary>
        /// 验证对象全部错误
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aItem">SeniorCss.内容</param>
        /// <returns></returns>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorCss aItem)
        {
            return BSeniorCss.ToValid(aKey, aItem, null, true);
        }

#if BSENIORCSS_SECTION_VALIDATE
        // Written for another CSS model: its checks read SectionPS/MS/DS/US, Style and PARENT_UUID (MSeniorCss.JN_*), columns
        // no table holds, through ValidSeniorCss; the CSS checks stand in BSeniorCss.Validate (over SeniorCssValidate).

        /// <summary>
        /// 验证对象指定字段错误
        /// </summary>
        /// <param name="aKey">数据库Key值</param>
        /// <param name="aItem">SeniorCss.内容</param>
        /// <param name="aColumns">要验证的<指定字段集合/param>
        /// <param name="aValidAll">是否验证整个实体状态错误</param>
        /// <returns></returns>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorCss aItem,List<string> aColumns,Boolean aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // When IgnoreValidate is 1, all validation is skipped and no errors are returned.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }


                // A null item or an item tagged for deletion gets no validation and yields an
                // empty result.
                if (aItem == null || aItem.Tag ==ETagType.Delete)
                {
                    return ValidationResultList;
                }

                if (null== aColumns || aColumns.Count==0)
                {
                    // With no columns given, the default set is checked: the four Section fields,
                    // Style, ID and PARENT_UUID.
                    aColumns = new List<string>() { MSeniorCss.JN_SectionPS,MSeniorCss.JN_SectionMS,MSeniorCss.JN_SectionDS,MSeniorCss.JN_SectionUS,MSeniorCss.JN_Style,"ID",MSeniorCss.JN_PARENT_UUID };
                }
                
               
                bool needBreak = false;
                // Columns are checked in parallel. Each column is validated into its own list,
                // which is merged into the shared list under a lock. needBreak is a plain bool
                // with no synchronization. When aValidAll is false, other columns may still be
                // checked after the first error is added, so the result can hold more than one
                // error.
                System.Threading.Tasks.Parallel.ForEach(aColumns, (aColumn) =>
                {
                    // In single-error mode, a task that sees an existing error raises the flag
                    // instead of checking its column. Later tasks that see the flag skip their
                    // column.
                    if(!aValidAll && ValidationResultList.Count>0)
                    {
                        needBreak = true;
                    }
                    else if(needBreak)
                    {
                        return;
                    }
                    else
                    {
                        List<ValidResult> columnResults = new List<ValidResult>();
                        ValidSeniorCss.Valid(aKey, columnResults, aItem, aColumn);
                        lock (ValidationResultList)
                        {
                            ValidationResultList.AddRange(columnResults);
                        }
                    }
                });



            }
            catch (Exception ex)
            {
                // An exception partway through is logged, and the errors collected so far are
                // still returned.
                LogContext.GetLogger().Print.Error(ex);
            }

            return ValidationResultList;
        }
#endif

        #region 判断是否需要检查重复
        /// <summary>
        /// 判断是否需要检查重复
        /// </summary>
        /// <param name="aColumns">要验证的<指定字段集合/param>
        /// <returns></returns>
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always false, so no duplicate check is ever requested for this type.
            return false;
        }
        #endregion

        #region 重复验证后需要执行的更新
        /// <summary>
        /// 重复验证后需要执行的更新
        /// </summary>
        /// <param name="aSource">数据内容</param>
        public static void UpdateRepeat(MSeniorCss aSource)
        {
            
        }
        #endregion

        #region 外键列验证
        /// <summary>
        /// 外键列验证
        /// </summary>
        /// <param name="aConn">使用外部打开的数据库连接，需要调用该功能之前，调用assqlhelper.Conn.Open()方法，并包含相关的表名称:<br/>
        /// 父表名称为:System<br/>
        /// </param>
        /// <param name="aParentUuids">当前表父UUID集合，如果没有父表，传递null</param>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
        #endregion

        #region 列冲突验证
#if BSENIORCSS_PARENT_UUID
        // Written for another CSS model: its conflict check selects by a PARENT_UUID column that no table holds
        // (MSeniorCss.JN_PARENT_UUID), through DBHelper(DbConnection) and GetList(conn, wheres); nothing calls it.
        /// <summary>
        /// 列冲突验证，用于验证列之间有关联时的不同时验证
        /// </summary>
        /// <param name="aConn">使用外部打开的数据库连接，需要调用该功能之前，调用assqlhelper.Conn.Open()方法，并包含相关的表名称:<br/>
        /// 父表名称为:System<br/>
        /// </param>
        /// <param name="aParentUuids">当前表父UUID集合，如果没有父表，传递null</param>
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            #region 列验证
            try
            {
                // This check is skipped entirely when IgnoreValidate is 1.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // With no parent UUIDs there is nothing to check, so the method returns early.
                if (null == aParentUuids || aParentUuids.Count == 0)
                {
                    return;
                }

                // One query runs per parent UUID, in parallel, all on the single connection aConn
                // that the caller opened. Each query's result is only fetched and is not checked
                // further here.
                System.Threading.Tasks.Parallel.ForEach(aParentUuids, (aParentUuid) =>
                {
                    Factory.DBHelper asqlhelper = new Factory.DBHelper(aConn);

                    List<SqlWhere> awheres = new List<SqlWhere>();
                    SqlWhere wheretmp = _SeniorCss.GetWhereEqual(ESqlConnectionSign.And, MSeniorCss.JN_PARENT_UUID, aParentUuid);
                    awheres.Add(wheretmp);
                   
                    List<MSeniorCss> ListModel = BSeniorCss.GetList(asqlhelper.Conn, awheres);
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            #endregion
        }
#endif
        #endregion

        #endregion

  
    }
}
