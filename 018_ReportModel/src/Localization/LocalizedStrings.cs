/*
 * Static accessors that each turn a fixed integer into a resource key through
 * ResourceKeys.KeyTable.GetResourceKey, then pass that key with resourceCulture to
 * ResourceLookup.GetString and return the resulting text. Data moves one way: number, then key,
 * then localized string, with nothing stored on the way. The only shared state is resourceCulture,
 * which every accessor reads at call time. The methods do not depend on each other, so they can be
 * called in any order and from any number of call sites.
 */
namespace Localization
{
    internal partial class LocalizedStrings
    {
        /// <summary>
        /// The number in each method's name matches the literal it passes to GetResourceKey, and
        /// every method follows this rule. Keep the two equal when adding or editing an accessor,
        /// so that the name still shows which key index it reads.
        /// </summary>
        internal static string ResourceString4622()
        {
            // No result is cached, so each call repeats both the key lookup and the string fetch.
            // The text therefore follows whatever resourceCulture holds at the moment of the call.
            // There is no null check or fallback here, so whatever GetString returns or throws
            // reaches the caller unchanged.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4622), resourceCulture);
        }

        /// <summary>
        /// Most neighbours in this first run differ by 14, as with 4622 and 4636. The sequence is
        /// not evenly spaced, though, so a new accessor's number cannot be inferred from the
        /// pattern.
        /// </summary>
        internal static string ResourceString4636()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4636), resourceCulture);
        }

        internal static string ResourceString4650()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4650), resourceCulture);
        }

        internal static string ResourceString4664()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4664), resourceCulture);
        }

        internal static string ResourceString4678()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4678), resourceCulture);
        }

        internal static string ResourceString4692()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4692), resourceCulture);
        }

        internal static string ResourceString4706()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4706), resourceCulture);
        }

        internal static string ResourceString4720()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4720), resourceCulture);
        }

        /// <summary>
        /// 4728 sits only 8 above 4720, breaking the step of 14 used so far. This shows that the
        /// gaps between indices vary.
        /// </summary>
        internal static string ResourceString4728()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4728), resourceCulture);
        }

        /// <summary>
        /// From 4728 the steps turn mostly to 12 (4740, 4766, 4778, 4790, 4802, 4814), with 14 only
        /// before 4754 and 4828.
        /// </summary>
        internal static string ResourceString4740()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4740), resourceCulture);
        }

        internal static string ResourceString4754()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4754), resourceCulture);
        }

        internal static string ResourceString4766()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4766), resourceCulture);
        }

        internal static string ResourceString4778()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4778), resourceCulture);
        }

        internal static string ResourceString4790()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4790), resourceCulture);
        }

        internal static string ResourceString4802()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4802), resourceCulture);
        }

        internal static string ResourceString4814()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4814), resourceCulture);
        }

        /// <summary>
        /// From 4814 to 4828 the step is 14 again, and it holds up to 5206.
        /// </summary>
        internal static string ResourceString4828()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4828), resourceCulture);
        }

        internal static string ResourceString4842()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4842), resourceCulture);
        }

        internal static string ResourceString4856()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4856), resourceCulture);
        }

        internal static string ResourceString4870()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4870), resourceCulture);
        }

        internal static string ResourceString4884()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4884), resourceCulture);
        }

        internal static string ResourceString4898()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4898), resourceCulture);
        }

        internal static string ResourceString4912()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4912), resourceCulture);
        }

        internal static string ResourceString4926()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4926), resourceCulture);
        }

        internal static string ResourceString4940()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4940), resourceCulture);
        }

        internal static string ResourceString4954()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4954), resourceCulture);
        }

        internal static string ResourceString4968()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4968), resourceCulture);
        }

        internal static string ResourceString4982()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4982), resourceCulture);
        }

        internal static string ResourceString4996()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(4996), resourceCulture);
        }

        /// <summary>
        /// The literal has four digits, like every other literal here. GetResourceKey receives it
        /// as an int.
        /// </summary>
        internal static string ResourceString5010()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5010), resourceCulture);
        }

        internal static string ResourceString5024()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5024), resourceCulture);
        }

        internal static string ResourceString5038()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5038), resourceCulture);
        }

        internal static string ResourceString5052()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5052), resourceCulture);
        }

        internal static string ResourceString5066()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5066), resourceCulture);
        }

        internal static string ResourceString5080()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5080), resourceCulture);
        }

        internal static string ResourceString5094()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5094), resourceCulture);
        }

        internal static string ResourceString5108()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5108), resourceCulture);
        }

        internal static string ResourceString5122()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5122), resourceCulture);
        }

        internal static string ResourceString5136()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5136), resourceCulture);
        }

        internal static string ResourceString5150()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5150), resourceCulture);
        }

        internal static string ResourceString5164()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5164), resourceCulture);
        }

        internal static string ResourceString5178()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5178), resourceCulture);
        }

        internal static string ResourceString5192()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5192), resourceCulture);
        }

        internal static string ResourceString5206()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5206), resourceCulture);
        }

        /// <summary>
        /// 5226 is 20 above 5206, and the next step, to 5248, is 22. Steps of 22 continue until
        /// 5314.
        /// </summary>
        internal static string ResourceString5226()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5226), resourceCulture);
        }

        internal static string ResourceString5248()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5248), resourceCulture);
        }

        internal static string ResourceString5270()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5270), resourceCulture);
        }

        internal static string ResourceString5292()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5292), resourceCulture);
        }

        internal static string ResourceString5314()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5314), resourceCulture);
        }

        /// <summary>
        /// From 5314 to 5334 the step drops to 20 and stays at 20 up to 5454.
        /// </summary>
        internal static string ResourceString5334()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5334), resourceCulture);
        }

        internal static string ResourceString5354()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5354), resourceCulture);
        }

        internal static string ResourceString5374()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5374), resourceCulture);
        }

        internal static string ResourceString5394()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5394), resourceCulture);
        }

        internal static string ResourceString5414()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5414), resourceCulture);
        }

        internal static string ResourceString5434()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5434), resourceCulture);
        }

        internal static string ResourceString5454()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5454), resourceCulture);
        }

        /// <summary>
        /// 5470 is 16 above 5454, after which steps of 18 run through 5614.
        /// </summary>
        internal static string ResourceString5470()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5470), resourceCulture);
        }

        internal static string ResourceString5488()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5488), resourceCulture);
        }

        internal static string ResourceString5506()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5506), resourceCulture);
        }

        internal static string ResourceString5524()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5524), resourceCulture);
        }

        internal static string ResourceString5542()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5542), resourceCulture);
        }

        internal static string ResourceString5560()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5560), resourceCulture);
        }

        internal static string ResourceString5578()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5578), resourceCulture);
        }

        internal static string ResourceString5596()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5596), resourceCulture);
        }

        internal static string ResourceString5614()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5614), resourceCulture);
        }

        /// <summary>
        /// 5630 is 16 above 5614, and steps of 18 then resume up to 5756.
        /// </summary>
        internal static string ResourceString5630()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5630), resourceCulture);
        }

        internal static string ResourceString5648()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5648), resourceCulture);
        }

        internal static string ResourceString5666()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5666), resourceCulture);
        }

        internal static string ResourceString5684()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5684), resourceCulture);
        }

        internal static string ResourceString5702()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5702), resourceCulture);
        }

        internal static string ResourceString5720()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5720), resourceCulture);
        }

        internal static string ResourceString5738()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5738), resourceCulture);
        }

        internal static string ResourceString5756()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5756), resourceCulture);
        }

        /// <summary>
        /// The last accessor, 5772, sits 16 above 5756. Like the others, it reads resourceCulture
        /// on each call and returns GetString's result directly.
        /// </summary>
        internal static string ResourceString5772()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(5772), resourceCulture);
        }
    }
}
