/*
 * Predicates for searching MTabs collections: one nested matcher compares a tab's UUID with its
 * Uuid value, and the other compares a tab's TagColor with that of a stored tab.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Common;
using Pro.Common;

namespace Editor.BLL.ImportExport.Import
{
    public partial class AccountImportQH360
    {
        private sealed partial class TabsUuidMatcher
        {
            internal bool MatchesUuid2(MTabs c)
            {
                return c.UUID == Uuid;
            }

            internal bool MatchesUuidFilter(MTabs c)
            {
                return c.UUID == Uuid;
            }
        }

        private sealed class TagColorMatcher
        {
            /// <summary>
            /// Must be assigned before MatchesTagColor runs, because it is dereferenced without a
            /// null check.
            /// </summary>
            public MTabs _tab;

            internal bool MatchesTagColor(MTabs c)
            {
                return c.TagColor == _tab.TagColor;
            }
        }
    }
}
