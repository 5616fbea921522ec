using System.Collections.Generic;
using System.Linq;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入时可更新的列（按表字段）
    /// </summary>
    public class ImportUpdateColumn
    {
        public class QH360Column
        {
            public static Dictionary<string, string> PlanColumn = Columns(CPlan.Name, CPlan.Pause, CPlan.Budget);

            public static Dictionary<string, string> GroupColumn = Columns(CGroup.Name, CGroup.Pause, CGroup.Price, CGroup.Negative, CGroup.ExactNegative);

            public static Dictionary<string, string> KeywordColumn = Columns(CKeyword.Word, CKeyword.Pause, CKeyword.Price, CKeyword.MatchType, CKeyword.VisitUrl, CKeyword.MobileVisitUrl);

            public static Dictionary<string, string> IdeaColumn = Columns(CIdea.Title, CIdea.Desc1, CIdea.Desc2, CIdea.Pause, CIdea.VisitUrl, CIdea.ShowUrl, CIdea.MobileVisitUrl, CIdea.MobileShowUrl);

            public static Dictionary<string, string> PhoneColumn = Columns(CPhone.Num, CPhone.Pause);

            private static Dictionary<string, string> Columns(params string[] aColumns)
            {
                return aColumns.ToDictionary(c => c, c => c);
            }

            public static Dictionary<string, string> SublinkColumn = Columns(CSublink.Desc, CSublink.DescUrl, CSublink.Pause);

            public static Dictionary<string, string> WindowsColumn = Columns(CWindows.Title1, CWindows.Description1, CWindows.Url1, CWindows.Title2, CWindows.Description2, CWindows.Url2, CWindows.Title3, CWindows.Description3, CWindows.Url3, CWindows.Title4, CWindows.Description4, CWindows.Url4, CWindows.Pause);

            public static Dictionary<string, string> GuidesColumn = Columns(CGuides.Title1, CGuides.Title2, CGuides.Title3, CGuides.Text11, CGuides.Url11, CGuides.Text12, CGuides.Url12, CGuides.Text13, CGuides.Url13, CGuides.Text14, CGuides.Url14, CGuides.Text15, CGuides.Url15, CGuides.Text16, CGuides.Url16, CGuides.Text17, CGuides.Url17, CGuides.Text18, CGuides.Url18, CGuides.Text19, CGuides.Url19, CGuides.Text110, CGuides.Url110, CGuides.Text21, CGuides.Url21, CGuides.Text22, CGuides.Url22, CGuides.Text23, CGuides.Url23, CGuides.Text24, CGuides.Url24, CGuides.Text25, CGuides.Url25, CGuides.Text26, CGuides.Url26, CGuides.Text27, CGuides.Url27, CGuides.Text28, CGuides.Url28, CGuides.Text29, CGuides.Url29, CGuides.Text210, CGuides.Url210, CGuides.Text31, CGuides.Url31, CGuides.Text32, CGuides.Url32, CGuides.Text33, CGuides.Url33, CGuides.Text34, CGuides.Url34, CGuides.Text35, CGuides.Url35, CGuides.Text36, CGuides.Url36, CGuides.Text37, CGuides.Url37, CGuides.Text38, CGuides.Url38, CGuides.Text39, CGuides.Url39, CGuides.Text310, CGuides.Url310, CGuides.Pause);

            public static Dictionary<string, string> LinksColumn = Columns(CLinks.Dece1, CLinks.Text1, CLinks.Url1, CLinks.Dece2, CLinks.Text2, CLinks.Url2, CLinks.Dece3, CLinks.Text3, CLinks.Url3, CLinks.Dece4, CLinks.Text4, CLinks.Url4, CLinks.Dece5, CLinks.Text5, CLinks.Url5, CLinks.Dece6, CLinks.Text6, CLinks.Url6, CLinks.Dece7, CLinks.Text7, CLinks.Url7, CLinks.Dece8, CLinks.Text8, CLinks.Url8, CLinks.Dece9, CLinks.Text9, CLinks.Url9, CLinks.Dece10, CLinks.Text10, CLinks.Url10, CLinks.Pause);

            public static Dictionary<string, string> ListsColumn = Columns(CLists.Title1, CLists.Description1, CLists.Text1, CLists.Url1, CLists.ClickTitle1, CLists.Title2, CLists.Description2, CLists.Text2, CLists.Url2, CLists.ClickTitle2, CLists.Title3, CLists.Description3, CLists.Text3, CLists.Url3, CLists.ClickTitle3, CLists.Title4, CLists.Description4, CLists.Text4, CLists.Url4, CLists.ClickTitle4, CLists.Title5, CLists.Description5, CLists.Text5, CLists.Url5, CLists.ClickTitle5, CLists.Title6, CLists.Description6, CLists.Text6, CLists.Url6, CLists.ClickTitle6, CLists.Pause);

            public static Dictionary<string, string> PCShortSublinksColumn = Columns(CPCShortSublinks.Text1, CPCShortSublinks.Url1, CPCShortSublinks.Text2, CPCShortSublinks.Url2, CPCShortSublinks.Text3, CPCShortSublinks.Url3, CPCShortSublinks.Text4, CPCShortSublinks.Url4, CPCShortSublinks.Text5, CPCShortSublinks.Url5, CPCShortSublinks.Text6, CPCShortSublinks.Url6, CPCShortSublinks.Text7, CPCShortSublinks.Url7, CPCShortSublinks.Text8, CPCShortSublinks.Url8, CPCShortSublinks.Text9, CPCShortSublinks.Url9, CPCShortSublinks.Text10, CPCShortSublinks.Url10, CPCShortSublinks.Pause);

            public static Dictionary<string, string> MobileShortSublinksColumn = Columns(CMobileShortSublinks.Text1, CMobileShortSublinks.Url1, CMobileShortSublinks.Text2, CMobileShortSublinks.Url2, CMobileShortSublinks.Text3, CMobileShortSublinks.Url3, CMobileShortSublinks.Text4, CMobileShortSublinks.Url4, CMobileShortSublinks.Text5, CMobileShortSublinks.Url5, CMobileShortSublinks.Text6, CMobileShortSublinks.Url6, CMobileShortSublinks.Text7, CMobileShortSublinks.Url7, CMobileShortSublinks.Text8, CMobileShortSublinks.Url8, CMobileShortSublinks.Text9, CMobileShortSublinks.Url9, CMobileShortSublinks.Text10, CMobileShortSublinks.Url10, CMobileShortSublinks.Pause);

            public static Dictionary<string, string> ShortGuidesColumn = Columns(CShortGuides.Title1, CShortGuides.Title2, CShortGuides.Title3, CShortGuides.Title4, CShortGuides.Text11, CShortGuides.Url11, CShortGuides.Text12, CShortGuides.Url12, CShortGuides.Text13, CShortGuides.Url13, CShortGuides.Text14, CShortGuides.Url14, CShortGuides.Text21, CShortGuides.Url21, CShortGuides.Text22, CShortGuides.Url22, CShortGuides.Text23, CShortGuides.Url23, CShortGuides.Text24, CShortGuides.Url24, CShortGuides.Text31, CShortGuides.Url31, CShortGuides.Text32, CShortGuides.Url32, CShortGuides.Text33, CShortGuides.Url33, CShortGuides.Text34, CShortGuides.Url34, CShortGuides.Text41, CShortGuides.Url41, CShortGuides.Text42, CShortGuides.Url42, CShortGuides.Text43, CShortGuides.Url43, CShortGuides.Text44, CShortGuides.Url44, CShortGuides.Pause);
        }
    }
}
