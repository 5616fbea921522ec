using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.Setting;
using Xunit;

namespace Tests.EditorDomain
{
    public class SettingTests
    {
        [Fact]
        public void ASettingSavedAndLoadedAgainKeepsItsValues()
        {
            UploadSetting setting = new UploadSetting() { KeywordAddCount = 120, IdeaDeleteCount = 7 };

            string saved = JsonHelper.SerializeObject(setting);
            UploadSetting loaded = JsonHelper.Deserialize<UploadSetting>(saved);

            Assert.Equal(120, loaded.KeywordAddCount);
            Assert.Equal(7, loaded.IdeaDeleteCount);
            Assert.Equal(new UploadSetting().GroupAddCount, loaded.GroupAddCount);
        }

        [Fact]
        public void AnEmptySettingLoadsAsTheDefaultsAndABrokenOneAsNothing()
        {
            Assert.Equal(new UploadSetting().PhoneAddCount, JsonHelper.Deserialize<UploadSetting>("").PhoneAddCount);
            Assert.Equal(new UploadSetting().PhoneAddCount, JsonHelper.Deserialize<UploadSetting>("\"\"").PhoneAddCount);
            Assert.Null(JsonHelper.Deserialize<UploadSetting>("{not json"));
        }

        [Fact]
        public void ARowsLocalStatusIsStoredAsJsonAndReadBack()
        {
            List<LocalStatusModel> status = new List<LocalStatusModel>
            {
                new LocalStatusModel() { ColumnName = "Title", ErrorCode = 1001 },
                new LocalStatusModel() { ColumnName = "ShowUrl", ErrorCode = 2002 }
            };

            List<LocalStatusModel> loaded = JsonHelper.Deserialize<List<LocalStatusModel>>(JsonHelper.SerializeObject(status));

            Assert.Equal(2, loaded.Count);
            Assert.Equal("ShowUrl", loaded[1].ColumnName);
            Assert.Equal(2002, loaded[1].ErrorCode);
        }
    }
}
