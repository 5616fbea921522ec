using App.Logging;
using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.Collections.Concurrent;
using Factory = Editor.BLL.Factory;
#pragma warning disable CS0169
namespace SeniorTemplateSync {
    internal partial class SeniorTemplateStatusImporter
    {
        /// <summary>
        /// This parses a keyword's review fields. Unlike the other item types it also reads
        /// Quality, but the writer methods shown here do not store Quality.
        /// </summary>
        private void g2xGz11J90(MKeyword data,SeniorTemplateSync.RecordSource datax)
        {
            try
            {
                foreach (App.Content.ContentItem item in datax.GetFields())
                {
                    switch (item.GetContent())
                    {
                        case "PlanID":
                            data.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            data.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            data.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            if (!_statusParser.TryGetOnlineStatus(EDataType.Keyword, item.Data, out EOnlineStatus onlineStatus))
                            {
                                // This continue belongs to the foreach, not the switch. An
                                // unrecognised status value skips only this field, so OnlineStatus
                                // keeps its default and the remaining fields are still read.
                                continue;//跳出本次循环
                            }
                            data.OnlineStatus = onlineStatus;
                            break;
                        case "Quality":
                            data.Quality = MyConvert.ToInt(item.Data);
                            break;
#if false // another version's field: the keyword, creative and phone tables have no Reason column
                        case "Reason":
                            data.Reason = item.Data;
                            break;
#endif
                        default:
                            break;
                    }
                }
            }
             catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller cannot tell a partly filled
                // model from a complete one.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        private bool B6dkDAFFpP(SeniorTemplateSync.RecordSource data,DbConnection dbConnection)
        {
            try
            {
                // The textual type of the record is mapped to an EDataType. That value picks which
                // table is updated.
                EDataType enumData = _statusParser.GetDataType(data.GetDataType());
                switch (enumData)
                {
                    // An unrecognised type, like any type without a case below, is treated as
                    // success so that one unsupported record does not fail the whole batch.
                    case EDataType.None:
                        return true;
                    case EDataType.Idea:
                        return qwNkFqP1a2(data, dbConnection);
                    case EDataType.Android:
                        return eB3kna32S0(data, dbConnection);
                    case EDataType.Ios:
                        return lmekfaiQts(data, dbConnection);
                    case EDataType.Phone:
                        return EFpkCxDVKy(data, dbConnection);
                    case EDataType.Sublink:
                        return UpdateSublink(data, dbConnection);
                    case EDataType.Highlight:
                        return UpdateHighlight(data, dbConnection);
                    case EDataType.SeniorCss:
                        return UpdateSeniorCss(data, dbConnection);
                    case EDataType.SeniorAndroid:
                        return UpdateSeniorAndroid(data, dbConnection);
                    case EDataType.SeniorImgLink:
                        return UpdateSeniorImgLink(data, dbConnection);
                    case EDataType.SeniorBooking:
                        return UpdateSeniorBookingStatus(data, dbConnection);
                    case EDataType.SeniorDetail:
                        return UpdateSeniorDetailStatus(data, dbConnection);
                    case EDataType.SeniorIos:
                        return UpdateSeniorIosStatus(data, dbConnection);
                    case EDataType.SeniorIosMulti:
                        return UpdateSeniorIosMultiStatus(data, dbConnection);
                    case EDataType.SeniorHunter:
                        return UpdateSeniorHunterStatus(data, dbConnection);
                    case EDataType.SeniorPanorama:
                        return UpdateSeniorPanorama(data, dbConnection);
                    case EDataType.SeniorHolography:
                        return UpdateSeniorHolography(data, dbConnection);
                    case EDataType.SeniorCard:
                        return UpdateSeniorCard(data, dbConnection);
                    case EDataType.SeniorHotspotGuide:
                        return UpdateSeniorHotspotGuide(data, dbConnection);
                    case EDataType.SeniorGoodsWindow:
                        return UpdateSeniorGoodsWindow(data, dbConnection);
                    case EDataType.SeniorArticleDetail:
                        return UpdateSeniorArticleDetail(data, dbConnection);
                    case EDataType.SeniorAndroidDetail:
                        return UpdateSeniorAndroidDetail(data, dbConnection);
                    case EDataType.SeniorIosDetail:
                        return UpdateSeniorIosDetail(data, dbConnection);
#if false // another product's data type: no handler of it in any piece
                    case EDataType.edtSearch_DefaultADD_Pad:
                        return NCPkTCXOev(data, dbConnection);
#endif
#if false // another product's data type: no handler of it in any piece
                    case EDataType.edtSearch_DefaultADD_PadIOS:
                        return CNwkp8RNDE(data, dbConnection);
#endif
#if false // another product's data type: no handler of it in any piece
                    case EDataType.edtVal_DefaultADD_PC:
                        return TBikBXJPgZ(data, dbConnection);
#endif
#if false // another product's data type: no handler of it in any piece
                    case EDataType.edtVal_DefaultADD_Phone:
                        return LRnk8c2l30(data, dbConnection);
#endif
                    case EDataType.SeniorHeaderAtlas:
                        return YrMkMgaODW(data, dbConnection);
                    case EDataType.SeniorGoodsCardSubChain:
                        return vTSk7CcAQB(data, dbConnection);
                    case EDataType.SeniorGoodsCardSlogan:
                        return cddkU8qHE8(data, dbConnection);
                    case EDataType.SeniorSupremeGoods:
                        return jpTkE0g9GP(data, dbConnection);
                    case EDataType.SeniorTagText:
                        return UpdateSeniorTagTextStatus(data, dbConnection);
                    case EDataType.SeniorTagAbstract:
                        return UpdateSeniorTagAbstractStatus(data, dbConnection);
                    case EDataType.SeniorSubChain:
                        return UpdateSeniorSubChainStatus(data, dbConnection);
                    case EDataType.SeniorAtlas:
                        return UpdateSeniorAtlasStatus(data, dbConnection);
                    case EDataType.SeniorNavigationSupremacy:
                        return UpdateSeniorNavigationSupremacyStatus(data, dbConnection);
                    case EDataType.SeniorAndroidMultiSupremacy:
                        return ccudOfJZfD(data, dbConnection);
                    case EDataType.SeniorIosMultiSupremacy:
                        return jhadwi65mI(data, dbConnection);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Only exceptions thrown while mapping the type or inside a handler make this
                // return false. Every handler catches its own exceptions, so in practice this
                // mainly covers the mapping step.
                return false;
            }
        }
        /// <summary>
        /// This applies one ad-text review result: it parses the result, skips it if its plan or
        /// group is unknown, updates OnlineStatus and Reason by ID, then reports progress.
        /// </summary>
        private bool qwNkFqP1a2(SeniorTemplateSync.RecordSource data,DbConnection dbConnection)//创意
        {
            try
            {
                MIdea info = new MIdea();
                OaJkRlIwyf(info, data);
                // An item whose plan is not in _plans is skipped. It returns true so the
                // caller counts it as handled rather than failed. No database write and no
                // progress notification happen for it.
                if (!_plans.ContainsKey(info.PlanID))
                {
                    return true;
                }
                // This check runs after the plan check, so an item must be known at both plan and
                // group level before it is written. A missing group is also a silent success.
                if (!_groups.ContainsKey(info.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The update command is built once for each data type and reused for every later
                // item of that type. It stays bound to the connection passed in when it was first
                // created. A later call with a different dbConnection still runs on that first
                // connection.
                if (_updateCommands.ContainsKey(EDataType.Idea))
                {
                    command = _updateCommands[EDataType.Idea];
                }
                else
                {
                    List<SqlWhere> where = new List<SqlWhere>();
                    // The ID value of 0 is only a placeholder used to create the WHERE parameter.
                    // The real ID is set on each call below, before execution.
                    SqlWhere singleWhere = Factory.DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    where.Add(singleWhere);
                    string[] filed = new string[] { "OnlineStatus" };
                    command = Factory.DalFactory.EditorDB.Idea.GetUpdateCommand(dbConnection, where, filed);
                    _updateCommands[EDataType.Idea] = command;
                }
                // All three parameters are set on every call because the command is shared. If one
                // were skipped, it would keep the value left by the previous item.
                Factory.DalFactory.EditorDB.Idea.SetParameter(command, "ID", info.ID);
                // The status is stored as its integer value, so reordering the EOnlineStatus
                // members would change the meaning of rows already stored.
                Factory.DalFactory.EditorDB.Idea.SetParameter(command, "OnlineStatus", (int)info.OnlineStatus);
                // Reason is written as received. If no Reason field arrived, the model's default
                // value overwrites whatever was stored before.
#if false // another version's field: the keyword, creative and phone tables have no Reason column
                Factory.DalFactory.EditorDB.Idea.SetParameter(command, "Reason", info.Reason);
#endif
                Factory.DalFactory.EditorDB.Idea.ExecuteNonQuery(command);
                // Progress is reported only after the update has executed, so skipped or failed
                // items never advance the count.
                _progressCallback.Invoke(_processedCount, _totalCount, EDataType.Idea);
                return true;
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A failure in the lookup, the parameter binding or the execution is logged and
                // returned as false. Any exception thrown by the progress callback also ends up
                // here.
                return false;
            }
        }
        /// <summary>
        /// This copies the named fields of an ad-text review result into the model. Field names are
        /// matched exactly and case-sensitively, and unknown names are ignored. If the same name
        /// appears twice, the later value wins.
        /// </summary>
        private void OaJkRlIwyf(MIdea data,SeniorTemplateSync.RecordSource datax)
        {
            try
            {
                foreach (App.Content.ContentItem item in datax.GetFields())
                {
                    switch (item.GetContent())
                    {
                        case "PlanID":
                            data.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            data.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            data.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // The data type is passed in because the same raw status text may map
                            // differently for each item type.
                            if (!_statusParser.TryGetOnlineStatus(EDataType.Idea, item.Data, out EOnlineStatus onlineStatus))
                            {
                                continue;
                            }
                            data.OnlineStatus = onlineStatus;
                            break;
#if false // another version's field: the keyword, creative and phone tables have no Reason column
                        case "Reason":
                            data.Reason = item.Data;
                            break;
#endif
                        default:
                            break;
                    }
                }
            }
             catch (Exception ex)
            {
                // A conversion error stops parsing partway. The model keeps the fields read so
                // far, and the caller still runs its plan and group checks on it.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// This is the same flow as the ad-text handler, applied to the Android app table and its
        /// own cached command.
        /// </summary>
        private bool eB3kna32S0(SeniorTemplateSync.RecordSource data,DbConnection dbConnection)//安卓
        {
            try
            {
                MAndroid info = new MAndroid();
                nFUkHwCks4(info, data);
                // An unknown plan means a skip that still counts as success.
                if (!_plans.ContainsKey(info.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(info.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The command is cached under edtAndroid, separate from the other types, because
                // each table needs its own UPDATE statement.
                if (_updateCommands.ContainsKey(EDataType.Android))
                {
                    command = _updateCommands[EDataType.Android];
                }
                else
                {
                    List<SqlWhere> where = new List<SqlWhere>();
                    SqlWhere singleWhere = Factory.DalFactory.EditorDB.Android.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    where.Add(singleWhere);
                    string[] filed = new string[] { "OnlineStatus", "Reason" };
                    command = Factory.DalFactory.EditorDB.Android.GetUpdateCommand(dbConnection, where, filed);
                    _updateCommands[EDataType.Android] = command;
                }
                // Rebinding every parameter prevents the previous Android item's values from
                // leaking into this one.
                Factory.DalFactory.EditorDB.Android.SetParameter(command, "ID", info.ID);
                Factory.DalFactory.EditorDB.Android.SetParameter(command, "OnlineStatus", (int)info.OnlineStatus);
                Factory.DalFactory.EditorDB.Android.SetParameter(command, "Reason", info.Reason);
                Factory.DalFactory.EditorDB.Android.ExecuteNonQuery(command);
                // The progress notification is tagged with the item type so listeners can count
                // each kind separately.
                _progressCallback.Invoke(_processedCount, _totalCount, EDataType.Android);
                return true;
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// This parses an Android review result. Missing fields stay at the model defaults; for
        /// example, an absent ID updates whichever row has the model's default ID.
        /// </summary>
        private void nFUkHwCks4(MAndroid data,SeniorTemplateSync.RecordSource datax)
        {
            try
            {
                foreach (App.Content.ContentItem item in datax.GetFields())
                {
                    switch (item.GetContent())
                    {
                        case "PlanID":
                            data.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            data.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            data.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            // A status that cannot be mapped for edtAndroid leaves OnlineStatus at
                            // its default.
                            if (!_statusParser.TryGetOnlineStatus(EDataType.Android, item.Data, out EOnlineStatus onlineStatus))
                            {
                                continue;
                            }
                            data.OnlineStatus = onlineStatus;
                            break;
                        case "Reason":
                            data.Reason = item.Data;
                            break;
                        default:
                            break;
                    }
                }
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// This is the same flow applied to the iOS app table.
        /// </summary>
        private bool lmekfaiQts(SeniorTemplateSync.RecordSource data,DbConnection dbConnection)//IOS
        {
            try
            {
                MIos info = new MIos();
                pyfkamaD4O(info, data);
                // A skipped iOS item is reported as handled and is not counted in progress.
                if (!_plans.ContainsKey(info.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(info.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The iOS command is cached under edtIos and reused for the lifetime of the cache.
                if (_updateCommands.ContainsKey(EDataType.Ios))
                {
                    command = _updateCommands[EDataType.Ios];
                }
                else
                {
                    List<SqlWhere> where = new List<SqlWhere>();
                    SqlWhere singleWhere = Factory.DalFactory.EditorDB.Ios.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    where.Add(singleWhere);
                    string[] filed = new string[] { "OnlineStatus", "Reason" };
                    command = Factory.DalFactory.EditorDB.Ios.GetUpdateCommand(dbConnection, where, filed);
                    _updateCommands[EDataType.Ios] = command;
                }
                // Parameters are rebound for every item because the command is shared.
                Factory.DalFactory.EditorDB.Ios.SetParameter(command, "ID", info.ID);
                Factory.DalFactory.EditorDB.Ios.SetParameter(command, "OnlineStatus", (int)info.OnlineStatus);
                Factory.DalFactory.EditorDB.Ios.SetParameter(command, "Reason", info.Reason);
                Factory.DalFactory.EditorDB.Ios.ExecuteNonQuery(command);
                _progressCallback.Invoke(_processedCount, _totalCount, EDataType.Ios);
                return true;
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// This parses an iOS review result. Parse errors are logged, and the partly filled model
        /// is still used by the caller.
        /// </summary>
        private void pyfkamaD4O(MIos data,SeniorTemplateSync.RecordSource datax)
        {
            try
            {
                foreach (App.Content.ContentItem item in datax.GetFields())
                {
                    switch (item.GetContent())
                    {
                        case "PlanID":
                            data.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "GroupID":
                            data.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "ID":
                            data.ID = MyConvert.ToLong(item.Data);
                            break;
                        case "OnlineStatus":
                            if (!_statusParser.TryGetOnlineStatus(EDataType.Ios, item.Data, out EOnlineStatus onlineStatus))
                            {
                                continue;
                            }
                            data.OnlineStatus = onlineStatus;
                            break;
                        case "Reason":
                            data.Reason = item.Data;
                            break;
                        default:
                            break;
                    }
                }
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// This is the same flow applied to the phone-number table.
        /// </summary>
        private bool EFpkCxDVKy(SeniorTemplateSync.RecordSource data,DbConnection dbConnection)//手机
        {
            try
            {
                MPhone info = new MPhone();
                CopyPhoneData(info, data);
                // Unknown plans and groups are skipped with a success result.
                if (!_plans.ContainsKey(info.PlanID))
                {
                    return true;
                }
                if (!_groups.ContainsKey(info.GroupID))
                {
                    return true;
                }
                DbCommand command = null;
                // The phone command is cached under edtPhone and built on first use.
                if (_updateCommands.ContainsKey(EDataType.Phone))
                {
                    command = _updateCommands[EDataType.Phone];
                }
                else
                {
                    List<SqlWhere> where = new List<SqlWhere>();
                    SqlWhere singleWhere = Factory.DalFactory.EditorDB.Phone.GetWhereEqual(ESqlConnectionSign.And, "ID", 0L);
                    where.Add(singleWhere);
                    string[] filed = new string[] { "OnlineStatus" };
                    command = Factory.DalFactory.EditorDB.Phone.GetUpdateCommand(dbConnection, where, filed);
                    _updateCommands[EDataType.Phone] = command;
                }
                // The ID parameter decides which row is updated. If no ID was parsed, the model's
                // default value is used.
                Factory.DalFactory.EditorDB.Phone.SetParameter(command, "ID", info.ID);
                Factory.DalFactory.EditorDB.Phone.SetParameter(command, "OnlineStatus", (int)info.OnlineStatus);
#if false // another version's field: the keyword, creative and phone tables have no Reason column
                Factory.DalFactory.EditorDB.Phone.SetParameter(command, "Reason", info.Reason);
#endif
                Factory.DalFactory.EditorDB.Phone.ExecuteNonQuery(command);
                // Progress is reported only after a phone row has been updated.
                _progressCallback.Invoke(_processedCount, _totalCount, EDataType.Phone);
                return true;
            }
             catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
