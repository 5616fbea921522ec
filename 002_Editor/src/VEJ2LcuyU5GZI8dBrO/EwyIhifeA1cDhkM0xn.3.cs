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
using Privonex.PreviewOperation;
using Pro.Common;

namespace VEJ2LcuyU5GZI8dBrO
{
    internal partial class EwyIhifeA1cDhkM0xn
    {
        /// <summary>
        /// 复制联系手机号记录里的数据
        /// </summary>
        /// <param name="target">目标实体</param>
        /// <param name="source">对比实体</param>
        private void CopyPhoneData(MPhone target, MPreviewPhone source)
        {
            // Any exception is logged and swallowed, leaving the target partly filled. The caller
            // then goes on to use whatever fields were copied before the failure.
            try
            {
                // Fields are matched by name and unknown names are ignored. If a field name
                // appears twice, the later value wins.
                foreach (MPreviewDataValue value in source.DataValues)
                {
                    switch (value.FieldName)
                    {
                        // ToLong turns the preview text into the key used for the campaign lookup.
                        case MPhone._PlanID: target.PlanID = value.Data.ToLong(); break;
                        case MPhone._GroupID: target.GroupID = value.Data.ToLong(); break;
                        case MPhone._ID: target.ID = value.Data.ToLong(); break;
                        case MPhone._OnlineStatus:
                            {
                                EOnlineStatus status;
                                // When the text cannot be converted to a status, the field is left
                                // unchanged and the loop moves to the next value. Here continue
                                // acts like break, since nothing follows the switch.
                                if (!KsJd2V2Lmi.TryConvert(EDataType.联系方式, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case MPhone._Reason: target.Reason = value.Data; break;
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
        private bool UpdateSublink(MPreviewPhone preview, DbConnection connection)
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
                if (!av8dZH3xsb.ContainsKey(entity.PlanID)) return true;
                if (!jNFdcqrs7v.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                // The update command is built once per data type and reused for every later item
                // of that type. It stays bound to the connection passed on the first call, so
                // connections passed later are not used for it.
                if (HRkdsYdpHJ.ContainsKey(EDataType.附属域名))
                    command = HRkdsYdpHJ[EDataType.附属域名];
                else
                {
                    var wheres = new List<SqlWhere>();

                    // The 0L only builds the ID parameter into the WHERE clause. The real ID is
                    // set on each call before the command runs.
                    var where = DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And, MSublink._ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { MPhone._OnlineStatus, MPhone._Reason };
                    command = DalFactory.EditorDB.Sublink.GetUpdateCommand(connection, wheres, fields);

                    HRkdsYdpHJ[EDataType.附属域名] = command;
                }

                // All three parameters must be set on every call because the command is cached.
                // Any value not set again would keep the previous item's value.
                DalFactory.EditorDB.Sublink.SetParameter(command, MSublink._ID, entity.ID);
                // The status is stored as its integer value. If the preview status could not be
                // converted, this is the entity's default status, not the old value in the
                // database.
                DalFactory.EditorDB.Sublink.SetParameter(command, MSublink._OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.Sublink.SetParameter(command, MSublink._Reason, entity.Reason);

                // If no ID field arrived, entity.ID is 0, so the update matches only a row whose
                // ID is 0.
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(command);

                // Progress is reported only after the update runs without throwing. Skipped items
                // and failed items add nothing to the progress.
                d2CdenITTX(hPodGJ2pT0, fG8do98ZlT, EDataType.附属域名);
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
        private void CopySublinkData(MSublink target, MPreviewPhone source)
        {
            // As with the phone copy, a failure is only logged, and the partly filled entity is
            // still used by the caller.
            try
            {
                foreach (MPreviewDataValue value in source.DataValues)
                {
                    switch (value.FieldName)
                    {
                        case MSublink._PlanID: target.PlanID = value.Data.ToLong(); break;
                        case MSublink._GroupID: target.GroupID = value.Data.ToLong(); break;
                        case MSublink._ID: target.ID = value.Data.ToLong(); break;
                        case MSublink._OnlineStatus:
                            {
                                EOnlineStatus status;
                                // Conversion is done per data type, so the same text may map to a
                                // different status for another type. If conversion fails, the
                                // default status is kept.
                                if (!KsJd2V2Lmi.TryConvert(EDataType.附属域名, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case MSublink._Reason: target.Reason = value.Data; break;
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
        private bool UpdateHighlight(MPreviewPhone preview, DbConnection connection)
        {
            // The flow is the same as for extra links, with its own cached command under the
            // highlighted keyword type.
            try
            {
                var entity = new MHighlight();
                CopyHighlightData(entity, preview);
                // An item outside the loaded campaigns or groups returns true without writing
                // anything.
                if (!av8dZH3xsb.ContainsKey(entity.PlanID)) return true;
                if (!jNFdcqrs7v.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (HRkdsYdpHJ.ContainsKey(EDataType.加红关键词))
                    command = HRkdsYdpHJ[EDataType.加红关键词];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.Highlight.GetWhereEqual(ESqlConnectionSign.And, MHighlight._ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { MPhone._OnlineStatus, MPhone._Reason };
                    command = DalFactory.EditorDB.Highlight.GetUpdateCommand(connection, wheres, fields);

                    HRkdsYdpHJ[EDataType.加红关键词] = command;
                }

                // The cached command is reused, so the ID, status and reason are all reset here
                // before every run.
                DalFactory.EditorDB.Highlight.SetParameter(command, MHighlight._ID, entity.ID);
                DalFactory.EditorDB.Highlight.SetParameter(command, MHighlight._OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.Highlight.SetParameter(command, MHighlight._Reason, entity.Reason);

                DalFactory.EditorDB.Highlight.ExecuteNonQuery(command);

                d2CdenITTX(hPodGJ2pT0, fG8do98ZlT, EDataType.加红关键词);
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
        private void CopyHighlightData(MHighlight target, MPreviewPhone source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (MPreviewDataValue value in source.DataValues)
                {
                    switch (value.FieldName)
                    {
                        case MHighlight._PlanID: target.PlanID = value.Data.ToLong(); break;
                        case MHighlight._GroupID: target.GroupID = value.Data.ToLong(); break;
                        case MHighlight._ID: target.ID = value.Data.ToLong(); break;
                        case MHighlight._OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!KsJd2V2Lmi.TryConvert(EDataType.加红关键词, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case MHighlight._Reason: target.Reason = value.Data; break;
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
        private bool UpdateSeniorCss(MPreviewPhone preview, DbConnection connection)
        {
            // The flow is the same as the other update methods, and the command is cached under
            // the CSS type.
            try
            {
                var entity = new MSeniorCss();
                CopySeniorCssData(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!av8dZH3xsb.ContainsKey(entity.PlanID)) return true;
                if (!jNFdcqrs7v.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (HRkdsYdpHJ.ContainsKey(EDataType.高级css))
                    command = HRkdsYdpHJ[EDataType.高级css];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorCss.GetWhereEqual(ESqlConnectionSign.And, MSeniorCss._ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { MPhone._OnlineStatus, MPhone._Reason };
                    command = DalFactory.EditorDB.SeniorCss.GetUpdateCommand(connection, wheres, fields);

                    HRkdsYdpHJ[EDataType.高级css] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorCss.SetParameter(command, MSeniorCss._ID, entity.ID);
                DalFactory.EditorDB.SeniorCss.SetParameter(command, MSeniorCss._OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorCss.SetParameter(command, MSeniorCss._Reason, entity.Reason);

                DalFactory.EditorDB.SeniorCss.ExecuteNonQuery(command);

                d2CdenITTX(hPodGJ2pT0, fG8do98ZlT, EDataType.高级css);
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
        private void CopySeniorCssData(MSeniorCss target, MPreviewPhone source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (MPreviewDataValue value in source.DataValues)
                {
                    switch (value.FieldName)
                    {
                        case MSeniorCss._PlanID: target.PlanID = value.Data.ToLong(); break;
                        case MSeniorCss._GroupID: target.GroupID = value.Data.ToLong(); break;
                        case MSeniorCss._ID: target.ID = value.Data.ToLong(); break;
                        case MSeniorCss._OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!KsJd2V2Lmi.TryConvert(EDataType.高级css, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case MSeniorCss._Reason: target.Reason = value.Data; break;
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
        private bool UpdateSeniorAndroid(MPreviewPhone preview, DbConnection connection)
        {
            // The flow is the same as the other update methods, and the command is cached under
            // the Android CSS type.
            try
            {
                var entity = new MSeniorAndroid();
                CopySeniorAndroidData(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!av8dZH3xsb.ContainsKey(entity.PlanID)) return true;
                if (!jNFdcqrs7v.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (HRkdsYdpHJ.ContainsKey(EDataType.安卓css))
                    command = HRkdsYdpHJ[EDataType.安卓css];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorAndroid.GetWhereEqual(ESqlConnectionSign.And, MSeniorAndroid._ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { MPhone._OnlineStatus, MPhone._Reason };
                    command = DalFactory.EditorDB.SeniorAndroid.GetUpdateCommand(connection, wheres, fields);

                    HRkdsYdpHJ[EDataType.安卓css] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, MSeniorAndroid._ID, entity.ID);
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, MSeniorAndroid._OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorAndroid.SetParameter(command, MSeniorAndroid._Reason, entity.Reason);

                DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(command);

                d2CdenITTX(hPodGJ2pT0, fG8do98ZlT, EDataType.安卓css);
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
        private void CopySeniorAndroidData(MSeniorAndroid target, MPreviewPhone source)
        {
            // An exception is logged and the partial copy is kept.
            try
            {
                foreach (MPreviewDataValue value in source.DataValues)
                {
                    switch (value.FieldName)
                    {
                        case MSeniorAndroid._PlanID: target.PlanID = value.Data.ToLong(); break;
                        case MSeniorAndroid._GroupID: target.GroupID = value.Data.ToLong(); break;
                        case MSeniorAndroid._ID: target.ID = value.Data.ToLong(); break;
                        case MSeniorAndroid._OnlineStatus:
                            {
                                EOnlineStatus status;
                                // A status that does not convert leaves the entity's default
                                // status in place.
                                if (!KsJd2V2Lmi.TryConvert(EDataType.安卓css, value.Data, out status)) continue;
                                target.OnlineStatus = status;
                                break;
                            }
                        case MSeniorAndroid._Reason: target.Reason = value.Data; break;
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
        private bool UpdateSeniorImgLink(MPreviewPhone preview, DbConnection connection)
        {
            // The flow is the same as the other update methods. The entity is filled by aeAkL1vhMb
            // before the campaign and group checks.
            try
            {
                var entity = new MSeniorImgLink();
                aeAkL1vhMb(entity, preview);
                // Skipped items still return true and are not counted in progress.
                if (!av8dZH3xsb.ContainsKey(entity.PlanID)) return true;
                if (!jNFdcqrs7v.ContainsKey(entity.GroupID)) return true;

                //检查命令缓存里有没有该更新命令，没有则创建
                DbCommand command = null;
                if (HRkdsYdpHJ.ContainsKey(EDataType.高级图片链接))
                    command = HRkdsYdpHJ[EDataType.高级图片链接];
                else
                {
                    var wheres = new List<SqlWhere>();

                    var where = DalFactory.EditorDB.SeniorImgLink.GetWhereEqual(ESqlConnectionSign.And, MSeniorImgLink._ID, 0L);
                    wheres.Add(where);

                    var fields = new[] { MPhone._OnlineStatus, MPhone._Reason };
                    command = DalFactory.EditorDB.SeniorImgLink.GetUpdateCommand(connection, wheres, fields);

                    HRkdsYdpHJ[EDataType.高级图片链接] = command;
                }

                // Every parameter must be set again, because the command comes from the shared
                // cache.
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, MSeniorImgLink._ID, entity.ID);
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, MSeniorImgLink._OnlineStatus, (int)entity.OnlineStatus);
                DalFactory.EditorDB.SeniorImgLink.SetParameter(command, MSeniorImgLink._Reason, entity.Reason);

                DalFactory.EditorDB.SeniorImgLink.ExecuteNonQuery(command);

                d2CdenITTX(hPodGJ2pT0, fG8do98ZlT, EDataType.高级图片链接);
                return true;
            }
            catch (Exception e) { LogContext.GetLogger().Print.Error(e); return false; }
        }
    }
}
