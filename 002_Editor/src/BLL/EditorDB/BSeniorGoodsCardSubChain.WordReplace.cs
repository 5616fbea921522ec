using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级商品卡-子页面(JW_SeniorGoodsCardSubChain)
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
#if GOODSCARDSUBCHAIN_WRITESTAMP
        // WordReplace and WordInsert write IsLock, LastWriteTime and WriteTimeStamp columns and read an I_Uid key
        // (no SubChain table or model holds them) into a grid by GridBillType/EditorGridHelper, which no part holds.
        /// <summary>
        /// 字符替换
        /// </summary>
        /// <param name="aComm">任务信息：获取对应的进度和是否异步中断</param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid,
            WordReplaceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // 需要修改的字段
                List<string> _UpdateColumns = new List<string> { "IsLock", "LastWriteTime", "WriteTimeStamp" };
                _UpdateColumns.AddRange(aData.Coloums);
                //正则替换
                Regex _Regex = null;
                // FindString is escaped, so regex metacharacters in it match literally.
                string _str = Regex.Escape(aData.FindString);
                // Matching is case-insensitive unless a mode below resets it; None and RightEqual
                // switch it to case-sensitive, and an unlisted mode keeps IgnoreCase with the raw
                // pattern.
                RegexOptions _opt = RegexOptions.IgnoreCase;
                switch (aData.ROpt)
                {
                    case EWordReplaceOpt.None: //原文
                        {
                            _opt = RegexOptions.None;
                            break;
                        }
                    case EWordReplaceOpt.LeftEqual: //左一致
                        {
                            // The pattern is anchored with a lookbehind on ^, so only a match at
                            // the very start of the field text counts; the trailing lookahead
                            // (?=.*) always succeeds and adds no constraint. This mode keeps
                            // IgnoreCase from the default set above.
                            _str = @"(?<=^)" + _str + @"(?=.*)";
                            break;
                        }
                    case EWordReplaceOpt.RightEqual: //右一致
                        {
                            _opt = RegexOptions.None;
                            // The pattern is anchored with a lookahead on $, so only a match at
                            // the very end of the field text counts; this mode is case-sensitive.
                            _str = @"(?<=.*)" + _str + @"(?=$)";
                            break;
                        }
                    case EWordReplaceOpt.AllEqual: //文本匹配
                        {
                            _opt = RegexOptions.IgnoreCase;
                            break;
                        }
                }

                _Regex = new Regex(_str, _opt);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                
                // 切成 N份
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                aSelUuidList =>
                {
                    DBHelper _DBHelper1 = new DBHelper(aKey);
                    _DBHelper1.BeginTransaction();

                    foreach (long _KeyValue in aSelUuidList)
                    {
                        if (aComm.IsCancel)
                        {
                            // _TaskResult is shared across all parallel chunks without locking;
                            // once any chunk sets it to false, every chunk still running rolls
                            // back at its end and the whole call reports failure.
                            _TaskResult = false;
                            break;
                        }

                        // The counter is advanced before the record is read, so it counts records
                        // attempted, including ones skipped below; _TaskTotalCount is the matching
                        // denominator.
                        Interlocked.Add(ref _TaskCurrentCount, 1);

                        MSeniorGoodsCardSubChain m = GetModel(_KeyValue);

                        MSeniorGoodsCardSubChain _EditBackup = null;
                        if (aData.NeedBackup)
                        {
                            _EditBackup = GetModel(_KeyValue);
                            // With backup on, a record that cannot be loaded is skipped rather
                            // than failing the batch. Without backup, a missing record reaches
                            // SetModelWordReplace as null, where the field access throws inside
                            // the try there and the record is skipped as unchanged.
                            if (null == _EditBackup) continue;
                        }

                        // 填充Model 推荐调用私有方法处理 -确保对象创建一致
                        if (!SetModelWordReplace(m, _Regex, aData)) continue;

                        m.LastWriteTime = _UpdateTime;
                        // Every record in one run shares the same write time, taken once before
                        // the loop.
                        m.WriteTimeStamp = Utils.ConvertDateTimeInt(_UpdateTime);
                        m.IsLock = false;

                        // Update writes only the chosen columns plus IsLock and the two write-time
                        // columns, so the other fields of m are not written even though the whole
                        // record was loaded.
                        if(!_DBHelper1.Update(m, _UpdateColumns).Result)
                        {
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error($"批量更新【高级商品卡-子页面】主键失败！Tuid:{_KeyValue}");
                            break;
                        }

                        // The backup pairs the old copy with the edited model so the grid index
                        // can undo the change; it is committed only after the outer commit.
                        if(aData.NeedBackup)
                        {
                            _GridAgent.Update(GridBillType.EditorIndex, _EditBackup.I_Uid, 
                                EditorGridHelper.WordEditReplaceGridModel(aData.Coloums, m, _EditBackup));
                        }
                    }

                    // 临时DBHelper事务提交
                    if(aComm.IsCancel || !_TaskResult)
                    {
                        _DBHelper1.Rollback();
                    }
                    else
                    {
                        _DBHelper1.Commit();
                    }

                }); // 外部Client临时DBHelper Write锁释放

                // Checked after all chunks finish, so a cancel requested after the last chunk
                // committed still reports false even though those chunk commits stand.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                if(aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Releases the write lock held by the outer helper on every path, including early
                // returns and exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
        
#endif
        /// <summary>
        /// 字符替换 多列更新 根据配置情况判断
        /// </summary>
        /// <param name="m"></param>
        /// <param name="_Regex"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool SetModelWordReplace(MSeniorGoodsCardSubChain m, Regex _Regex, WordReplaceEditModel aData)
        {
            bool _IsUpdate = false;
            // The call's result is discarded.
            _Regex.ToString(); //加载正则
            string _ReplaceString = aData.ReplaceString;
            try
            {
                // Column names are matched case-sensitively against the literal names below;
                // unknown names are ignored here but are still listed in the update columns by the
                // caller.
                foreach (string _ColumnName in aData.Coloums)
                {
                    if(null == _ColumnName) continue;

                    switch (_ColumnName)
                    {
                        case "Title": //标题
                        {
                            WordEditResult ResultTitle = WordEditHelper.WordEditReplace(m.Title, _ReplaceString, _Regex);
                            if (ResultTitle.Result)
                            {
                                m.Title = ResultTitle.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ShowUrl": //展示图片
                        {
                            WordEditResult ResultShowUrl = WordEditHelper.WordEditReplace(m.ShowUrl, _ReplaceString, _Regex);
                            if (ResultShowUrl.Result)
                            {
                                m.ShowUrl = ResultShowUrl.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "TargetUrl": //跳转链接
                        {
                            // Link fields go through the HTTP-aware replace instead of the plain
                            // one, so the URL fields receive their own treatment when text is
                            // replaced in them.
                            WordEditResult ResultTargetUrl = WordEditHelper.WordEditReplaceHttp(m.TargetUrl, _ReplaceString, _Regex);
                            if (ResultTargetUrl.Result)
                            {
                                m.TargetUrl = ResultTargetUrl.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProTitle1": //商品标题1
                        {
                            WordEditResult ResultProTitle1 = WordEditHelper.WordEditReplace(m.ProTitle1, _ReplaceString, _Regex);
                            if (ResultProTitle1.Result)
                            {
                                m.ProTitle1 = ResultProTitle1.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProH11": //商品属性名称1-1
                        {
                            WordEditResult ResultProH11 = WordEditHelper.WordEditReplace(m.ProH11, _ReplaceString, _Regex);
                            if (ResultProH11.Result)
                            {
                                m.ProH11 = ResultProH11.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProText11": //商品属性值1-1
                        {
                            WordEditResult ResultProText11 = WordEditHelper.WordEditReplace(m.ProText11, _ReplaceString, _Regex);
                            if (ResultProText11.Result)
                            {
                                m.ProText11 = ResultProText11.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProH12": //商品属性名称1-2
                        {
                            WordEditResult ResultProH12 = WordEditHelper.WordEditReplace(m.ProH12, _ReplaceString, _Regex);
                            if (ResultProH12.Result)
                            {
                                m.ProH12 = ResultProH12.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProText12": //商品属性值1-2
                        {
                            WordEditResult ResultProText12 = WordEditHelper.WordEditReplace(m.ProText12, _ReplaceString, _Regex);
                            if (ResultProText12.Result)
                            {
                                m.ProText12 = ResultProText12.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProPrice1": //商品价格1
                        {
                            WordEditResult ResultProPrice1 = WordEditHelper.WordEditReplace(m.ProPrice1, _ReplaceString, _Regex);
                            if (ResultProPrice1.Result)
                            {
                                m.ProPrice1 = ResultProPrice1.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProUrl1": //商品链接1
                        {
                            WordEditResult ResultProUrl1 = WordEditHelper.WordEditReplaceHttp(m.ProUrl1, _ReplaceString, _Regex);
                            if (ResultProUrl1.Result)
                            {
                                m.ProUrl1 = ResultProUrl1.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProTitle2": //商品标题2
                        {
                            WordEditResult ResultProTitle2 = WordEditHelper.WordEditReplace(m.ProTitle2, _ReplaceString, _Regex);
                            if (ResultProTitle2.Result)
                            {
                                m.ProTitle2 = ResultProTitle2.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProH21": //商品属性名称2-1
                        {
                            WordEditResult ResultProH21 = WordEditHelper.WordEditReplace(m.ProH21, _ReplaceString, _Regex);
                            if (ResultProH21.Result)
                            {
                                m.ProH21 = ResultProH21.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProText21": //商品属性值2-1
                        {
                            WordEditResult ResultProText21 = WordEditHelper.WordEditReplace(m.ProText21, _ReplaceString, _Regex);
                            if (ResultProText21.Result)
                            {
                                m.ProText21 = ResultProText21.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProH22": //商品属性名称2-2
                        {
                            WordEditResult ResultProH22 = WordEditHelper.WordEditReplace(m.ProH22, _ReplaceString, _Regex);
                            if (ResultProH22.Result)
                            {
                                m.ProH22 = ResultProH22.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProText22": //商品属性值2-2
                        {
                            WordEditResult ResultProText22 = WordEditHelper.WordEditReplace(m.ProText22, _ReplaceString, _Regex);
                            if (ResultProText22.Result)
                            {
                                m.ProText22 = ResultProText22.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProPrice2": //商品价格2
                        {
                            WordEditResult ResultProPrice2 = WordEditHelper.WordEditReplace(m.ProPrice2, _ReplaceString, _Regex);
                            if (ResultProPrice2.Result)
                            {
                                m.ProPrice2 = ResultProPrice2.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                        case "ProUrl2": //商品链接2
                        {
                            WordEditResult ResultProUrl2 = WordEditHelper.WordEditReplaceHttp(m.ProUrl2, _ReplaceString, _Regex);
                            if (ResultProUrl2.Result)
                            {
                                m.ProUrl2 = ResultProUrl2.NewValue;
                                _IsUpdate = true;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while editing fields is logged and swallowed; fields already
                // changed before it stay changed on m, and the return value still tells whether
                // any field changed.
                LogContext.GetLogger().Print.Error(e);
            }
            // True when at least one selected field actually changed; the caller uses false to
            // skip writing the record.
            return _IsUpdate;
        }
        
#if GOODSCARDSUBCHAIN_WRITESTAMP
        // WordReplace and WordInsert write IsLock, LastWriteTime and WriteTimeStamp columns and read an I_Uid key
        // (no SubChain table or model holds them) into a grid by GridBillType/EditorGridHelper, which no part holds.
        /// <summary>
        /// 插入唯一字符 去重用
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, 
            List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // 需要修改的字段
                List<string> _UpdateColumns = new List<string> { "IsLock", "LastWriteTime", "WriteTimeStamp" };
                // The inserted columns are written together with IsLock and both write-time
                // columns, the same set as in WordReplace.
                _UpdateColumns.AddRange(aData.Coloums);

                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                
                // 切成 N份
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                aSelUuidList =>
                {
                    DBHelper _DBHelper1 = new DBHelper(aKey);
                    _DBHelper1.BeginTransaction();

                    foreach (long _KeyValue in aSelUuidList)
                    {
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            break;
                        }

                        Interlocked.Add(ref _TaskCurrentCount, 1);

                        MSeniorGoodsCardSubChain m = GetModel(_KeyValue);

                        MSeniorGoodsCardSubChain _EditBackup = null;
                        if (aData.NeedBackup)
                        {
                            _EditBackup = GetModel(_KeyValue);
                            // Same rules as in WordReplace: with backup a missing record is
                            // skipped, without it the record reaches SetModelWordInsert unchecked.
                            if (null == _EditBackup) continue;
                        }

                        // 填充Model 推荐调用私有方法处理 -确保对象创建一致
                        if (!SetModelWordInsert(m, aData)) continue;

                        m.LastWriteTime = _UpdateTime;
                        m.WriteTimeStamp = Utils.ConvertDateTimeInt(_UpdateTime);
                        m.IsLock = false;

                        if(!_DBHelper1.Update(m, _UpdateColumns).Result)
                        {
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error($"批量更新【高级商品卡-子页面】主键失败！Tuid:{_KeyValue}");
                            break;
                        }

                        if(aData.NeedBackup)
                        {
                            // The replace grid model is reused for insert backups; it records old
                            // and new values of the listed columns.
                            _GridAgent.Update(GridBillType.EditorIndex, _EditBackup.I_Uid, EditorGridHelper.WordEditReplaceGridModel(aData.Coloums, m, _EditBackup));
                        }
                    }

                    // 临时DBHelper事务提交
                    if(aComm.IsCancel || !_TaskResult)
                    {
                        _DBHelper1.Rollback();
                    }
                    else
                    {
                        _DBHelper1.Commit();
                    }

                }); // 外部Client临时DBHelper Write锁释放

                // As in WordReplace, chunk commits already made are not undone by this rollback.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                if(aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif
    }
}
