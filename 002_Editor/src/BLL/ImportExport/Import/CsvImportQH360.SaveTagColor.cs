/*
 * Turns a JSON list of tag colour and name pairs into a JSON list of tab UUIDs. Each colour is
 * matched against a per-instance cache of tabs (existingTabs). The cache is loaded from the task's
 * database on first use and grows as new tabs are inserted. In Replace mode a matched tab is
 * renamed. An unmatched colour creates a new tab.
 */
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO.Compression;
using System.Linq;
using Editor.Domain.Common.Export;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Import
{
    public partial class CsvImportQH360
    {
        /// <summary>
        /// 根据标签序列化JSON，按颜色查找匹配的标签，如果找不到，创建新标签
        /// </summary>
        /// <param name="val">如：“[{"TabColor":16357711,"TabName":"test"}]”，序列化为：List<TabNameAndTagColor>对象</param>
        private string SaveTagColor(string val)
        {
            // UUIDs are collected in input order, one per entry. A null, blank or empty input
            // returns the serialized empty list.
            List<string> lstUUID = new List<string>();
            Factory.DBHelper helper = new DBHelper(taskCommand.Key);
            // The reload also runs whenever the cache is empty, so an empty tab table is queried
            // again on each call.
            if (existingTabs == null || existingTabs.Count<= 0)
            {
                existingTabs = Editor.BLL.EditorDB.BTabs.GetList(helper.Conn, null);
            }
            // 例如：“[{"TabColor":16357711,"TabName":"test"}]”
            if (!string.IsNullOrWhiteSpace(val))
            {
                List<TabNameAndTagColor> listColors = Pro.Common.MyJson.Deserialize<List<TabNameAndTagColor>>(val);
                if (listColors != null && listColors.Count > 0)
                {
                    
                    foreach (TabNameAndTagColor _val in listColors)
                    {
                        // Matching uses colour only and takes the first hit; the incoming name is
                        // not compared.
                        var tmp = existingTabs.Find(x => x.TagColor == _val.TabColor);
                        if (tmp != null)
                        {
                            if (selectResult.Setting.TagKeywordOpt
                                == TagKeywordOperat.Replace)
                            {
                                // The update targets every row with this colour and writes only
                                // the TabsName column.
                                Editor.BLL.EditorDB.BTabs.Update(helper.Conn,
                                    new List<SqlWhere>() //WhereKV
                                {
                                    new SqlWhere()
                                    {
                                      TableName=JW_Tabs.TableName,
                                       ColumnName= nameof(JW_Tabs.TagColor),
                                       Value=tmp.TagColor,
                                       Connection = ESqlConnectionSign.OR, Search = ESqlSearchSign.Equal,                                   
                                    }
                                },
                                    new List<MTabs>()
                                    {
                                        new MTabs() { TagColor =tmp.TagColor, TabsName=_val.TabName}
                                    },
                                    new[] { nameof(JW_Tabs.TabsName) });
                                Factory.TabsFactory.SaveTabName(taskCommand.Key, tmp.UUID, _val.TabName);
                            }
                            // The UUID is returned whether or not the tab was renamed.
                            lstUUID.Add(tmp.UUID.ToString());
                        }
                        else
                        {
                            // 数据库中没有，补充进去
                            tmp = new MTabs();
                            tmp.TagColor = _val.TabColor;
                            tmp.TabsName = _val.TabName;
                            BTabs.InsertTab(taskCommand.Key, ref tmp);

                            // Caching the new tab means a repeated colour reuses it. For example,
                            // entries colour 5 "a" then colour 5 "b" insert one tab and return its
                            // UUID twice.
                            existingTabs.Add(tmp);
                            lstUUID.Add(tmp.UUID.ToString());
                        }
                    }// foreach
                }
            }// if (!string.IsNullOrWhiteSpace(val))
            return MyJson.SerializeObject(lstUUID);
        }

    }
}
