using System.Collections.Generic;
using Editor.Domain.Common.LookingRank;
using KeywordRankTasks;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The landing hosts a rank check collects for a keyword (UserIndexStorage.SaveKeywordUrls).
    /// </summary>
    public class UserIndexStorageTests
    {
        [Fact]
        public void EachLinkOfAKeywordThatCollectsSecondUrlsCountsOnceByItsHost()
        {
            MKeywordRank keyword = new MKeywordRank { IsSecoundURL = true };
            UserIndexStorage.SaveKeywordUrls(keyword, new List<string> { "https://www.Shop.com/a", "http://www.shop.com/b?x=1", "m.shop.com", "" });
            Assert.Equal(new[] { "www.shop.com", "m.shop.com" }, keyword.IdeaUrls);

            MKeywordRank other = new MKeywordRank { IsSecoundURL = false };
            UserIndexStorage.SaveKeywordUrls(other, new List<string> { "https://www.shop.com/a" });
            Assert.Empty(other.IdeaUrls);
        }
    }
}
