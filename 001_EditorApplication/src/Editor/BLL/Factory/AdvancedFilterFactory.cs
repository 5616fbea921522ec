using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Prilarix.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 高级筛选模板: the saved filter templates of each data type, kept as json (JsonHelper) in the
    /// editor settings file (EditorConfig.EditorSettingFilePath), section [SearchTemplate], one key
    /// per data type. Reading gives null while nothing is saved for the type.
    /// </summary>
    public static class AdvancedFilterFactory
    {
        private const string Section = "SearchTemplate";

        /// <summary>
        /// 读取筛选模板
        /// </summary>
        public static List<MAdSearch> ReadSearchTemplate(EDataType aDataType)
        {
            try
            {
                string value = new IniFileHelper(EditorConfig.EditorSettingFilePath).ReadString(Section, aDataType.ToString(), null);
                if (string.IsNullOrEmpty(value))
                {
                    return null;
                }
                return JsonHelper.Deserialize<List<MAdSearch>>(value);
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("读取筛选模板失败：" + aDataType, ex);
                return null;
            }
        }

        /// <summary>
        /// 保存筛选模板: replaces the saved templates of the type.
        /// </summary>
        public static void WriteSearchTemplate(List<MAdSearch> aTemplates, EDataType aDataType)
        {
            new IniFileHelper(EditorConfig.EditorSettingFilePath).WriteString(Section, aDataType.ToString(), JsonHelper.SerializeObject(aTemplates));
        }
    }
}
