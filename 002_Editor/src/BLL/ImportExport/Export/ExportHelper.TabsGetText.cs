/*
 * Turns one column of a tab record into the text written to the export output. A known column
 * returns the matching field, with ID and UUID converted to text, and any other column returns an
 * empty string. A null record also returns an empty string, while an exception is logged and
 * returns null.
 */
using System;
using Editor.Domain.Common;
using System.ComponentModel;
using CsvHelper.Configuration;
using CsvHelper;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain;
using App.Logging;
using Prilarix.Common;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 
    /// 用来对记录导出的处理
    /// 
    /// </summary>
    public partial class ExportHelper
    {
        /// <summary>
        /// 
        /// 标签记录：在导出的时候作相应的处理
        /// 
        /// 然后才输出到导出内容中
        /// 
        /// </summary>
        public string Tabs_GetText( DBKey aKey, MTabs aData, string aColumn)
        {
            try
            {
                // Returning "" here rather than null keeps null meaning only that an exception was
                // caught.
                if (aData == null)
                {
                    return "";
                }

                string _Value = "";

                // Column names not matched by any case reach default and leave the value as "".
                switch (aColumn)
                {
                    case CTabs.KeywordIDs:
                        _Value = aData.KeywordIDs;
                        break;
                    case CTabs.KeywordUUIDs:
                        _Value = aData.KeywordUUIDs;
                        break;
                    case CTabs.TabsName:
                        _Value = aData.TabsName;
                        break;
                    case CTabs.TagColor:
                        _Value = aData.TagColor;
                        break;
                    case CTabs.UUID:
                        // Only UUID and ID need converting; the string fields are returned as
                        // stored, so they may be null.
                        _Value = aData.UUID.ToString();
                        break;
                    case CTabs.ID:
                        _Value = aData.ID.ToString();
                        break;
                    default:
                        break;
                }

                return _Value;

            }
            catch (Exception ex)
            {
                
                // Logs under the method's name before returning null as the failure result.
                LogContext.GetLogger().Print.Error("Tabs_GetText", ex);
                return null;
            }
        }
    }
}
