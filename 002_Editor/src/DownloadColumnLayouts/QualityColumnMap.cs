/*
 * Builds a static lookup, filled once when the class is first used, from ad entity kind to the
 * ordered list of columns a quality download uses for that kind. Each DownloadColumnItem pairs a
 * heading with a column key, and both strings are fetched from StringTable by numeric id during
 * initialization. Readers index ColumnLayouts by kind and walk its list in order, reading the
 * value named by Column under each Title. Six kinds have layouts, and indexing with any other kind
 * throws KeyNotFoundException, so use TryGetValue or ContainsKey when the kind may not be one of
 * the six.
 */
using System.Collections.Generic;
using Advertising.Models;
using Editor.BLL.Online.Download.DownloadQuality;

namespace DownloadColumnLayouts
{
    /// <summary>
    /// Holds no instance state; the static field below is its only member.
    /// </summary>
    internal class QualityColumnMap
    {

        /// <summary>
        /// The field is readonly, but that only stops the reference from being replaced. The
        /// dictionary and its lists can still be changed, and such a change affects the layout for
        /// every later caller in the process.
        /// </summary>
        public static readonly Dictionary<AdEntityKind, List<DownloadColumnItem>> ColumnLayouts = new Dictionary<AdEntityKind, List<DownloadColumnItem>>
        {
            [AdEntityKind.Campaign] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // Every list opens with this same item, with id 51908 used for both Title and
                    // Column. Heading and key are therefore the same string, and every layout
                    // starts with the same column.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57306),
                    Column = StringTable.StringTable.Get(57326),
                }
            },
            [AdEntityKind.AdGroup] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // AdGroup has the same shape as Campaign: the shared first column, then a
                    // heading keyed by 57326. Only the heading id differs, 57354 here against
                    // 57306 there.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57354),
                    Column = StringTable.StringTable.Get(57326),
                },
            },
            [AdEntityKind.Keyword] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // Keyword has five columns. Its fourth reuses key 57326, and its fifth uses
                    // key 57486, which Creative also uses. Keys 57388 and 57420 appear only in
                    // this list.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57372),
                    Column = StringTable.StringTable.Get(57388),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57406),
                    Column = StringTable.StringTable.Get(57420),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57450),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57468),
                    Column = StringTable.StringTable.Get(57486)
                },
            },
            [AdEntityKind.Creative] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // Creative has three columns: the shared first one, a heading keyed by 57326,
                    // and a heading keyed by 57486.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57526),
                    Column = StringTable.StringTable.Get(57326),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57542),
                    Column = StringTable.StringTable.Get(57486)
                },
            },
            [AdEntityKind.PcSitelink] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // PcSitelink has nine columns, and all eight after the first share key 57326.
                    // A reader that looks values up only by Column gets the same value under all
                    // eight headings. Telling them apart requires list position or Title.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57558),
                    Column = StringTable.StringTable.Get(57326),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57576),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57594),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57612),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57630),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57648),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57666),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57684),
                    Column = StringTable.StringTable.Get(57326)
                },
            },
            [AdEntityKind.MobileSitelink] = new List<DownloadColumnItem>
            {
                new DownloadColumnItem
                {
                    // MobileSitelink follows the PcSitelink pattern with four columns. After the
                    // shared first column, three different headings are all keyed by 57326.
                    Title = StringTable.StringTable.Get(51908),
                    Column = StringTable.StringTable.Get(51908),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57702),
                    Column = StringTable.StringTable.Get(57326),
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57720),
                    Column = StringTable.StringTable.Get(57326)
                },
                new DownloadColumnItem
                {
                    Title = StringTable.StringTable.Get(57738),
                    Column = StringTable.StringTable.Get(57326)
                },
            },
        };

    }
}
