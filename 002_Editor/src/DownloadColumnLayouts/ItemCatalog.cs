/*
 * Builds a fixed, process-wide lookup from AdEntityKindV2 values to ordered lists of DocumentInfo
 * entries, each holding a Title and a Summary string. Each string is fetched by numeric id through
 * the private Text helper, which hands the id to StringTable.StringTable.dFpVGWpYY4 and returns
 * its result. All fetching happens once, inside the static constructor, so the dictionary is fully
 * populated before any code can read ItemsByKey. Nothing else in the class touches the map after
 * that.
 */
namespace DownloadColumnLayouts
{
    using System.Collections.Generic;
    using Advertising.ModelsExtended;
    using Documents;

    /// <summary>
    /// Has only static members and no instances, so all of its state lives in ItemsByKey. Being
    /// internal, it is reachable only from inside its own assembly.
    /// </summary>
    internal class ItemCatalog
    {
        /// <summary>
        /// Shared map that the static constructor fills with 16 keys. readonly fixes only the
        /// reference: the Dictionary and every List in it stay mutable, so an Add, Remove or edit
        /// made through this field is seen by every other reader in the process. Indexing with a
        /// kind that has no entry here throws KeyNotFoundException, which TryGetValue or
        /// ContainsKey avoids. Each List keeps its entries in the order they are written below, so
        /// any reader walking a list sees them in that order.
        /// </summary>
        internal readonly static Dictionary<AdEntityKindV2, List<DocumentInfo>> ItemsByKey;

        /// <summary>
        /// The runtime runs this constructor once, before the first access to ItemsByKey, so every
        /// Text call below happens at that moment and the resulting strings are stored rather than
        /// looked up again later. The collection initializer calls Dictionary.Add for each pair, so
        /// listing a key twice throws ArgumentException here. Any exception in this constructor,
        /// from such a key or from a failing Text call, leaves the type uninitialized, and every
        /// later use of ItemsByKey then throws TypeInitializationException.
        /// </summary>
        static ItemCatalog()
        {
            // Entry counts per kind: Campaign 14, CampaignNegativeKeyword 3, AdGroup 5,
            // AdGroupNegativeKeyword 3, Keyword 13, Creative 11, PcSitelink 33, MobileSitelink 13,
            // CallExtension 3, and 2 each for the seven kinds from Showcase through
            // ShortNavigationMenu. After one leading entry, the sitelink lists repeat blocks of
            // four whose Summary ids cycle 52916, 59444, 57326, 58544: PcSitelink has 1 + 8 × 4 =
            // 33 entries and MobileSitelink 1 + 3 × 4 = 13. The seven two-entry lists use the same
            // ids but get separate List and DocumentInfo objects, so editing one leaves the others
            // unchanged.
            ItemsByKey = new Dictionary<AdEntityKindV2, List<DocumentInfo>>
            {
                { AdEntityKindV2.Campaign, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(54774), Summary = Text(52966) },
                        new DocumentInfo { Title = Text(54754), Summary = Text(58492) },
                        new DocumentInfo { Title = Text(58508), Summary = Text(52928) },
                        new DocumentInfo { Title = Text(58528), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(58558), Summary = Text(58570) },
                        new DocumentInfo { Title = Text(57306), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(54806), Summary = Text(58598) },
                        new DocumentInfo { Title = Text(58632), Summary = Text(58652) },
                        new DocumentInfo { Title = Text(58670), Summary = Text(58690) },
                        new DocumentInfo { Title = Text(58710), Summary = Text(58730) },
                        new DocumentInfo { Title = Text(58752), Summary = Text(58772) },
                        new DocumentInfo { Title = Text(58790), Summary = Text(58810) },
                        new DocumentInfo { Title = Text(54826), Summary = Text(58834) }
                    }
                },
                { AdEntityKindV2.CampaignNegativeKeyword, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(58852), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(58868), Summary = Text(58886) },
                        new DocumentInfo { Title = Text(58906), Summary = Text(58928) }
                    }
                },
                { AdEntityKindV2.AdGroup, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(54970), Summary = Text(52966) },
                        new DocumentInfo { Title = Text(54956), Summary = Text(58958) },
                        new DocumentInfo { Title = Text(58972), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(57354), Summary = Text(57326) }
                    }
                },
                { AdEntityKindV2.AdGroupNegativeKeyword, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(58986), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(59000), Summary = Text(58886) },
                        new DocumentInfo { Title = Text(59016), Summary = Text(58928) }
                    }
                },
                { AdEntityKindV2.Keyword, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(58446), Summary = Text(50444) },
                        new DocumentInfo { Title = Text(59036), Summary = Text(59054) },
                        new DocumentInfo { Title = Text(59076), Summary = Text(58958) },
                        new DocumentInfo { Title = Text(59090), Summary = Text(59112) },
                        new DocumentInfo { Title = Text(59144), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59158), Summary = Text(59180) },
                        new DocumentInfo { Title = Text(59210), Summary = Text(59222) },
                        new DocumentInfo { Title = Text(57372), Summary = Text(57388) },
                        new DocumentInfo { Title = Text(57406), Summary = Text(57420) },
                        new DocumentInfo { Title = Text(57450), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(57468), Summary = Text(57486) },
                        new DocumentInfo { Title = Text(55080), Summary = Text(59242) }
                    }
                },
                { AdEntityKindV2.Creative, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(55100), Summary = Text(52952) },
                        new DocumentInfo { Title = Text(55112), Summary = Text(59266) },
                        new DocumentInfo { Title = Text(55126), Summary = Text(59280) },
                        new DocumentInfo { Title = Text(59294), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59306), Summary = Text(59318) },
                        new DocumentInfo { Title = Text(59336), Summary = Text(59356) },
                        new DocumentInfo { Title = Text(59210), Summary = Text(59222) },
                        new DocumentInfo { Title = Text(59386), Summary = Text(59112) },
                        new DocumentInfo { Title = Text(57526), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(57542), Summary = Text(57486) }
                    }
                },
                { AdEntityKindV2.PcSitelink, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(59406), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59424), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57558), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59462), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59484), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59502), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57576), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59522), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59544), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59562), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57594), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59582), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59604), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59622), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57612), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59642), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59664), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59682), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57630), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59702), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59724), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59742), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57648), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59762), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59784), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59802), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57666), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59822), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59844), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59862), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57684), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59882), Summary = Text(58544) }
                    }
                },
                { AdEntityKindV2.MobileSitelink, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(59904), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59922), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57702), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(59942), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(59964), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(59982), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57720), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(60002), Summary = Text(58544) },
                        new DocumentInfo { Title = Text(60024), Summary = Text(52916) },
                        new DocumentInfo { Title = Text(60042), Summary = Text(59444) },
                        new DocumentInfo { Title = Text(57738), Summary = Text(57326) },
                        new DocumentInfo { Title = Text(60062), Summary = Text(58544) }
                    }
                },
                { AdEntityKindV2.CallExtension, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(58480), Summary = Text(52906) },
                        new DocumentInfo { Title = Text(58468), Summary = Text(52906) }
                    }
                },
                { AdEntityKindV2.Showcase, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.NavigationMenu, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.ShowcaseList, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.ShowcaseLink, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.ShowcaseSitelink, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.ShowcaseMobileSitelink, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                },
                { AdEntityKindV2.ShortNavigationMenu, new List<DocumentInfo>
                    {
                        new DocumentInfo { Title = Text(51908), Summary = Text(51908) },
                        new DocumentInfo { Title = Text(60084), Summary = Text(60096) }
                    }
                }
            };
        }

        /// <summary>
        /// Every Title and Summary in the catalog goes through this helper, so changing how ids
        /// become strings needs an edit in just one place. The same id may be passed many times, as
        /// 58544 and 57326 are across several kinds. Each such call is made on its own, and its
        /// result is stored on its own DocumentInfo.
        /// </summary>
        private static string Text(int id)
        {
            // Passes the id through unchanged and returns the result without any check, so
            // whatever dFpVGWpYY4 gives back for an id lands in the Title or Summary as is. Any
            // exception it throws propagates into the static constructor.
            return StringTable.StringTable.dFpVGWpYY4(id);
        }
    }
}
