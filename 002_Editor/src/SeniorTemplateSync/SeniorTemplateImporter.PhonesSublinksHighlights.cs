using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Pro.Common;
using System.Runtime.CompilerServices;
using AppLogging;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// 更新电话数据里。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SavePhone(RecordSource record, DbConnection connection)
        {
            // Skipped records still return true, so an unknown plan or group is not counted as a
            // failure. Only an exception yields false, and that exception has already been logged
            // here.
            try
            {
                var phone = new MPhone();
                BPhone.SetAddDefaultBase(this.command.Key, phone);
                FillPhone(phone, record);

                //检查计划映射。
                if (!this.planCache.ContainsKey(phone.PlanID))
                {
                    // The plan lookup can only run after FillPhone, because PlanID comes from the
                    // record's columns. If no plan column was read, the default PlanID from
                    // SetAddDefault is what gets looked up.
                    return true;
                }
                //检查分组映射。
                if (!this.groupCache.ContainsKey(phone.GroupID))
                {
                    // Progress is not reported for a skipped record. The callback below runs only
                    // after a successful insert.
                    return true;
                }

                //数据赋值并且更新。
                phone.PlanUUID = this.planCache[phone.PlanID].UUID;
                phone.GroupUUID = this.groupCache[phone.GroupID].UUID;
                // The UUIDs are taken from the cached plan and group entries, so the stored row
                // links to the local plan and group rather than to the source IDs alone.
                phone.Tag = ETagType.Default;

                //更新不符合规范的数据。
                BPhone.UpdateRepeat(phone);
                //更新备用方案。
                BPhone.UpdateBak(phone);

                // One insert command per data type is created on the first record and reused
                // afterwards. Only its parameters change per row. The cached command stays bound
                // to the connection passed on that first call.
                DbCommand dCommand = null;
                //检查缓存数据里是否存在插入指令。
                if (insertCommands.ContainsKey(EDataType.Phone))
                {
                    dCommand = insertCommands[EDataType.Phone];
                }
                else
                {
                    dCommand = DalFactory.EditorDB.Phone.GetInsertCommand(connection);
                    // The cache key is the data type, so later records of the same type reuse this
                    // command even if a different connection is passed in.
                    insertCommands[EDataType.Phone] = dCommand;
                }
                //插入数据。
                DalFactory.EditorDB.Phone.SetParameter(dCommand, phone);
                DalFactory.EditorDB.Phone.ExecuteNonQuery(dCommand);

                // this.processedCount and this.totalCount are passed as they stand. This method does not
                // change them.
                this.progress(this.processedCount, this.totalCount, EDataType.Phone);
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新电话数据里分布式存储的列数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillPhone(MPhone phone, RecordSource record)
        {
            // Any exception inside the loop is logged and passed on, so SavePhone does not
            // insert the partly filled object.
            try
            {
                // Column order does not matter. Each recognised name sets one field, and
                // unrecognised names are ignored. If a name appears twice, the later value wins.
                foreach (var oColumn in record.GetFields())
                {
                    var name = oColumn.GetContent();
                    if (name == StringTable.StringTable.Get(117934))//PlanID
                    {
                        // The plan ID is needed later for the plan lookup in SavePhone.
                        phone.PlanID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117916))//GroupID
                    {
                        phone.GroupID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117908))//ID
                    {
                        phone.ID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(141842))//Template_Phone
                    {
                        // An empty or null template column leaves TelPhone at its default rather
                        // than clearing it. Deserialisation is skipped entirely in that case.
                        if (string.IsNullOrEmpty(oColumn.Data))
                            continue;
                        var ti = MyJson.Deserialize<Template_Phone>(oColumn.Data);
                        // If the JSON yields null, the column is ignored in the same way as an
                        // empty one.
                        if (ti == null) continue;
                        phone.Num = ti.tel_phone;
                    }
#if false // fields of another version: the phone and sublink models have no such property
                    else if (name == StringTable.StringTable.Get(141914))//ImageLibRelations
                    {
                        phone.ImageLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(141986))//AppLibRelations
                    {
                        phone.AppLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(142058))//PhoneLibRelations
                    {
                        phone.PhoneLibRelations = oColumn.Data;
                    }
#endif
                    else if (name == StringTable.StringTable.Get(141452))//Pause
                    {
                        EPause oPause;
                        // If the value cannot be parsed, Pause keeps the value set by
                        // SetAddDefault instead of being overwritten with an invalid state.
                        if (!enumParser.ParsePause(oColumn.Data, out oPause))
                            continue;
                        phone.Pause = oPause;
                    }
                    else if (name == StringTable.StringTable.Get(136814))//OnlineStatus
                    {
                        EOnlineStatus oOnlineStatus;
                        // Parsing of the online status depends on the data type, so ePhone is
                        // passed here. The other Fill methods pass their own type.
                        if (!enumParser.TryGetOnlineStatus(EDataType.Phone, oColumn.Data, out oOnlineStatus))
                            continue;
                        phone.OnlineStatus = oOnlineStatus;
                    }
#if false // fields of another version: the phone and sublink models have no such property
                    else if (name == StringTable.StringTable.Get(136954))//Reason
                    {
                        phone.Reason = oColumn.Data;
                    }
#endif
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 更新计划落地页的推广链接分布式存储的列数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSublink(RecordSource record, DbConnection connection)
        {
            // This follows the same flow as SavePhone: fill, skip if the plan or group is unknown,
            // map the UUIDs, normalise, insert, then report progress.
            try
            {
                var sublink = new MSublink();
                BSublink.SetAddDefaultBase(this.command.Key, sublink);
                // PlanID and GroupID come from the record. They must be filled before the lookups
                // below.
                FillSublink(sublink, record);

                //检查计划映射。
                if (!this.planCache.ContainsKey(sublink.PlanID))
                {
                    return true;
                }
                //检查分组映射。
                if (!this.groupCache.ContainsKey(sublink.GroupID))
                {
                    return true;
                }

                //数据赋值并且更新。
                sublink.PlanUUID = this.planCache[sublink.PlanID].UUID;
                sublink.GroupUUID = this.groupCache[sublink.GroupID].UUID;
                sublink.Tag = ETagType.Default;
                
                //更新不符合规范的数据。
                BSublink.UpdateRepeat(sublink);
                //更新备用方案。
                BSublink.UpdateBak(sublink);

                DbCommand dCommand = null;
                //检查缓存数据里是否存在插入指令。
                if (insertCommands.ContainsKey(EDataType.Sublink))
                {
                    dCommand = insertCommands[EDataType.Sublink];
                }
                else
                {
                    dCommand = DalFactory.EditorDB.Sublink.GetInsertCommand(connection);
                    // The sublink insert command is cached under eSublink and reused for every
                    // later sublink record.
                    insertCommands[EDataType.Sublink] = dCommand;
                }
                //插入数据。
                DalFactory.EditorDB.Sublink.SetParameter(dCommand, sublink);
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(dCommand);

                this.progress(this.processedCount, this.totalCount, EDataType.Sublink);
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新计划落地页的推广链接分布式存储的列数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillSublink(MSublink sublink, RecordSource record)
        {
            // Exceptions are logged and passed on, so the caller does not save a partly filled
            // object.
            try
            {
                foreach (var oColumn in record.GetFields())
                {
                    var name = oColumn.GetContent();
                    if (name == StringTable.StringTable.Get(117934))//PlanID
                    {
                        sublink.PlanID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117916))//GroupID
                    {
                        sublink.GroupID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117908))//ID
                    {
                        sublink.ID = MyConvert.ToLong(oColumn.Data);
                    }
#if false // fields of another version: the phone and sublink models have no such property
                    else if (name == StringTable.StringTable.Get(141842))//Template_Sublink
                    {
                        // An empty template column leaves all eight subpath fields at their
                        // defaults.
                        if (string.IsNullOrEmpty(oColumn.Data))
                            continue;
                        var ti = MyJson.Deserialize<Template_Sublink>(oColumn.Data);
                        if (ti == null) continue;
                        // The four text and URL pairs are copied one to one from the deserialised
                        // template. Any value missing from the JSON comes through as whatever the
                        // deserialiser leaves in that field.
                        sublink.SubpathText1 = ti.subpath_text_1;
                        sublink.SubpathText2 = ti.subpath_text_2;
                        sublink.SubpathText3 = ti.subpath_text_3;
                        sublink.SubpathText4 = ti.subpath_text_4;
                        sublink.SubpathUrl1 = ti.subpath_url_1;
                        sublink.SubpathUrl2 = ti.subpath_url_2;
                        sublink.SubpathUrl3 = ti.subpath_url_3;
                        sublink.SubpathUrl4 = ti.subpath_url_4;
                    }
                    else if (name == StringTable.StringTable.Get(141914))//ImageLibRelations
                    {
                        sublink.ImageLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(141986))//AppLibRelations
                    {
                        sublink.AppLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(142058))//PhoneLibRelations
                    {
                        sublink.PhoneLibRelations = oColumn.Data;
                    }
#endif
                    else if (name == StringTable.StringTable.Get(141452))//Pause
                    {
                        EPause oPause;
                        if (!enumParser.ParsePause(oColumn.Data, out oPause))
                            continue;
                        sublink.Pause = oPause;
                    }
                    else if (name == StringTable.StringTable.Get(136814))//OnlineStatus
                    {
                        EOnlineStatus oOnlineStatus;
                        // eSublink selects the sublink-specific parsing of the online status.
                        if (!enumParser.TryGetOnlineStatus(EDataType.Sublink, oColumn.Data, out oOnlineStatus))
                            continue;
                        sublink.OnlineStatus = oOnlineStatus;
                    }
#if false // fields of another version: the phone and sublink models have no such property
                    else if (name == StringTable.StringTable.Get(136954))//Reason
                    {
                        sublink.Reason = oColumn.Data;
                    }
#endif
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 更新高亮内容里。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveHighlight(RecordSource record, DbConnection connection)
        {
            // This follows the same flow as SavePhone, applied to highlight records.
            try
            {
                var highlight = new MHighlight();
                BHighlight.SetAddDefault(this.command.Key, highlight);
                // The IDs used for the mapping checks come from this fill step.
                FillHighlight(highlight, record);

                //检查计划映射。
                if (!this.planCache.ContainsKey(highlight.PlanID))
                {
                    return true;
                }
                //检查分组映射。
                if (!this.groupCache.ContainsKey(highlight.GroupID))
                {
                    return true;
                }

                //数据赋值并且更新。
                highlight.PlanUUID = this.planCache[highlight.PlanID].UUID;
                highlight.GroupUUID = this.groupCache[highlight.GroupID].UUID;
                highlight.Tag = ETagType.Default;
               
                //更新不符合规范的数据。
                BHighlight.UpdateRepeat(highlight);
                //更新备用方案。
                BHighlight.UpdateBak(highlight);

                DbCommand dCommand = null;
                //检查缓存数据里是否存在插入指令。
                if (insertCommands.ContainsKey(EDataType.Highlight))
                {
                    dCommand = insertCommands[EDataType.Highlight];
                }
                else
                {
                    dCommand = DalFactory.EditorDB.Highlight.GetInsertCommand(connection);
                    // The highlight insert command is cached under eHighlight for reuse by later
                    // highlight records.
                    insertCommands[EDataType.Highlight] = dCommand;
                }
                //插入数据。
                DalFactory.EditorDB.Highlight.SetParameter(dCommand, highlight);
                DalFactory.EditorDB.Highlight.ExecuteNonQuery(dCommand);

                this.progress(this.processedCount, this.totalCount, EDataType.Highlight);
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新高亮内容分布式存储的列数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillHighlight(MHighlight highlight, RecordSource record)
        {
            // Exceptions are logged and passed on, so a partly filled highlight does not reach
            // the insert in SaveHighlight.
            try
            {
                foreach (var oColumn in record.GetFields())
                {
                    var name = oColumn.GetContent();
                    if (name == StringTable.StringTable.Get(117934))//PlanID
                    {
                        highlight.PlanID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117916))//GroupID
                    {
                        highlight.GroupID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(117908))//ID
                    {
                        highlight.ID = MyConvert.ToLong(oColumn.Data);
                    }
                    else if (name == StringTable.StringTable.Get(141842))//Template_Highlight
                    {
                        // An empty or null template column leaves LogoImg unchanged.
                        if (string.IsNullOrEmpty(oColumn.Data))
                            continue;
                        var ti = MyJson.Deserialize<Template_Highlight>(oColumn.Data);
                        if (ti == null) continue;
                        highlight.LogoImg = ti.logo_img;
                    }
                    else if (name == StringTable.StringTable.Get(141914))//ImageLibRelations
                    {
                        highlight.ImageLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(141986))//AppLibRelations
                    {
                        highlight.AppLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(142058))//PhoneLibRelations
                    {
                        highlight.PhoneLibRelations = oColumn.Data;
                    }
                    else if (name == StringTable.StringTable.Get(141452))//Pause
                    {
                        EPause oPause;
                        if (!enumParser.ParsePause(oColumn.Data, out oPause))
                            continue;
                        highlight.Pause = oPause;
                    }
                    else if (name == StringTable.StringTable.Get(136814))//OnlineStatus
                    {
                        EOnlineStatus oOnlineStatus;
                        // eHighlight selects the highlight-specific parsing of the online status.
                        if (!enumParser.TryGetOnlineStatus(EDataType.Highlight, oColumn.Data, out oOnlineStatus))
                            continue;
                        highlight.OnlineStatus = oOnlineStatus;
                    }
                    else if (name == StringTable.StringTable.Get(136954))//Reason
                    {
                        highlight.Reason = oColumn.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// 更新h5特色css库在数据里。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorCss(RecordSource record, DbConnection connection)
        {
            // This follows the same flow as the other Save methods, applied to CSS records.
            try
            {
                var seniorCss = new MSeniorCss();
                BSeniorCss.SetAddDefaultBase(this.command.Key, seniorCss);
                // FillSeniorCss must run first because the plan and group checks depend on the IDs
                // it reads.
                FillSeniorCss(seniorCss, record);

                //检查计划映射。
                if (!this.planCache.ContainsKey(seniorCss.PlanID))
                {
                    return true;
                }
                //检查分组映射。
                if (!this.groupCache.ContainsKey(seniorCss.GroupID))
                {
                    return true;
                }

                //数据赋值并且更新。
                seniorCss.PlanUUID = this.planCache[seniorCss.PlanID].UUID;
                seniorCss.GroupUUID = this.groupCache[seniorCss.GroupID].UUID;
                seniorCss.Tag = ETagType.Default;
                
                //更新不符合规范的数据。
                BSeniorCss.UpdateRepeat(seniorCss);
                //更新备用方案。
                BSeniorCss.UpdateBak(seniorCss);

                DbCommand dCommand = null;
                //检查缓存数据里是否存在插入指令。
                if (insertCommands.ContainsKey(EDataType.SeniorCss))
                {
                    // The CSS command is cached under eSenior, not under a CSS-named key. Any
                    // other use of eSenior in this cache would share this command.
                    dCommand = insertCommands[EDataType.SeniorCss];
                }
                else
                {
                    dCommand = DalFactory.EditorDB.SeniorCss.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorCss] = dCommand;
                }
                //插入数据。
                DalFactory.EditorDB.SeniorCss.SetParameter(dCommand, seniorCss);
                DalFactory.EditorDB.SeniorCss.ExecuteNonQuery(dCommand);

                // Progress is reported as eSenior, matching the cache key used above.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorCss);
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        
    }
}
