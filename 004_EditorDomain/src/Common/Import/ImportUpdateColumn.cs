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
        }
    }
}
