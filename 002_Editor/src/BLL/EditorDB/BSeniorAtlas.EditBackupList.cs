/*
 * Business-layer helpers for MSeniorAtlas records: they copy chosen fields from one instance to
 * another by property name, mirror each editable field into its "Bak" counterpart and back, and
 * read records through the shared dal object. GridSelectIndexCommand builds a command that selects
 * one index column under the given filters and sorts, and GridLoadData loads full rows for a list
 * of UUIDs and returns them in that list's order. Both pick the same query variant from
 * GridReportFilter.IsShowReport: a union query when false, and a full query bounded by StartDate
 * and EndDate when true. Each public method catches and logs its own exceptions rather than
 * throwing. On failure GridLoadData returns the empty list it started with, GridSelectIndexCommand
 * and GetList return null, and the edit methods leave the object with whatever fields were already
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common.Report;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        #region 成员变量

        /// <summary>
        /// Static data-access object, fetched from the factory once when the type is initialised
        /// and shared by every call in this class; each database command built here comes from it.
        /// </summary>
        private static ISeniorAtlas dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas;
        #endregion

        #region  成员方法

        /// <summary>
        /// 修復對象，將aValue中指定列的屬性值，拷貝到aSource中
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorAtlas aSource, MSeniorAtlas aValue, params string[] aValueColumns)
        {
            // An exception is logged and swallowed, so fields copied before the failure stay
            // copied and the caller gets no signal.
            try
            {
                // If either object is null the call does nothing and logs nothing.
                if ((null != aSource) && (null != aValue))
                {
                    // Names are handled in the given order. A name listed twice just copies the
                    // same value twice, and an explicit null array makes the foreach throw, which
                    // the catch below logs.
                    foreach (string item in aValueColumns)
                    {
                        // Null entries in the name list are skipped rather than failing the whole
                        // copy.
                        if (null == item) continue;
                        // Names must match the property names exactly, with the same case ("title"
                        // matches nothing), and a name with no case here is ignored silently
                        // because there is no default branch.
                        switch (item)
                        {
                            //UUID
                            case "UUID":
                                // Copying UUID or ID gives aSource the other record's key, which
                                // changes what GridLoadData and any key-based lookup treat it as.
                                aSource.UUID = aValue.UUID;
                                break;
                            //ID
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            //PlanUUID
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            //PlanID
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            //GroupUUID
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            //GroupID
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            //冲突状态
                            case "ConflictsStatus":
                                // The status fields, Reason, UUID, ID, the Plan and Group keys and
                                // LastUpdateTime have no Bak twin, so UpdateBak and RestoreBak
                                // never touch them; only this switch can copy them.
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            //重复状态
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            //线上状态
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            //本地状态
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            //标签 
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            //标签 
                            case "TagBak":
                                // Each plain field and its Bak twin are separate names, so copying
                                // "Tag" leaves TagBak unchanged and the reverse is also true.
                                aSource.TagBak = aValue.TagBak;
                                break;
                            //标题
                            case "Title":
                                aSource.Title = aValue.Title;
                                break;
                            //标题
                            case "TitleBak":
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            //摘要
                            case "DescText":
                                aSource.DescText = aValue.DescText;
                                break;
                            //摘要
                            case "DescTextBak":
                                aSource.DescTextBak = aValue.DescTextBak;
                                break;
                            //展示链接
                            case "ShowUrl":
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            //展示链接
                            case "ShowUrlBak":
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            //目标链接
                            case "TargetUrl":
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            //目标链接
                            case "TargetUrlBak":
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            //图片一
                            case "PicImg1":
                                aSource.PicImg1 = aValue.PicImg1;
                                break;
                            //图片一
                            case "PicImg1Bak":
                                aSource.PicImg1Bak = aValue.PicImg1Bak;
                                break;
                            //图片二
                            case "PicImg2":
                                aSource.PicImg2 = aValue.PicImg2;
                                break;
                            //图片二
                            case "PicImg2Bak":
                                aSource.PicImg2Bak = aValue.PicImg2Bak;
                                break;
                            //图片三
                            case "PicImg3":
                                aSource.PicImg3 = aValue.PicImg3;
                                break;
                            //图片三
                            case "PicImg3Bak":
                                aSource.PicImg3Bak = aValue.PicImg3Bak;
                                break;
                            //暂停
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            //暂停
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            //重复
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            //重复
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            //原因
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            //手机库挂接
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            //手机库挂接
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            //应用库挂接
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            //应用库挂接
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            //图片库挂接
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            //图片库挂接
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            //最后更新时间
                            case "LastUpdateTime":
                                // The order of the cases does not matter; each name selects
                                // exactly one assignment.
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }

                    }//foreach_end
                }//是否为空
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }// Edit_end

        /// <summary>
        /// 修复备用列内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorAtlas aSource)
        {
            // Exceptions are logged and swallowed, so the backup columns can be left partly
            // updated.
            try
            {
                // A null record is ignored. Otherwise 13 fields are copied from current to backup:
                // Tag, Title, DescText, ShowUrl, TargetUrl, the three PicImg fields, Pause, Repeat
                // and the three library relations. Calling this and then RestoreBak leaves those
                // fields unchanged.
                if (null != aSource)
                {
                    //标签
                    aSource.TagBak = aSource.Tag;
                    //标题
                    aSource.TitleBak = aSource.Title;
                    //摘要
                    aSource.DescTextBak = aSource.DescText;
                    //展示链接
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    //目标链接
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    //图片一
                    aSource.PicImg1Bak = aSource.PicImg1;
                    //图片二
                    aSource.PicImg2Bak = aSource.PicImg2;
                    //图片三
                    aSource.PicImg3Bak = aSource.PicImg3;
                    //暂停
                    aSource.PauseBak = aSource.Pause;
                    //重复
                    aSource.RepeatBak = aSource.Repeat;
                    //手机库挂接
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    //应用库挂接
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    //图片库挂接
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller cannot tell whether the backup succeeded.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备用列内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorAtlas aSource)
        {
            // Exceptions are logged and swallowed, so a failure can leave some fields restored and
            // others not.
            try
            {
                // This is the exact reverse of UpdateBak over the same 13 fields, overwriting
                // current values with the backups. Any edits made since the last UpdateBak are
                // lost, and the backup columns themselves are left as they were.
                if (null != aSource)
                {
                    //标签
                    aSource.Tag = aSource.TagBak;
                    //标题
                    aSource.Title = aSource.TitleBak;
                    //摘要
                    aSource.DescText = aSource.DescTextBak;
                    //展示链接
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    //目标链接
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    //图片一
                    aSource.PicImg1 = aSource.PicImg1Bak;
                    //图片二
                    aSource.PicImg2 = aSource.PicImg2Bak;
                    //图片三
                    aSource.PicImg3 = aSource.PicImg3Bak;
                    //暂停
                    aSource.Pause = aSource.PauseBak;
                    //重复
                    aSource.Repeat = aSource.RepeatBak;
                    //手机库挂接
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    //应用库挂接
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    //图片库挂接
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据UUID的链表读取网格视图的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created before the try, so every path, including an exception, returns a
            // non-null list.
            List<object> result = new List<object>();
            try
            {
                // Null or empty input returns at once without touching the database.
                if ((null == aUUIDs) || (aUUIDs.Count == 0)) return result;

                // Maps each UUID to its position in aUUIDs for the sort below. For a duplicate the
                // later position wins: [7, 3, 7] gives 7→2 and 3→1. The map is local, so its
                // concurrent type adds nothing across calls.
                var dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int oi = 0; oi < aUUIDs.Count; oi++)
                {
                    dicpost[aUUIDs[oi]] = oi;
                }

                //创建ID链表
                List<MSeniorAtlas> OList = new List<MSeniorAtlas>();

                //ID链表的数据读取
                if (!aRecordReportFilter.IsShowReport)
                    OList = GetListUnion(aKey, aUUIDs, aColumns);
                else
                    OList = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);


                //对链表数据进行排序
                if (null != OList && OList.Count > 0)
                {
                    // Rows can come back from the query in any order, so they are put back into
                    // the caller's UUID order. For aUUIDs [30, 10, 20] the positions are 30→0,
                    // 10→1 and 20→2, and rows read as 10, 20, 30 sort to 30, 10, 20.
                    OList.Sort(delegate (MSeniorAtlas o1, MSeniorAtlas o2)
                    {
                        int n1 = 0;
                        int n2 = 0;
                        // A UUID missing from the map leaves its position at 0, so such a row
                        // sorts together with the first requested UUID.
                        dicpost.TryGetValue(o1.UUID, out n1);
                        dicpost.TryGetValue(o2.UUID, out n2);
                        // Positions lie between 0 and Count−1, so the subtraction cannot overflow.
                        // List.Sort is not stable, so rows with equal positions may appear in any
                        // order.
                        return n1 - n2;
                    });

                    //创建返回值
                    foreach (MSeniorAtlas aItem in OList)
                    {
                        // Rows are boxed as object to fit the generic grid result type, and their
                        // sorted order is kept.
                        result.Add(aItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // A null aRecordReportFilter or a failed query ends up here, and the method then
                // returns whatever was added, normally nothing.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }//GridLoadData_end

        /// <summary>
        /// 取得索引列SQL语句
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey,
                                                       GridReportFilter aRecordReportFilter,
                                                       List<SqlWhere> aWheres,
                                                       List<SqlSort> aSorts,
                                                       SqlColumn aIndexColumn)
        {
            // The returned command is built but not run, so the caller owns it and must dispose
            // it.
            try
            {
                // The helper supplies the connection for aKey, and the command is tied to it.
                Editor.BLL.Factory.DBHelper tDBHelper = new Editor.BLL.Factory.DBHelper(aKey);
                DbCommand result = null;

                // This must use the same IsShowReport branch and date bounds as GridLoadData, or
                // the index list and the rows loaded for it would come from different queries.
                // Only aIndexColumn is selected and no grouping is passed.
                if (!aRecordReportFilter.IsShowReport)
                    result = dal.GetSelectUnionCommand(tDBHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                else
                    result = dal.GetSelectFullCommand(tDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });

                // Either branch can yield whatever the data layer returns, including null.
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null also covers a null aRecordReportFilter, because reading IsShowReport throws
                // and the exception is caught here.
                return null;
            }
        }//GridSelectIndexCommand_End

        /// <summary>
        /// 根据命令获取列表数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is filled row by row and returned only if the whole read succeeds.
                List<MSeniorAtlas> result = new List<MSeniorAtlas>();
                Editor.BLL.Factory.DBHelper tDBHelper = new Editor.BLL.Factory.DBHelper(aKey);
                // The using blocks dispose the reader and then the command once the loop ends,
                // even on an exception.
                using (DbCommand aCommand = dal.GetSelectCommand(tDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader tReader = dal.ExecuteReader(aCommand))
                    {
                        // A null reader gives an empty list rather than null.
                        if (null != tReader)
                        {
                            while (tReader.Read())
                            {
                                // A new model per row. Only the columns in aColumns are read into
                                // it, so the other properties keep their defaults, and
                                // SetViewValue then derives the display values from what was
                                // filled.
                                MSeniorAtlas aItem = new MSeniorAtlas();
                                //取得数据内容
                                ReaderToModel(tReader, aItem, aColumns);
                                //设置控件内容
                                aItem.SetViewValue();
                                result.Add(aItem);
                            }//while_end
                        }//if_end
                    }//using_end
                }//using_end
                // The rows come back in the order the query returned them, which is set by aSorts.
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Unlike GridLoadData this returns null on failure, and rows already read are
                // dropped, so callers must check for null.
                return null;
            }
        }//GetList_end

        #endregion  成员方法
    }
}
