using System.Collections.Generic;
using System.IO;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.Config;
using Editor.Domain.SQL.Enum;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The saved templates of the advanced filter (read and written by the search template editor):
    /// kept per data type in the editor settings file.
    /// </summary>
    public class AdvancedFilterFactoryTests
    {
        [Fact]
        public void TemplatesSavedForKeywordsAreReadBackForKeywordsOnly()
        {
            string folder = Path.Combine(Path.GetTempPath(), "AdvancedFilterFactoryTests_" + System.Guid.NewGuid().ToString("N"));
            string saved = EditorConfig.EditorSettingFilePath;
            EditorConfig.EditorSettingFilePath = Path.Combine(folder, "Config", "EditorSetting.config");
            try
            {
                Assert.Null(AdvancedFilterFactory.ReadSearchTemplate(EDataType.Keyword));

                MSearchItem price = new MSearchItem
                {
                    TableName = "JW_Keyword",
                    ColumnName = "Price",
                    Sign = ESqlSearchSign.Greater,
                    ValueList = new List<string> { "1.5" },
                    TextList = new List<string> { "1.5" }
                };
                AdvancedFilterFactory.WriteSearchTemplate(new List<MAdSearch>
                {
                    new MAdSearch { Name = "新筛选条件", Uuid = "a", SearchsItems = new List<MSearchItem> { price } },
                    new MAdSearch { Name = "新筛选条件1", Uuid = "b", SearchsItems = new List<MSearchItem>() }
                }, EDataType.Keyword);

                List<MAdSearch> read = AdvancedFilterFactory.ReadSearchTemplate(EDataType.Keyword);
                Assert.Equal(new[] { "新筛选条件", "新筛选条件1" }, read.ConvertAll(t => t.Name));
                MSearchItem condition = Assert.Single(read[0].SearchsItems);
                Assert.Equal("Price", condition.ColumnName);
                Assert.Equal(ESqlSearchSign.Greater, condition.Sign);
                Assert.Equal(new[] { "1.5" }, condition.ValueList);
                Assert.Empty(read[1].SearchsItems);
                Assert.Null(AdvancedFilterFactory.ReadSearchTemplate(EDataType.Plan));
            }
            finally
            {
                EditorConfig.EditorSettingFilePath = saved;
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
