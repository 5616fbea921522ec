/*
 * Returns localized text through parameterless static accessors, each tied to one fixed integer
 * key. Every accessor makes the same two-step call: ResourceKeys.KeyTable.GetResourceKey turns its
 * key into a resource key, and ResourceLookup.GetString fetches the text for that key under the
 * shared static field resourceCulture. No accessor caches or changes the result, so each call
 * repeats both lookups and uses whatever culture the field holds at that moment. The key literals
 * are all distinct and rise in the order the methods appear, from 0x315e to 0x366e, so no two
 * accessors read the same entry through this path. The accessors keep no state between calls and
 * can be called in any order.
 */
namespace Localization
{
    using System.Globalization; // 文化区域
    using System.Resources; // 资源管理
    using System.Runtime.CompilerServices; // 编译器优化

    /// <summary>
    /// 字符串资源管理
    /// </summary>
    internal partial class LocalizedStrings
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this body into its callers, so each accessor stays
        /// a separate call with its own frame. SpecialName only sets the specialname metadata flag
        /// and does not change the lookup. Every accessor below carries the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText012()
        {
            // The inner call runs first, and its result becomes GetString's key argument. If the
            // table behind GetResourceKey changes, this accessor returns different text even
            // though 0x315e stays the same.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x315e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText02()
        {
            // The key literal is the only thing that differs between this accessor and the one
            // above. Moving from 0x315e to 0x3170 is what makes the two return separate entries.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3170), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText03()
        {
            // resourceCulture is read again on every call rather than captured once. If another
            // member of the partial class assigns it, the next call here uses the new culture at
            // once.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3182), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText04()
        {
            // No null check, trimming or fallback wraps GetString. Whatever it yields for key
            // 0x3194 goes to the caller unchanged.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3194), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText052()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31a6), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText06()
        {
            // Like every accessor here, this one takes no parameters, so a caller cannot pick a
            // culture for a single call. Only the class-wide resourceCulture decides which
            // language is returned.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31b8), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText072()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31ca), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText08()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31dc), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText09()
        {
            // The step from the previous key 0x31dc to 0x31ee is 0x12. The next step, to 0x31fc,
            // is only 0x0e. No formula based on method order reproduces the keys, so each literal
            // must be copied exactly.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31ee), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText10()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x31fc), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText11()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x320e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText122()
        {
            // This key, 0x321e, sits 0x10 above 0x320e, a third step size after 0x12 and 0x0e. The
            // gaps between literals are not uniform, so the table is matched by exact value.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x321e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText13()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3230), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText142()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3242), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText152()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3254), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText16()
        {
            // Nothing in the method links the digits in its name to 0x3266. Renaming the method
            // leaves its text unchanged, while editing the literal points it at another entry.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3266), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText17()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3278), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText18()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x328a), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText19()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x329c), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText202()
        {
            // Because the method is internal and static, it needs no instance and can be reached
            // from anywhere in the assembly. Callers still share one culture through the static
            // field.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x32ae), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText21()
        {
            // 0x32be follows 0x32ae by 0x10. Keeping ascending order across the file makes a
            // duplicate literal easy to spot, because it would break the rising sequence.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x32be), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText222()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x32d0), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText232()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x32e2), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText24()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x32f4), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText25()
        {
            // resourceCulture is shared by all accessors, and no lock is taken. A culture change
            // made on one thread can affect the text that a concurrent call on another thread
            // receives.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3306), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText26()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3318), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText272()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x332a), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText282()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x333c), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText29()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x334e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText30()
        {
            // 0x335e is 0x10 above 0x334e. Like the other literals, it is passed as an int, so the
            // same value reaches GetResourceKey on every call.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x335e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText31()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3370), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText322()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3382), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText332()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3394), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText34()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33a6), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText352()
        {
            // No resolved key is stored between calls, so GetResourceKey runs every time. A caller
            // that needs this text repeatedly, for example in a loop, pays for both lookups on
            // each pass unless it keeps the returned string.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33b8), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText36()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33ca), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText37()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33dc), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText38()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33ee), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText392()
        {
            // 0x33fe lies 0x10 above 0x33ee, and the next key, 0x3410, lies 0x12 above it. The mix
            // of step sizes continues through the rest of the file.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x33fe), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText40()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3410), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText41()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3420), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText422()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3432), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText43()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3444), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText442()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3456), resourceCulture);
        }

        /// <summary>
        /// Because this accessor is marked NoInlining, a stack trace taken inside either lookup
        /// shows it as its own frame rather than merging it into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText45()
        {
            // For an unchanged key table, resource set and culture, repeated calls return equal
            // text, because 0x3468 and resourceCulture are the only inputs.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3468), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText46()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x347a), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText47()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x348c), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText482()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x349e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText492()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x34b0), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText50()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x34c2), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText51()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x34d4), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText52()
        {
            // 0x34e4 sits 0x10 above 0x34d4, where most neighbours differ by 0x12. The gap is kept
            // exactly as written and is not derived from the method's position.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x34e4), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText53()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x34f6), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText542()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3508), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText55()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x351a), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText56()
        {
            // Any exception thrown by GetResourceKey or GetString for 0x352c is not caught here.
            // It reaches the caller unchanged, with this accessor's frame on the stack.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x352c), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText57()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x353e), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText582()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3550), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText59()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3562), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText602()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3574), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText612()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3586), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText622()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3598), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText632()
        {
            // The step from 0x3598 to 0x35a8 is 0x10. After that the file goes back to steps of
            // 0x12 up to the last key.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x35a8), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText642()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x35ba), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText652()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x35cc), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText66()
        {
            // Key 0x35de is fixed at compile time. Changing which entry this accessor returns
            // means changing the literal or the table behind GetResourceKey, not anything passed
            // in at run time.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x35de), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText67()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x35f0), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText682()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3602), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText692()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3614), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText702()
        {
            // This accessor shares its expression shape with all the others. Only 0x3626 separates
            // its output from its neighbours at 0x3614 and 0x3638.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3626), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText712()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x3638), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText722()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x364a), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText73()
        {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x365c), resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        internal static string LocalizedText742()
        {
            // 0x366e is the highest key in this file, and no literal here repeats. Reusing a value
            // that is already present would make two accessors return the same entry.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(0x366e), resourceCulture);
        }
    }
}
