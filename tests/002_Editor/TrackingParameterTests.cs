using System.Collections.Generic;
using System.Text;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using UrlParameterEditing;
using Xunit;

namespace Tests.Editor
{
    public class TrackingParameterTests
    {
        [Fact]
        public void TrackingParameterIsAddedToTheQueryBeforeAHeldTail()
        {
            URLEditResult added = UrlParameterEditor.AddUrlParameter("www.a.com/p?x=1{#tail}", "src=bd");
            Assert.True(added.Result);
            Assert.Equal("http://www.a.com/p?x=1&src=bd{#tail}", added.NewValue);
            // no query yet: the pair starts one
            Assert.Equal("http://a.com/p?src=bd", UrlParameterEditor.AddUrlParameter("a.com/p", "src=bd").NewValue);
            // no address: nothing to add to
            Assert.False(UrlParameterEditor.AddUrlParameter("", "src=bd").Result);
        }

        [Fact]
        public void AnAddedParameterIsReplacedThenRemoved()
        {
            URLEditResult added = UrlParameterEditor.AddUrlParameter("http://a.com/p?x=1", "{#xl=1#}");
            Assert.Equal("http://a.com/p?x=1&{#xl=1#}", added.NewValue);
            URLEditResult replaced = UrlParameterEditor.ReplaceUrlParameter(added.NewValue, "{#xl=2#}");
            Assert.True(replaced.Result);
            Assert.Equal("http://a.com/p?x=1&{#xl=2#}", replaced.NewValue);
            URLEditResult removed = UrlParameterEditor.RemoveUrlParameter(replaced.NewValue);
            Assert.True(removed.Result);
            Assert.Equal("http://a.com/p?x=1", removed.NewValue);
        }

        [Fact]
        public void AddedParameterGoesBeforeTheKeptPairsWhenSetSo()
        {
            int position = EditorConfig.ParaPosition;
            try
            {
                EditorConfig.ParaPosition = (int)EParaPosition.Before;
                Assert.Equal("http://a.com/p?src=bd&x=1", UrlParameterEditor.AddUrlParameter("a.com/p?x=1", "src=bd").NewValue);
            }
            finally
            {
                EditorConfig.ParaPosition = position;
            }
        }

        [Fact]
        public void ConditionTemplateAppendsEachRowsPairs()
        {
            var template = new MConditionTemplate { IsTransCode = false };
            template.URLModel.URLOpt = EURLEditOpt.Append;
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "kw", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.关键词列.ToString(), SpellType = ETrackSpellType.FirstSpell } },
                new MConditionItem { ParameterName = "word", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.关键词列.ToString(), SpellType = ETrackSpellType.AllSpell } },
                new MConditionItem { ParameterName = "none", ParameterType = new MConditionParameter { SpellType = ETrackSpellType.NONE } },
                new MConditionItem { ParameterName = "own", ParameterValue = "v", ParameterType = new MConditionParameter { SpellType = ETrackSpellType.Custom } },
            };
            var url = new StringBuilder("http://a.com/p");

            UrlParameterEditor.ApplyConditionEdit(template, new ParameterValue { Word = "鲜花速递" }, url);

            Assert.Equal("http://a.com/p?kw=XHSD&word=xianhuasudi&own=v{双括号}", url.ToString());
        }

        [Fact]
        public void ConditionTemplateQueryLeavesOutNoneItems()
        {
            var template = new MConditionTemplate { IsTransCode = false };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "none", ParameterValue = "old", ParameterType = new MConditionParameter { SpellType = ETrackSpellType.NONE } },
                new MConditionItem { ParameterName = "kw", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.关键词列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };
            var query = new StringBuilder();

            UrlParameterEditor.ApplyConditionEdit(template, new ParameterValue { Word = "flowers" }, query);

            Assert.Equal("kw=flowers", query.ToString());
        }
    }
}
