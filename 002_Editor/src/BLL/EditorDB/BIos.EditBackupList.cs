/*
 * Provides static helpers for MIos records, all built on one pattern: each method catches any
 * exception, logs it through LogContext and returns null, an empty list or nothing instead of
 * throwing. Edit copies chosen fields from one model to another by column-name constant, and
 * UpdateBak/RestoreBak snapshot and restore nine editable fields through their Bak twins. The
 * query methods build a DBHelper from a DBKey and pass its Conn to _iosDal for a command. They
 * then read rows into new MIos models. GetList by UUIDs turns the ids into a condition and
 * delegates to the condition-based GetList. GridLoadData loads either union-view rows or report
 * rows depending on the filter, then reorders them to the caller's UUID order.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Pro.Common;
using App.Logging;

//  说明：ios 插件视图_给windows导出
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 数据业务层：ios 插件视图_给windows导出
    /// </summary>
    public partial class BIos
    {
        #region 主表操作方法
        #region 常用单模型修改 
        /// <summary>
        /// 数据对象专用方法：编辑单个模型数据
        /// </summary>
        /// <param name="aSource">源对象</param>
        /// <param name="aValue">赋值对象</param>
        /// <param name="aValueColumns">需要赋值的列名称</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static void Edit(MIos aSource, MIos aValue, params string[] aValueColumns)
        {
            // If an exception is thrown partway, the columns before it are already copied and the
            // rest are not; the error is only logged.
            try
            {
                // A null source or value model means nothing is copied and nothing is logged. An
                // empty column list copies nothing, while a null array makes the foreach throw and
                // ends in the catch.
                if (aSource != null && aValue != null)
                {
                    // Columns are applied in the order given; a repeated name just copies the same
                    // value again. Example: Edit(a, b, CIos.Tag, CIos.Pause) sets a.Tag and
                    // a.Pause from b and leaves every other field of a unchanged.
                    foreach (string item in aValueColumns)
                    {//逐列赋值
                        // Each name is matched against the CIos constants. Case and
                        // spelling must match exactly.
                        switch (item)
                        {
                            // UUID and ID can be copied like any other column, so naming them
                            // overwrites the target's identity fields.
                            case Editor.Domain.EditorDB.TableColumn.CIos.UUID://对象编号
                                aSource.UUID = aValue.UUID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.ID://标识号
                                aSource.ID = aValue.ID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PlanUUID://所属计划编号
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PlanID://所属计划标识号
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.GroupUUID://所属组编号
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.GroupID://所属组标识号
                                aSource.GroupID = aValue.GroupID;
                                break;
                            // The four status fields have no Bak twin and are not touched by
                            // UpdateBak or RestoreBak.
                            case Editor.Domain.EditorDB.TableColumn.CIos.ConflictsStatus://冲突状态
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.RepeatStatus://重复状态
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.OnlineStatus://在线状态
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.LocalStatus://本地状态
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.Tag://标签
                                aSource.Tag = aValue.Tag;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.TagBak://备用标签
                                aSource.TagBak = aValue.TagBak;
                                break;
                            // A field and its Bak twin are separate cases; naming AppnameH1 does
                            // not copy AppnameH1Bak.
                            case Editor.Domain.EditorDB.TableColumn.CIos.AppnameH1://IOS应用程序名称H1
                                aSource.AppnameH1 = aValue.AppnameH1;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.AppnameH1Bak://备用IOS应用程序名称H1
                                aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PicImg://图片
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PicImgBak://备用图片
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.IosdownloadUrl://IOS下载链接
                                aSource.IosdownloadUrl = aValue.IosdownloadUrl;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.IosdownloadUrlBak://备用IOS下载链接
                                aSource.IosdownloadUrlBak = aValue.IosdownloadUrlBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.Pause://暂停投放
                                aSource.Pause = aValue.Pause;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PauseBak://备用暂停投放
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.Repeat://允许重复
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.RepeatBak://备用允许重复
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            // Reason has no Bak twin, so it is outside the backup and restore
                            // pair.
                            case Editor.Domain.EditorDB.TableColumn.CIos.Reason://备注
                                aSource.Reason = aValue.Reason;
                                break;
                            // Here the Bak case comes before its main field; switch cases match by
                            // value, so their order has no effect.
                            case Editor.Domain.EditorDB.TableColumn.CIos.PhoneLibRelationsBak://备用手机库关系
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.PhoneLibRelations://手机库关系
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.AppLibRelationsBak://备用应用库关系
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.AppLibRelations://应用库关系
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.ImageLibRelationsBak://备用图片库关系
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case Editor.Domain.EditorDB.TableColumn.CIos.ImageLibRelations://图片库关系
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime changes only when it is named here; Edit never stamps
                            // a time on its own.
                            case Editor.Domain.EditorDB.TableColumn.CIos.LastUpdateTime://最后更新时间
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // Unrecognized names are skipped silently, so a name matching no CIos
                            // constant causes no copy and no log entry.
                            default:
                                break;
                        }//item_switch
                    }//foreach
                }//if
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }//func_end


        /// <summary>
        /// 数据对象专用方法：备份单个模型数据
        /// </summary>
        /// <param name="aSource">要备份的对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static void UpdateBak(MIos aSource)
        {
            try
            {
                // A null model is ignored without logging.
                if (aSource != null)
                {
                    // Copies exactly nine fields into their Bak twins: Tag, AppnameH1, PicImg,
                    // IosdownloadUrl, Pause, Repeat and the phone, app and image library
                    // relations. Identity, plan and group ids, statuses, Reason and LastUpdateTime
                    // are left as they are.
                    aSource.TagBak = aSource.Tag;
                    aSource.AppnameH1Bak = aSource.AppnameH1;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.IosdownloadUrlBak = aSource.IosdownloadUrl;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }//func_end

        /// <summary>
        /// 数据对象专用方法：还原单个模型数据
        /// </summary>
        /// <param name="aSource">要还原备份的对象</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static void RestoreBak(MIos aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Reverses UpdateBak field for field. Calling UpdateBak, editing, then
                    // RestoreBak returns the nine fields to their snapshot. Without an earlier
                    // UpdateBak they take whatever the Bak fields already held.
                    aSource.Tag = aSource.TagBak;
                    aSource.AppnameH1 = aSource.AppnameH1Bak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.IosdownloadUrl = aSource.IosdownloadUrlBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }//func_end
        #endregion 常用单模型修改 
        #region 限制条件查询数据
        #region 通用方法

        /// <summary>
        /// 通用的单表数据搜索方法
        /// 包括对所选视窗的单表查询
        /// </summary>
        /// <param name="aUUIDs">编号集</param>
        /// <param name="aRecordReportFilter">明细报表过滤器</param>
        /// <param name="aColumns">要查询获取的列名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static List<object> GridLoadData(Editor.Domain.Common.DBKey aKey, List<long> aUUIDs
           , Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter, Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {

            // Created before the try so the catch path still returns a list, possibly empty, never
            // null.
            List<object> list = new List<object>();
            try
            {
                // A null or empty id list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0) { return list; }

                #region 将UUID查询条件 转为字典
                //将排序 转换为字典数组
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost
                   = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                // Maps each UUID to its position in the request. With duplicates the last position
                // wins: [7, 3, 7] gives 7→2 and 3→1.
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                #endregion 将UUID查询条件 转为字典

                List<MIos> listmodel = new List<MIos>();
                // The filter must not be null; dereferencing a null one throws, the catch logs it
                // and an empty list is returned. Only the report branch passes the filter on to
                // the loader.
                if (aRecordReportFilter.IsShowReport == false)
                {//视窗模型列表
                    listmodel = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {//报告明细模型列表
                    listmodel = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // A null result, which the loaders return on failure, and an empty result both
                // produce an empty list.
                if (listmodel != null && listmodel.Count > 0)
                {
                    #region 排序
                    #region 比较器
                    // Every loaded model's UUID must be a key in dicpost, or the indexer throws
                    // during Sort and the catch leaves the returned list empty. Example: request
                    // [30, 10, 20] gives positions 30→0, 10→1, 20→2, so rows loaded as 10, 20, 30
                    // sort to 30, 10, 20.
                    int sortfunc(MIos x, MIos y)
                    {
                        return dicpost[x.UUID].CompareTo(dicpost[y.UUID]);
                    }
                    #endregion 比较器
                    listmodel.Sort(sortfunc);
                    #endregion 排序
                    // Models are added as object so the result matches the grid's untyped list.
                    foreach (MIos item in listmodel)
                    {
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return list;
        }//func_end

        /// <summary>
        /// 获取排序的SQL命令
        /// 报表打印数据使用了，临时的哈希索引
        /// </summary>
        /// <param name="aKey">连接关键字</param>
        /// <param name="aRecordReportFilter">报表过滤器</param>
        /// <param name="aWheres">条件集</param>
        /// <param name="aSorts">排序关键词</param>
        /// <param name="aIndexColumn">要获取的索引列</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static DbCommand GridSelectIndexCommand(Editor.Domain.Common.DBKey aKey
            , Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter
              , List<Editor.Domain.SQL.Model.SqlWhere> aWheres
              , List<Editor.Domain.SQL.Model.SqlSort> aSorts, Editor.Domain.SQL.Model.SqlColumn aIndexColumn)
        {

            try
            {
                // A new helper is built from aKey on every call, and only its Conn is handed to
                // the data access layer.
                Editor.BLL.Factory.DBHelper dbhelper = new Editor.BLL.Factory.DBHelper(aKey);
                DbCommand dbCommand = null;
                //报表视图数据
                if (aRecordReportFilter.IsShowReport == false)
                {
                    // Selects only the index column, with no grouping, from the union view; the
                    // conditions and sorts decide which ids come back and in what order.
                    dbCommand = _iosDal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, null
                        , new Editor.Domain.SQL.Model.SqlColumn[] { aIndexColumn });
                }
                else
                {//报表明细数据
                    // The report branch also passes the filter's StartDate and EndDate to the
                    // full-data command.
                    dbCommand = _iosDal.GetSelectFullCommand(dbhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate
                        , aWheres, aSorts, null, new Editor.Domain.SQL.Model.SqlColumn[] { aIndexColumn });
                }
                // The command is returned undisposed, so whoever receives it must dispose it.
                return dbCommand;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Callers must check for null, which signals a failure that has already been
                // logged.
                return null;
            }
        }//func_end


        /// <summary>
        /// 通用的条件搜索方法
        /// </summary>
        /// <param name="aKey">关键字</param>
        /// <param name="aWheres">要查询的条件子句</param>
        /// <param name="aSorts">要查询的排序子句</param>
        /// <param name="aGroups">要查询的分组子句</param>
        /// <param name="aColumns">要查询获取的列名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static List<MIos> GetList(Editor.Domain.Common.DBKey aKey
              , List<Editor.Domain.SQL.Model.SqlWhere> aWheres
              , List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups
              , params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {

            try
            {
                // Stays empty when the query matches no rows.
                List<MIos> list = new List<MIos>();
                Editor.BLL.Factory.DBHelper dbhelper = new Editor.BLL.Factory.DBHelper(aKey);
                // The nested using blocks dispose the reader before the command, even when reading
                // throws.
                using (DbCommand dbCommand = _iosDal.GetSelectCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = _iosDal.ExecuteReader(dbCommand))
                    {
                        // If the data access layer hands back a null reader, the method returns an
                        // empty list rather than null.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MIos model = new MIos();
                                // ReaderToModel receives aColumns along with the reader and model,
                                // and SetViewValue is called on each filled model before it is
                                // added.
                                ReaderToModel(dr, model, aColumns);
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }//if
                    }//using
                }//using

                return list;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null marks a logged failure, which callers can tell apart from the empty list
                // returned when no rows match.
                return null;//不抛出异常
            }
        }//func_end

        #region 移值编号 
        /// <summary>
        /// 通用的条件搜索方法
        /// </summary>
        /// <param name="aKey">关键字</param>
        /// <param name="aUUIDs">编号集</param>
        /// <param name="aColumns">要查询获取的列名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static List<MIos> GetList(Editor.Domain.Common.DBKey aKey
           , List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null id list returns an empty list and builds no command.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MIos>();
                }
                List<Editor.Domain.SQL.Model.SqlWhere> wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                // One id produces an equality condition and several produce a contain condition,
                // both joined with And. Example: [5] becomes UUID equal to 5, and [5, 9] becomes
                // UUID contained in {5, 9}.
                if (aUUIDs.Count == 1)
                {
                    Editor.Domain.SQL.Model.SqlWhere swhere = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And
                      , Editor.Domain.EditorDB.TableColumn.CIos.UUID, aUUIDs[0]);
                    wheres.Add(swhere);
                }
                else
                {
                    Editor.Domain.SQL.Model.SqlWhere swhere = _iosDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And
                       , Editor.Domain.EditorDB.TableColumn.CIos.UUID, aUUIDs);
                    wheres.Add(swhere);
                }//if
                // Passes no sorts or groups, so row order is whatever the database returns.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;//不抛出异常
            }
        }//func_end 
        #endregion 移植编号

        #endregion 通用方法
        #region 常用视图查询
        #region 视图查询
        /// <summary>
        /// 通用的单表数据搜索方法
        /// 包括对所选视窗的单表查询
        /// </summary>
        /// <param name="aKey">关键字</param>
        /// <param name="aWheres">要查询的条件子句</param>
        /// <param name="aSorts">要查询的排序子句</param>
        /// <param name="aGroups">要查询的分组子句</param>
        /// <param name="aColumns">要查询获取的列名称</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不编译内联
        public static List<MIos> GetListUnion(Editor.Domain.Common.DBKey aKey
              , List<Editor.Domain.SQL.Model.SqlWhere> aWheres
              , List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups
              , params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {

            try
            {
                List<MIos> list = new List<MIos>();
                Editor.BLL.Factory.DBHelper dbhelper = new Editor.BLL.Factory.DBHelper(aKey);
                // Uses the union-view command, which is expected to return the plan and group
                // columns read below in addition to aColumns.
                using (DbCommand dbCommand = _iosDal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = _iosDal.ExecuteReader(dbCommand))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MIos model = new MIos();
                                ReaderToModel(dr, model, aColumns);



                                #region 视图附加列
                                // These six view columns are read by name on every row, whatever
                                // aColumns asked for; a DBNull value leaves the model's default in
                                // place.
                                Object obj = null;
                                obj = dr[nameof(MIos.PName)];
                                if (obj != System.DBNull.Value) { model.PName = obj.ToString(); }
                                obj = dr[nameof(MIos.PPause)];
                                // The value is converted with MyConvert.ToShort and then cast to
                                // the enum. A C# enum cast does not check the value, so a number
                                // with no matching member is stored as it is.
                                if (obj != System.DBNull.Value) { model.PPause = (Editor.Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj); }
                                obj = dr[nameof(MIos.GName)];
                                if (obj != System.DBNull.Value) { model.GName = obj.ToString(); }
                                obj = dr[nameof(MIos.GPause)];
                                if (obj != System.DBNull.Value) { model.GPause = (Editor.Domain.CommEnum.EPause)Pro.Common.MyConvert.ToShort(obj); }
                                obj = dr[nameof(MIos.PPlanOnlineStatus)];
                                if (obj != System.DBNull.Value) { model.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj); }
                                obj = dr[nameof(MIos.GGroupOnlineStatus)];
                                if (obj != System.DBNull.Value) { model.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)Pro.Common.MyConvert.ToShort(obj); }
                                #endregion 视图附加列
                                // Runs after the view columns are set, so SetViewValue sees both
                                // the table fields and the plan and group fields.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }//if
                    }//using
                }//using

                return list;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Returns null on failure; GridLoadData treats that as no rows.
                return null;//不抛出异常
            }
        }//func_end

        #endregion 视图查询 
        #endregion 常用视图查询
        #endregion 限制条件查询数据
        #endregion 主表操作方法
    }//class_end
}
