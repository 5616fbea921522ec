using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Application.Manager;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 高级筛选模板: the saved filter templates of each data type, kept by EditorSettingManager as
    /// json in the editor settings file (EditorConfig.EditorSettingFilePath), section
    /// [SearchTemplate], one key per data type. Reading gives null while nothing is saved for the type.
    /// </summary>
    public static class AdvancedFilterFactory
    {
        private const string Section = "SearchTemplate";

        /// <summary>
        /// 读取筛选模板
        /// </summary>
        public static List<MAdSearch> ReadSearchTemplate(EDataType aDataType)
        {
            return EditorSettingManager.Load<List<MAdSearch>>(EditorConfig.EditorSettingFilePath, Section, aDataType.ToString());
        }

        /// <summary>
        /// 保存筛选模板: replaces the saved templates of the type.
        /// </summary>
        public static void WriteSearchTemplate(List<MAdSearch> aTemplates, EDataType aDataType)
        {
            EditorSettingManager.Save(EditorConfig.EditorSettingFilePath, Section, aDataType.ToString(), aTemplates);
        }
    }
}
