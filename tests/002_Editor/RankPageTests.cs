using Editor.BLL.CheckRank.MParsing;
using Xunit;

namespace Tests.Editor
{
    public class RankPageTests
    {
        private static string Ad(string aHost, string aTitle)
        {
            return "<div class=\"Krnil\"><a href=\"https://" + aHost + "/landing\" class=\"eXlW9\">"
                + "<div class=\"x2VHCd OSrXXb ob9lvb tjvcx\">" + aHost + "</div></a>"
                + "<div class=\"BNeawe s3v9rd AP7Wnd\"><div class=\"BNeawe s3v9rd AP7Wnd\">" + aTitle + " desc</div></div></div>";
        }

        private static string Page(params string[] aAds)
        {
            return "<html><body><ol id=\"rso\"><div data-text-ad=\"\" jscontroller=\"x\">"
                + string.Concat(aAds)
                + "</span></span></span></span></div></div></div></ol></body></html>";
        }

        [Fact]
        public void TheDesktopPageGivesItsMainColumnAdsInPageOrder()
        {
            var input = new MPreviewSemAdInput("flowers", Page(Ad("www.first.com", "First"), Ad("www.second.com", "Second"), Ad("www.third.com", "Third")));
            input.IsParsingDesc = true;

            MPreviewSemAd result = HtmlParsingPC.GetSemAdBean(input);

            Assert.Equal("flowers", result.k);
            Assert.Equal(new[] { "www.first.com", "www.second.com", "www.third.com" }, result.left.ConvertAll(a => a.u));
            Assert.Equal("Second desc", result.left[1].ds);
            Assert.Null(result.leftb);
            Assert.Null(result.right);
        }

        [Fact]
        public void ADesktopAdsShownAddressWithABreadcrumbKeepsTheHyphensOfItsHost()
        {
            string ad = "<div class=\"Krnil\"><a href=\"https://www.my-site.com/landing\" class=\"eXlW9\">"
                + "<div class=\"x2VHCd OSrXXb ob9lvb tjvcx\">www.my-site.com › flowers</div></a></div>";

            MPreviewSemAd result = HtmlParsingPC.GetSemAdBean(new MPreviewSemAdInput("flowers", Page(ad)));

            Assert.Equal("www.my-site.com › flowers", Assert.Single(result.left).u);
        }

        [Fact]
        public void AMobileAdsShownAddressWithABreadcrumbKeepsTheHyphensOfItsHost()
        {
            string page = "<html><body><div id=\"results\"><a href=\"https://www.my-site.com/landing\" class=\"jyYfTd\">"
                + "www.my-site.com › flowers</a><div id=\"body-container\"></div></body></html>";

            MPreviewSemAd result = HtmlParsingMB.GetSemAdBean(new MPreviewSemAdInput("flowers", page));

            Assert.Equal("www.my-site.com › flowers", Assert.Single(result.left).u);
        }

        [Fact]
        public void APageWithoutTheResultsListHasNoMainColumnAds()
        {
            MPreviewSemAd result = HtmlParsingPC.GetSemAdBean(new MPreviewSemAdInput("flowers", "<html><body><div>no ads</div></body></html>"));

            Assert.Null(result.left);
        }
    }
}
