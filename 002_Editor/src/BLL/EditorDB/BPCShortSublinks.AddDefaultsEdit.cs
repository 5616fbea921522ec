/*
 * Holds two static helpers for MPCShortSublinks objects, one that stamps the default values a
 * newly added record needs and one that copies a caller-chosen set of properties from one object
 * onto another by property name. Neither method returns a value or rethrows; any exception is
 * caught and written to the log, so callers get no signal of failure. The helpers share no state
 * and can be called in any order, but SetAddDefaultBase overwrites the identity, status, tag and
 * time fields, so calling it after Edit discards any values Edit copied into those fields.
 */
using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Data;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        /// <summary>
        /// 创建新数据时将属性值赋默认值(重要)。
        /// </summary>
        /// <param name="aKey">分区键。</param>
        /// <param name="aSource">新数据对象。</param>
        public static void SetAddDefaultBase(DBKey aKey, MPCShortSublinks aSource)
        {
            // Fields are assigned one by one, so if a later step throws (for example the GUID
            // factory), the earlier assignments stay on the object and the error is only logged.
            try
            {
                // A null source is skipped silently, with nothing logged.
                if (aSource != null)
                {
                    // The UUID comes from the GUID factory for the given partition key, while ID
                    // is forced to 0 whatever the caller had placed in it.
                    aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;

                    // Both status counters start at 0 on every new record.
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    // OnlineStatus starts at None and LocalStatus starts as an empty string rather
                    // than null.
                    aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    // Tag and its Bak copy are set to the same Add value, so a fresh record starts
                    // with the two in agreement.
                    aSource.Tag = Domain.CommEnum.ETagType.Add;
                    aSource.TagBak = Domain.CommEnum.ETagType.Add;
                    // Cause is cleared to an empty string, and properties not listed here (plan,
                    // group, Pause, Repeat, the Text and Url fields) keep whatever the caller set.
                    aSource.Cause = string.Empty;
                    // DateTime.Now gives local machine time, not UTC.
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 修改全部数据。
        /// </summary>
        /// <param name="aSource">源数据对象。</param>
        /// <param name="aValue">需要更新的数据对象。</param>
        /// <param name="aValueColumns">需要更新的数据属性名称。(重要)</param>
        public static void Edit(MPCShortSublinks aSource, MPCShortSublinks aValue, params string[] aValueColumns)
        {
            // Properties are copied in the order they are named, so an exception partway through
            // leaves the earlier ones already copied and is only logged.
            try
            {
                // If either object is null nothing is copied and nothing is logged; a null
                // aValueColumns array makes the foreach throw, which the catch below logs.
                if (aSource != null && aValue != null)
                {
                    // Only the named properties move; for example Edit(a, b, "Text1", "Url1") sets
                    // a.Text1 and a.Url1 from b and leaves the rest of a untouched. An empty list
                    // copies nothing, and a repeated name just copies the same value again.
                    foreach (var aItem in aValueColumns)
                    {
                        // The switch compares strings exactly and case-sensitively, so "text1"
                        // matches no case and goes to the default branch.
                        switch (aItem)
                        {
                            // The identity fields UUID and ID are copied like any other property
                            // when named; nothing here keeps them from being overwritten.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            // Plan and group references each have a UUID and an ID property, and
                            // each must be named separately to be copied.
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            // Each property with a Bak counterpart is a separate name, so naming
                            // "Pause" copies only Pause and leaves PauseBak as it was.
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            // Text and Url properties run from 1 to 10, each with its own Bak
                            // property, giving forty separate names in this block.
                            case "Text1":
                                aSource.Text1 = aValue.Text1;
                                break;
                            case "Text1Bak":
                                aSource.Text1Bak = aValue.Text1Bak;
                                break;
                            case "Url1":
                                aSource.Url1 = aValue.Url1;
                                break;
                            case "Url1Bak":
                                aSource.Url1Bak = aValue.Url1Bak;
                                break;
                            case "Text2":
                                aSource.Text2 = aValue.Text2;
                                break;
                            case "Text2Bak":
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case "Url2":
                                aSource.Url2 = aValue.Url2;
                                break;
                            case "Url2Bak":
                                aSource.Url2Bak = aValue.Url2Bak;
                                break;
                            case "Text3":
                                aSource.Text3 = aValue.Text3;
                                break;
                            case "Text3Bak":
                                aSource.Text3Bak = aValue.Text3Bak;
                                break;
                            case "Url3":
                                aSource.Url3 = aValue.Url3;
                                break;
                            case "Url3Bak":
                                aSource.Url3Bak = aValue.Url3Bak;
                                break;
                            case "Text4":
                                aSource.Text4 = aValue.Text4;
                                break;
                            case "Text4Bak":
                                aSource.Text4Bak = aValue.Text4Bak;
                                break;
                            case "Url4":
                                aSource.Url4 = aValue.Url4;
                                break;
                            case "Url4Bak":
                                aSource.Url4Bak = aValue.Url4Bak;
                                break;
                            case "Text5":
                                aSource.Text5 = aValue.Text5;
                                break;
                            case "Text5Bak":
                                aSource.Text5Bak = aValue.Text5Bak;
                                break;
                            case "Url5":
                                aSource.Url5 = aValue.Url5;
                                break;
                            case "Url5Bak":
                                aSource.Url5Bak = aValue.Url5Bak;
                                break;
                            case "Text6":
                                aSource.Text6 = aValue.Text6;
                                break;
                            case "Text6Bak":
                                aSource.Text6Bak = aValue.Text6Bak;
                                break;
                            case "Url6":
                                aSource.Url6 = aValue.Url6;
                                break;
                            case "Url6Bak":
                                aSource.Url6Bak = aValue.Url6Bak;
                                break;
                            case "Text7":
                                aSource.Text7 = aValue.Text7;
                                break;
                            case "Text7Bak":
                                aSource.Text7Bak = aValue.Text7Bak;
                                break;
                            case "Url7":
                                aSource.Url7 = aValue.Url7;
                                break;
                            case "Url7Bak":
                                aSource.Url7Bak = aValue.Url7Bak;
                                break;
                            case "Text8":
                                aSource.Text8 = aValue.Text8;
                                break;
                            case "Text8Bak":
                                aSource.Text8Bak = aValue.Text8Bak;
                                break;
                            case "Url8":
                                aSource.Url8 = aValue.Url8;
                                break;
                            case "Url8Bak":
                                aSource.Url8Bak = aValue.Url8Bak;
                                break;
                            case "Text9":
                                aSource.Text9 = aValue.Text9;
                                break;
                            case "Text9Bak":
                                aSource.Text9Bak = aValue.Text9Bak;
                                break;
                            case "Url9":
                                aSource.Url9 = aValue.Url9;
                                break;
                            case "Url9Bak":
                                aSource.Url9Bak = aValue.Url9Bak;
                                break;
                            case "Text10":
                                aSource.Text10 = aValue.Text10;
                                break;
                            case "Text10Bak":
                                aSource.Text10Bak = aValue.Text10Bak;
                                break;
                            case "Url10":
                                aSource.Url10 = aValue.Url10;
                                break;
                            case "Url10Bak":
                                aSource.Url10Bak = aValue.Url10Bak;
                                break;
                            // Edit never sets LastUpdateTime on its own; the timestamp changes
                            // only when "LastUpdateTime" is in the list, unlike SetAddDefaultBase,
                            // which always stamps it.
                            case "Cause":
                                aSource.Cause = aValue.Cause;
                                break;
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // Unknown names are ignored without logging, so a misspelled property
                            // name is dropped and no copy happens for it.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logged exception is not rethrown, so aSource may be left with only some of
                // the requested properties copied.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
