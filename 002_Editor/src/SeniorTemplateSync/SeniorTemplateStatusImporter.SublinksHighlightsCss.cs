using App.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// 复制联系手机号记录里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopyPhoneData(MPhone target, SeniorTemplateSync.RecordSource source)
        {
            // Any exception is logged and swallowed, leaving the target partly filled. The caller
            // then goes on to use whatever fields were copied before the failure.
            try
            {
                // Fields are matched by name and unknown names are ignored. If a field name
                // appears twice, the later value wins.
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        // ToLong turns the preview text into the key used for the campaign lookup.
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                // When the text cannot be converted to a status, the field is left
                                // unchanged and the loop moves to the next value. Here continue
                                // acts like break, since nothing follows the switch.
                                if (!_statusParser.TryGetOnlineStatus(EDataType.Phone, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
#if false // another version's field: the phone and sublink tables have no Reason column
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
#endif
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }

        /// <summary>
        /// 更新附属域名记录
        /// </summary>
        /// <param name="preview">实体</param>
        /// <param name="connection">数据库连接</param>
        private bool UpdateSublink(SeniorTemplateSync.RecordSource preview, DbConnection connection)
        {
            // Items whose campaign or group is not loaded are skipped but still count as handled,
            // so the caller does not treat them as failures. Only a thrown exception makes this
            // return false.
            try
            {
                var entity = new MSublink();
                CopySublinkData(entity, preview);
                // This runs after the copy, because the campaign and group keys come from the
                // preview data. If the preview has no campaign field, PlanID stays 0 and the
                // lookup uses 0.
                if (!_plans.ContainsKey(entity.PlanID)) return true;
                if (!_groups.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                // The update command is built once per data type and reused for every later item
                // of that type. It stays bound to the connection passed on the first call, so
                // connections passed later are not used for it.
                if (_updateCommands.ContainsKey(EDataType.Sublink))
                    command = _updateCommands[EDataType.Sublink];
                else
                {
                    var wheres = new List<SqlWhere>();

                    // The 0L only builds the ID parameter into the WHERE clause. The real ID is
                    // set on each call before the command runs.
                    var where = DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And, SeniorTemplateSync.ModelParamName.ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { SeniorTemplateSync.ModelParamName.OnlineStatus };
                    command = DalFactory.EditorDB.Sublink.GetUpdateCommand(connection, wheres, fields);

                    _updateCommands[EDataType.Sublink] = command;
                }

                // All three parameters must be set on every call because the command is cached.
                // Any value not set again would keep the previous item's value.
                DalFactory.EditorDB.Sublink.SetParameter(command, SeniorTemplateSync.ModelParamName.ID, entity.ID);
                // The status is stored as its integer value. If the preview status could not be
                // converted, this is the entity's default status, not the old value in the
                // database.
                DalFactory.EditorDB.Sublink.SetParameter(command, SeniorTemplateSync.ModelParamName.OnlineStatus, (int)entity.OnlineStatus);
#if false // another version's field: the phone and sublink tables have no Reason column
                DalFactory.EditorDB.Sublink.SetParameter(command, SeniorTemplateSync.ModelParamName.Reason, entity.Reason);
#endif

                // If no ID field arrived, entity.ID is 0, so the update matches only a row whose
                // ID is 0.
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(command);

                // Progress is reported only after the update runs without throwing. Skipped items
                // and failed items add nothing to the progress.
                _progressCallback(_processedCount, _totalCount, EDataType.Sublink);
                return true;
            }
            catch (Exception e)
            { LogContext.GetLogger().Print.Error(e); return false; }
        }

        /// <summary>
        /// 复制附属域名记录里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopySublinkData(MSublink target, SeniorTemplateSync.RecordSource source)
        {
            // As with the phone copy, a failure is only logged, and the partly filled entity is
            // still used by the caller.
            try
            {
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                // Conversion is done per data type, so the same text may map to a
                                // different status for another type. If conversion fails, the
                                // default status is kept.
                                if (!_statusParser.TryGetOnlineStatus(EDataType.Sublink, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
#if false // another version's field: the phone and sublink tables have no Reason column
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
#endif
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }

        /// <summary>
        /// 更新加红关键词记录
        /// </summary>
        /// <param name="preview">实体</param>
        /// <param name="connection">数据库连接</param>
        private bool UpdateHighlight(SeniorTemplateSync.RecordSource preview, DbConnection connection)
        {
            // The flow is the same as for extra links, with its own cached command under the
            // highlighted keyword type.
            try
            {
                var entity = new MHighlight();
                CopyHighlightData(entity, preview);
                // An item outside the loaded campaigns or groups returns true without writing
                // anything.
                if (!_plans.ContainsKey(entity.PlanID)) return true;
                if (!_groups.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.Highlight))
                    command = _updateCommands[EDataType.Highlight];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.Highlight.GetWhereEqual(ESqlConnectionSign.And, SeniorTemplateSync.ModelParamName.ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { SeniorTemplateSync.ModelParamName.OnlineStatus, SeniorTemplateSync.ModelParamName.Reason };
                    command = DalFactory.EditorDB.Highlight.GetUpdateCommand(connection, wheres, fields);

                    _updateCommands[EDataType.Highlight] = command;
                }

                // The cached command is reused, so the ID, status and reason are all reset here
                // before every run.
                DalFactory.EditorDB.Highlight.SetParameter(command, SeniorTemplateSync.ModelParamName.ID, entity.ID);
                DalFactory.EditorDB.Highlight.SetParameter(command, SeniorTemplateSync.ModelParamName.OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.Highlight.SetParameter(command, SeniorTemplateSync.ModelParamName.Reason, entity.Reason);

                DalFactory.EditorDB.Highlight.ExecuteNonQuery(command);

                _progressCallback(_processedCount, _totalCount, EDataType.Highlight);
                return true;
            }
            catch (Exception e)
            { LogContext.GetLogger().Print.Error(e); return false; }
        }

        /// <summary>
        /// 复制加红关键字记录里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopyHighlightData(MHighlight target, SeniorTemplateSync.RecordSource source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!_statusParser.TryGetOnlineStatus(EDataType.Highlight, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }

        /// <summary>
        /// 更新高级css记录
        /// </summary>
        /// <param name="preview">实体</param>
        /// <param name="connection">数据库连接</param>
        private bool UpdateSeniorCss(SeniorTemplateSync.RecordSource preview, DbConnection connection)
        {
            // The flow is the same as the other update methods, and the command is cached under
            // the CSS type.
            try
            {
                var entity = new MSeniorCss();
                CopySeniorCssData(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!_plans.ContainsKey(entity.PlanID)) return true;
                if (!_groups.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorCss))
                    command = _updateCommands[EDataType.SeniorCss];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorCss.GetWhereEqual(ESqlConnectionSign.And, SeniorTemplateSync.ModelParamName.ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { SeniorTemplateSync.ModelParamName.OnlineStatus, SeniorTemplateSync.ModelParamName.Reason };
                    command = DalFactory.EditorDB.SeniorCss.GetUpdateCommand(connection, wheres, fields);

                    _updateCommands[EDataType.SeniorCss] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorCss.SetParameter(command, SeniorTemplateSync.ModelParamName.ID, entity.ID);
                DalFactory.EditorDB.SeniorCss.SetParameter(command, SeniorTemplateSync.ModelParamName.OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorCss.SetParameter(command, SeniorTemplateSync.ModelParamName.Reason, entity.Reason);

                DalFactory.EditorDB.SeniorCss.ExecuteNonQuery(command);

                _progressCallback(_processedCount, _totalCount, EDataType.SeniorCss);
                return true;
            }
            catch (Exception e)
            { LogContext.GetLogger().Print.Error(e); return false; }
        }

        /// <summary>
        /// 复制高级css记录里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopySeniorCssData(MSeniorCss target, SeniorTemplateSync.RecordSource source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorCss, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }


        /// <summary>
        /// 更新安卓css记录
        /// </summary>
        /// <param name="preview">实体</param>
        /// <param name="connection">数据库连接</param>
        private bool UpdateSeniorAndroid(SeniorTemplateSync.RecordSource preview, DbConnection connection)
        {
            // The flow is the same as the other update methods, and the command is cached under
            // the Android CSS type.
            try
            {
                var entity = new MSeniorAndroid();
                CopySeniorAndroidData(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!_plans.ContainsKey(entity.PlanID)) return true;
                if (!_groups.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorAndroid))
                    command = _updateCommands[EDataType.SeniorAndroid];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorAndroid.GetWhereEqual(ESqlConnectionSign.And, SeniorTemplateSync.ModelParamName.ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { SeniorTemplateSync.ModelParamName.OnlineStatus, SeniorTemplateSync.ModelParamName.Reason };
                    command = DalFactory.EditorDB.SeniorAndroid.GetUpdateCommand(connection, wheres, fields);

                    _updateCommands[EDataType.SeniorAndroid] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, SeniorTemplateSync.ModelParamName.ID, entity.ID);
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, SeniorTemplateSync.ModelParamName.OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, SeniorTemplateSync.ModelParamName.Reason, entity.Reason);

                DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(command);

                _progressCallback(_processedCount, _totalCount, EDataType.SeniorAndroid);
                return true;
            }
            catch (Exception e)
            { LogContext.GetLogger().Print.Error(e); return false; }
        }

        /// <summary>
        /// 复制安卓css里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopySeniorAndroidData(MSeniorAndroid target, SeniorTemplateSync.RecordSource source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (App.Content.ContentItem value in source.GetFields())
                {
                    switch (value.GetContent())
                    {
                        case SeniorTemplateSync.ModelParamName.PlanID: target.PlanID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.GroupID: target.GroupID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.ID: target.ID = MyConvert.ToLong(value.Data); break;
                        case SeniorTemplateSync.ModelParamName.OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!_statusParser.TryGetOnlineStatus(EDataType.SeniorAndroid, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case SeniorTemplateSync.ModelParamName.Reason: target.Reason = value.Data; break;
                    }
                }
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); }
        }

        /// <summary>
        /// 更新高级图片链接记录
        /// </summary>
        /// <param name="preview">实体</param>
        /// <param name="connection">数据库连接</param>
        private bool UpdateSeniorImgLink(SeniorTemplateSync.RecordSource preview, DbConnection connection)
        {
            // The flow is the same as the other update methods. The entity is filled by aeAkL1vhMb
            // before the campaign and group checks.
            try
            {
                var entity = new MSeniorImgLink();
                CopySeniorImgLinkData(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!_plans.ContainsKey(entity.PlanID)) return true;
                if (!_groups.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (_updateCommands.ContainsKey(EDataType.SeniorImgLink))
                    command = _updateCommands[EDataType.SeniorImgLink];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorImgLink.GetWhereEqual(ESqlConnectionSign.And, SeniorTemplateSync.ModelParamName.ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { SeniorTemplateSync.ModelParamName.OnlineStatus, SeniorTemplateSync.ModelParamName.Reason };
                    command = DalFactory.EditorDB.SeniorImgLink.GetUpdateCommand(connection, wheres, fields);

                    _updateCommands[EDataType.SeniorImgLink] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, SeniorTemplateSync.ModelParamName.ID, entity.ID);
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, SeniorTemplateSync.ModelParamName.OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, SeniorTemplateSync.ModelParamName.Reason, entity.Reason);

                DalFactory.EditorDB.SeniorImgLink.ExecuteNonQuery(command);

                _progressCallback(_processedCount, _totalCount, EDataType.SeniorImgLink);
                return true;
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); return false; }
        }
    }
}
