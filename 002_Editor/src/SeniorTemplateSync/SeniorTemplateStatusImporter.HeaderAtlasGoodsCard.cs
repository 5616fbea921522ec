/*
 * Writes online-status updates from record rows into four kinds of strategy main-line data: header
 * atlases, goods card sub chains, goods card slogans and supreme goods. For each kind, an import
 * method builds a fresh model and has its paired parse method fill PlanID, GroupID, ID,
 * OnlineStatus and Reason from the row's named fields. It then drops rows whose plan or group is
 * not a key in _plans and _groups, and writes only OnlineStatus and Reason to the record with the
 * matching ID. The UPDATE command for each kind is built once and cached in _updateCommands under
 * its EDataType, so later rows only rebind parameters. Each import method returns false only when
 * an exception escapes its body.
 */
namespace SeniorTemplateSync
{
using App.Logging;
    using Editor.BLL.EditorDB;
    using Editor.BLL.Factory;
    using Editor.Domain.CommEnum;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    internal partial class SeniorTemplateStatusImporter
    {
        #region ******************** 策略主线 ********************
        //导入因子数据 - 策略主线头图集
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool YrMkMgaODW(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            // Any exception from the data layer or the progress callback is caught below and
            // turned into a false result, so the failure reaches the caller only as the return
            // value.
            try
            {
                //新建策略主线头图集
                MSeniorHeaderAtlas headerAtlas = new MSeniorHeaderAtlas();
                // Defaults are applied before parsing, so any field the row omits, or an
                // OnlineStatus the parser rejects, keeps the value it has at this point.
                BSeniorHeaderAtlas.SetAddDefaultBase(this._taskCommand.Key, headerAtlas);

                //解析主线头图集
                this.fTTkq9ofKk(headerAtlas, row);

                //检查该数据是否符合条件
                if (this._plans.ContainsKey(headerAtlas.PlanID) == false) { return true; }
                // A row whose PlanID or GroupID is not a key in these lookups is skipped without
                // touching the database. It still returns true, so a skip is not reported as a
                // failure, and the progress callback is not called for it.
                if (this._groups.ContainsKey(headerAtlas.GroupID) == false) { return true; }

                //获取命令
                DbCommand command = null;
                // Once cached, the command is reused for every later row of this kind, and the
                // connection argument is only passed to the data layer when the command is first
                // built.
                if (this._updateCommands.ContainsKey(EDataType.SeniorHeaderAtlas))
                {
                    command = this._updateCommands[EDataType.SeniorHeaderAtlas];
                }
                else
                {
                    //创建条件
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // The 0L is only the value the ID condition starts with; the ID parameter is
                    // set again for each row before the command runs.
                    SqlWhere where = DalFactory.EditorDB.SeniorHeaderAtlas.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    wheres.Add(where);
                    // Only these two columns are written. PlanID and GroupID serve only to filter
                    // the row, and ID only locates the record.
                    String[] fields = { "OnlineStatus", "Reason" };

                    //获取SQL命令
                    command = DalFactory.EditorDB.SeniorHeaderAtlas.GetUpdateCommand(connection, wheres, fields);

                    //缓存命令
                    this._updateCommands[EDataType.SeniorHeaderAtlas] = command;
                }

                //设置参数
                DalFactory.EditorDB.SeniorHeaderAtlas.SetParameter(command, "ID", headerAtlas.ID);
                // OnlineStatus is bound as its Int32 value, matching the i4 column type noted in
                // the parse method.
                DalFactory.EditorDB.SeniorHeaderAtlas.SetParameter(command, "OnlineStatus", (Int32)headerAtlas.OnlineStatus);
                DalFactory.EditorDB.SeniorHeaderAtlas.SetParameter(command, "Reason", headerAtlas.Reason);

                //更新数据
                DalFactory.EditorDB.SeniorHeaderAtlas.ExecuteNonQuery(command);

                //通知界面更新进度条
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorHeaderAtlas);
                // _processedCount and _totalCount are passed on as they are; this method changes
                // neither.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("导入因子数据 策略主线头图集 导入失败.", ex);
                return false;
            }
        }

        //解析因子数据 - 策略主线头图集
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void fTTkq9ofKk(MSeniorHeaderAtlas model, SeniorTemplateSync.RecordSource row)
        {
            // An exception while reading fields is logged here and not rethrown, so the import
            // method goes on with whatever fields were set before it.
            try
            {
                //解析因子数据
                foreach (App.Content.ContentItem factor in row.GetFields())
                {
                    //根据 因子名 获取 因子值
                    switch (factor.GetContent()) //序号 - 标题 - 数据库字段 - 数据库字段类型 - 重写说明
                    {
                        // Field names are matched exactly and case-sensitively by the string
                        // switch. Names not listed are ignored, and if a name appears twice, the
                        // later value wins.
                        case "计划编号": //1 - 计划编号 - [PlanID] - i8 - 
                            model.PlanID = MyConvert.ToLong(factor.Data);
                            break;

                        case "组合编号": //2 - 组合编号 - [GroupID] - i8 - 
                            model.GroupID = MyConvert.ToLong(factor.Data);
                            break;

                        case "ID": //3 - 头图集编号 - [ID] - i8 - 
                            model.ID = MyConvert.ToLong(factor.Data);
                            break;

                        case "OnlineStatus": //4 - 上线状态 - [OnlineStatus] - i4 - 转成枚举EOnlineStatus
                            // When the status parser rejects the text, continue moves on to the
                            // next field and the model keeps its earlier OnlineStatus, so the
                            // update still runs with that value.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorHeaderAtlas, factor.Data, out EOnlineStatus status) == false) { continue; }
                            model.OnlineStatus = status;
                            break;

                        case "Reason": //5 - 下线原因 - [Reason] - s1024 - 
                            // Reason is copied as raw text; nothing here checks it against the
                            // s1024 length noted above.
                            model.Reason = factor.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析因子数据 策略主线头图集 失败.", ex);
            }
        }
        #endregion

        #region ******************** 策略主线 - 精选等级-叙述页 ********************
        //导入因子数据 - 精选等级-叙述页
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool vTSk7CcAQB(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            // Takes the same create, parse, filter, update and notify steps as the header atlas
            // import, applied to MSeniorGoodsCardSubChain and its data access object.
            try
            {
                //新建/策略主线精选商品卡副链
                MSeniorGoodsCardSubChain subChain = new MSeniorGoodsCardSubChain();
                BSeniorGoodsCardSubChain.SetAddDefaultBase(this._taskCommand.Key, subChain);

                //解析/策略主线精选商品卡副链
                this.LGikJdVAuR(subChain, row);

                //检查该数据是否符合条件
                if (this._plans.ContainsKey(subChain.PlanID) == false) { return true; }
                // Both lookups must contain the row's keys; if either is missing, the method ends
                // here with true.
                if (this._groups.ContainsKey(subChain.GroupID) == false) { return true; }

                //获取命令
                DbCommand command = null;
                // The cache key is EDataType.SeniorGoodsCardSubChain, so this command is kept
                // apart from the other three kinds stored in the same dictionary.
                if (this._updateCommands.ContainsKey(EDataType.SeniorGoodsCardSubChain))
                {
                    command = this._updateCommands[EDataType.SeniorGoodsCardSubChain];
                }
                else
                {
                    //创建条件
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    wheres.Add(where);
                    // For example, a row with ID 42, a status the parser accepts and Reason
                    // "expired" changes only OnlineStatus and Reason of the record whose ID is 42.
                    String[] fields = { "OnlineStatus", "Reason" };

                    //获取SQL命令
                    command = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetUpdateCommand(connection, wheres, fields);

                    //缓存命令
                    this._updateCommands[EDataType.SeniorGoodsCardSubChain] = command;
                }

                //设置参数
                DalFactory.EditorDB.SeniorGoodsCardSubChain.SetParameter(command, "ID", subChain.ID);
                DalFactory.EditorDB.SeniorGoodsCardSubChain.SetParameter(command, "OnlineStatus", (Int32)subChain.OnlineStatus);
                DalFactory.EditorDB.SeniorGoodsCardSubChain.SetParameter(command, "Reason", subChain.Reason);

                //更新数据
                DalFactory.EditorDB.SeniorGoodsCardSubChain.ExecuteNonQuery(command);

                //通知界面更新进度条
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorGoodsCardSubChain);
                return true;
            }
            catch (Exception ex)
            {
                // The logged text uses the region title, which differs from the model's type name;
                // search the logs by this text.
                LogContext.GetLogger().Print.Error("导入因子数据 策略主线 - 精选等级-叙述页 导入失败.", ex);
                return false;
            }
        }

        //解析因子数据 - 精选等级-叙述页
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LGikJdVAuR(MSeniorGoodsCardSubChain model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                //解析因子数据
                foreach (App.Content.ContentItem factor in row.GetFields())
                {
                    //根据 因子名 获取 因子值
                    switch (factor.GetContent()) //序号 - 标题 - 数据库字段 - 数据库字段类型 - 重写说明
                    {
                        case "计划编号": //1 - 计划编号 - [PlanID] - i8 - 
                            model.PlanID = MyConvert.ToLong(factor.Data);
                            break;

                        case "组合编号": //2 - 组合编号 - [GroupID] - i8 - 
                            model.GroupID = MyConvert.ToLong(factor.Data);
                            break;

                        case "ID": //3 - 精选等级叙述编号 - [ID] - i8 - 
                            model.ID = MyConvert.ToLong(factor.Data);
                            break;

                        case "OnlineStatus": //4 - 上线状态 - [OnlineStatus] - i4 - 转成枚举EOnlineStatus
                            // The status parser gets this kind's EDataType, the same key used for
                            // the command cache.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorGoodsCardSubChain, factor.Data, out EOnlineStatus status) == false) { continue; }
                            model.OnlineStatus = status;
                            break;

                        case "Reason": //5 - 下线原因 - [Reason] - s1024 - 
                            model.Reason = factor.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析因子数据 策略主线 - 精选等级-叙述页 失败.", ex);
            }
        }
        #endregion

        #region ******************** 策略主线 - 精选等级-品牌名称 ********************
        //导入因子数据 - 精选等级-品牌名称
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool cddkU8qHE8(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            // Repeats the same flow for MSeniorGoodsCardSlogan records.
            try
            {
                //新建/策略主线精选商品卡宣传语
                MSeniorGoodsCardSlogan slogan = new MSeniorGoodsCardSlogan();
                // The task key from _taskCommand goes into the default-setting call, as in the
                // other kinds.
                BSeniorGoodsCardSlogan.SetAddDefaultBase(this._taskCommand.Key, slogan);

                //解析/策略主线精选商品卡宣传语
                this.XOpkNhmx5x(slogan, row);

                //检查该数据是否符合条件
                if (this._plans.ContainsKey(slogan.PlanID) == false) { return true; }
                if (this._groups.ContainsKey(slogan.GroupID) == false) { return true; }

                //获取命令
                DbCommand command = null;
                if (this._updateCommands.ContainsKey(EDataType.SeniorGoodsCardSlogan))
                {
                    // After the first slogan row, only this branch runs, so edits to the condition
                    // or column list below take effect only while no slogan command is cached.
                    command = this._updateCommands[EDataType.SeniorGoodsCardSlogan];
                }
                else
                {
                    //创建条件
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    wheres.Add(where);
                    String[] fields = { "OnlineStatus", "Reason" };

                    //获取SQL命令
                    command = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetUpdateCommand(connection, wheres, fields);

                    //缓存命令
                    this._updateCommands[EDataType.SeniorGoodsCardSlogan] = command;
                }

                //设置参数
                DalFactory.EditorDB.SeniorGoodsCardSlogan.SetParameter(command, "ID", slogan.ID);
                DalFactory.EditorDB.SeniorGoodsCardSlogan.SetParameter(command, "OnlineStatus", (Int32)slogan.OnlineStatus);
                // The three names bound here are the same names used to build the cached command's
                // condition and column list.
                DalFactory.EditorDB.SeniorGoodsCardSlogan.SetParameter(command, "Reason", slogan.Reason);

                //更新数据
                DalFactory.EditorDB.SeniorGoodsCardSlogan.ExecuteNonQuery(command);

                //通知界面更新进度条
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorGoodsCardSlogan);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("导入因子数据 策略主线 - 精选等级-品牌名称 导入失败.", ex);
                // A false return here covers only data-layer or callback failures; parse failures
                // never reach this handler because the parse method catches its own.
                return false;
            }
        }

        //解析因子数据 - 精选等级-品牌名称
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void XOpkNhmx5x(MSeniorGoodsCardSlogan model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                //解析因子数据
                foreach (App.Content.ContentItem factor in row.GetFields())
                {
                    //根据 因子名 获取 因子值
                    switch (factor.GetContent()) //序号 - 标题 - 数据库字段 - 数据库字段类型 - 重写说明
                    {
                        case "计划编号": //1 - 计划编号 - [PlanID] - i8 - 
                            model.PlanID = MyConvert.ToLong(factor.Data);
                            break;

                        case "组合编号": //2 - 组合编号 - [GroupID] - i8 - 
                            model.GroupID = MyConvert.ToLong(factor.Data);
                            break;

                        case "ID": //3 - 精选等级宣传语编号 - [ID] - i8 - 
                            model.ID = MyConvert.ToLong(factor.Data);
                            break;

                        case "OnlineStatus": //4 - 上线状态 - [OnlineStatus] - i4 - 转成枚举EOnlineStatus
                            // As in the other parse methods, a rejected status leaves the model's
                            // OnlineStatus unchanged, and the loop goes on to the next field.
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorGoodsCardSlogan, factor.Data, out EOnlineStatus status) == false) { continue; }
                            model.OnlineStatus = status;
                            break;

                        case "Reason": //5 - 下线原因 - [Reason] - s1024 - 
                            model.Reason = factor.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("解析因子数据 策略主线 - 精选等级-品牌名称 失败.", ex);
            }
        }
        #endregion

        #region ******************** 策略主线 - 组合等级 ********************
        //导入因子数据 - 组合等级
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool jpTkE0g9GP(SeniorTemplateSync.RecordSource row, DbConnection connection)
        {
            // Handles the fourth kind, MSeniorSupremeGoods, with the same steps.
            try
            {
                //新建/策略主线组合等级
                MSeniorSupremeGoods supremeGoods = new MSeniorSupremeGoods();
                BSeniorSupremeGoods.SetAddDefaultBase(this._taskCommand.Key, supremeGoods);

                //解析/策略主线组合等级
                this.Ue8kbVL3jq(supremeGoods, row);

                //检查该数据是否符合条件
                if (this._plans.ContainsKey(supremeGoods.PlanID) == false) { return true; }
                // Rows outside the loaded plans and groups end here, with no command built or
                // cached for them.
                if (this._groups.ContainsKey(supremeGoods.GroupID) == false) { return true; }

                //获取命令
                DbCommand command = null;
                if (this._updateCommands.ContainsKey(EDataType.SeniorSupremeGoods))
                {
                    command = this._updateCommands[EDataType.SeniorSupremeGoods];
                }
                else
                {
                    //创建条件
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // The condition is on ID alone, so exactly the record with this ID is
                    // addressed, whatever its plan or group.
                    SqlWhere where = DalFactory.EditorDB.SeniorSupremeGoods.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    wheres.Add(where);
                    String[] fields = { "OnlineStatus", "Reason" };

                    //获取SQL命令
                    command = DalFactory.EditorDB.SeniorSupremeGoods.GetUpdateCommand(connection, wheres, fields);

                    //缓存命令
                    this._updateCommands[EDataType.SeniorSupremeGoods] = command;
                }

                //设置参数
                DalFactory.EditorDB.SeniorSupremeGoods.SetParameter(command, "ID", supremeGoods.ID);
                DalFactory.EditorDB.SeniorSupremeGoods.SetParameter(command, "OnlineStatus", (Int32)supremeGoods.OnlineStatus);
                DalFactory.EditorDB.SeniorSupremeGoods.SetParameter(command, "Reason", supremeGoods.Reason);

                //更新数据
                DalFactory.EditorDB.SeniorSupremeGoods.ExecuteNonQuery(command);

                //通知界面更新进度条
                this._progressCallback(this._processedCount, this._totalCount, EDataType.SeniorSupremeGoods);
                // True is returned both for a written row and for a row skipped by the lookup
                // checks.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("导入因子数据 策略主线 - 组合等级 导入失败.", ex);
                return false;
            }
        }

        //解析因子数据 - 组合等级
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Ue8kbVL3jq(MSeniorSupremeGoods model, SeniorTemplateSync.RecordSource row)
        {
            try
            {
                //解析因子数据
                foreach (App.Content.ContentItem factor in row.GetFields())
                {
                    //根据 因子名 获取 因子值
                    switch (factor.GetContent()) //序号 - 标题 - 数据库字段 - 数据库字段类型 - 重写说明
                    {
                        // The PlanID and GroupID parsed here feed the _plans and _groups checks in
                        // the import method.
                        case "计划编号": //1 - 计划编号 - [PlanID] - i8 - 
                            model.PlanID = MyConvert.ToLong(factor.Data);
                            break;

                        case "组合编号": //2 - 组合编号 - [GroupID] - i8 - 
                            model.GroupID = MyConvert.ToLong(factor.Data);
                            break;

                        // ID is the only value that locates the database record; if the row lacks
                        // it, the model keeps whatever ID it had before parsing.
                        case "ID": //3 - 组合等级编号 - [ID] - i8 - 
                            model.ID = MyConvert.ToLong(factor.Data);
                            break;

                        case "OnlineStatus": //4 - 上线状态 - [OnlineStatus] - i4 - 转成枚举EOnlineStatus
                            if (this._statusParser.TryGetOnlineStatus(EDataType.SeniorSupremeGoods, factor.Data, out EOnlineStatus status) == false) { continue; }
                            model.OnlineStatus = status;
                            break;

                        case "Reason": //5 - 下线原因 - [Reason] - s1024 - 
                            model.Reason = factor.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse failure is only logged, so the caller cannot tell it apart from a fully
                // parsed row.
                LogContext.GetLogger().Print.Error("解析因子数据 策略主线 - 组合等级 失败.", ex);
            }
        }
        #endregion
    }
}
