using System.Collections.Generic;
using System.Linq;
using Documents;
using Editor.Domain.EditorDB.TableColumn;

namespace SeniorTemplateSync
{
    /// <summary>
    /// The template files' columns per file kind: each column's heading (Title) and the field
    /// name it fills (Summary). Columns that a file lacks are left out of its records.
    /// No file of the first commit gives the platform's headings, so each column's heading is its
    /// field name: the fields that the importer's save steps read for plans, groups, keywords and
    /// the secondary file's rows.
    /// </summary>
    internal static class MappingCache
    {
        internal static readonly Dictionary<ConfigKey, List<DocumentInfo>> Columns = new Dictionary<ConfigKey, List<DocumentInfo>>
        {
            { ConfigKey.Plan, Named(CPlan.ID, CPlan.Name, CPlan.Budget, CPlan.Regions, CPlan.Negative, CPlan.ExactNegative, CPlan.Schedule, CPlan.Pause, CPlan.OnlineStatus) },
            { ConfigKey.Group, Named(CGroup.PlanID, CGroup.ID, CGroup.Name, CGroup.Price, CGroup.Negative, CGroup.ExactNegative, CGroup.Pause, CGroup.OnlineStatus) },
            { ConfigKey.Keyword, Named(CKeyword.PlanID, CKeyword.GroupID, CKeyword.ID, CKeyword.Word, CKeyword.Price, CKeyword.VisitUrl, CKeyword.MatchType, CKeyword.Pause, CKeyword.OnlineStatus, CKeyword.Quality) },
            { ConfigKey.Secondary, Named(ModelParamName.PlanID, ModelParamName.GroupID, ModelParamName.ID, ModelParamName.Template_Create, ModelParamName.Pause, ModelParamName.OnlineStatus, ModelParamName.Reason, ModelParamName.ImageLibRelations, ModelParamName.AppLibRelations, ModelParamName.PhoneLibRelations) }
        };

        private static List<DocumentInfo> Named(params string[] aFields)
        {
            return aFields.Select(f => new DocumentInfo { Title = f, Summary = f }).ToList();
        }
    }
}
