using Editor.Domain.Common;
using Editor.Domain.Config;
using Prilarix.Common;
using System;
using System.Collections.Generic;

namespace Editor.Application.AppSystem
{
    /// <summary>
    /// 设置管理: a grid's column settings, kept in the editor settings file
    /// (EditorConfig.EditorSettingFilePath), section [GridColumnSetting], one json list a grid.
    /// </summary>
    public static class SettingManager
    {
        private const string Section = "GridColumnSetting";

        /// <summary>
        /// 列配置 by column name; null while nothing is saved for the grid.
        /// </summary>
        public static Dictionary<string, GridColumnSetting> LoadGridColumnSettingDic(string aGridName)
        {
            string value = new IniFileHelper(EditorConfig.EditorSettingFilePath).ReadString(Section, aGridName, null);
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            List<GridColumnSetting> settings = JsonHelper.Deserialize<List<GridColumnSetting>>(value);
            Dictionary<string, GridColumnSetting> dic = new Dictionary<string, GridColumnSetting>();
            foreach (GridColumnSetting item in settings)
            {
                dic[item.ColumnName] = item;
            }
            return dic;
        }

        public static void SaveGridColumnSetting(string aGridName, List<GridColumnSetting> aSettings)
        {
            new IniFileHelper(EditorConfig.EditorSettingFilePath).WriteString(Section, aGridName, JsonHelper.SerializeObject(aSettings));
        }
    }
}
