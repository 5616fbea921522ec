using Editor.BLL.Validate;
using Editor.Bll.Validate.Template;
using Editor.BLL.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.Editor
{
    public class ValidateTests
    {
        [Fact]
        public void BadCreativeRowsListTheirErrors()
        {
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            // an unclosed {keyword} wildcard in the title
            ValidResult wild = SeniorImgLinkValidate.Validate(key, new MSeniorImgLink { Title = "{鲜花快递" });
            Assert.True(wild.IsError);
            Assert.Equal(CommonValidate.TitleWildError, wild.ErrorCode);
            // a region wildcard without its closing ^
            ValidResult region = SeniorImgLinkValidate.Validate(key, new MSeniorImgLink { Title = "^北京鲜花快递同城配送" });
            Assert.Equal(CommonValidate.RegionWildError, region.ErrorCode);
            // too short once the wildcard markup is stripped: 6 Chinese characters = 12 < 16
            ValidResult shortTitle = SeniorImgLinkValidate.Validate(key, new MSeniorImgLink { Title = "^北京^{鲜花快递}同城" });
            Assert.Equal(9012060, shortTitle.ErrorCode);
            // 8 Chinese characters = 16: the title passes and the next missing field is reported
            ValidResult noDesc = SeniorImgLinkValidate.Validate(key, new MSeniorImgLink { Title = "{鲜花快递}同城配送" });
            Assert.Equal(9012012, noDesc.ErrorCode);
        }

        [Fact]
        public void AccountBudgetMustBeZeroOrTensFromThirty()
        {
            Assert.False(AccountBudgetValidate.Validate(0).IsError);
            Assert.False(AccountBudgetValidate.Validate(30).IsError);
            Assert.Equal(ErrorCode.SEMKeyEditBudgetTypeError, AccountBudgetValidate.Validate(25).ErrorCode);
            Assert.Equal(ErrorCode.SEMKeyEditBudgetLimitError, AccountBudgetValidate.Validate(20).ErrorCode);
            Assert.Equal(ErrorCode.SEMKeyEditBudgetLimitError, AccountBudgetValidate.Validate(1000010).ErrorCode);
        }

        [Fact]
        public void SubChainTargetIsCheckedByItsPropertyName()
        {
            var key = new DBKey { DBType = EDBType.EditorDB, Key = "1001" };
            Assert.Equal(9011510, SeniorSubChainValidate.Validate(key, "www.a.com/p", "Target1").ErrorCode);
        }

        [Fact]
        public void UnknownMatchTypeIsRejected()
        {
            Assert.True(KeywordMatchTypeValidate.Validate(EMatchType.EMPT_Unknown).IsError);
            Assert.False(KeywordMatchTypeValidate.Validate(EMatchType.Phrase).IsError);
        }
    }
}
