/*
 * Supplies localized strings to the rest of the program through static, parameterless accessors on
 * the partial class LocalizedStrings. Each accessor in this part does the same two-step lookup. It
 * passes a fixed integer to ResourceKeys.KeyTable.GetResourceKey to get a resource key. It then
 * passes that key, together with the class's resourceCulture field, to ResourceLookup.GetString
 * and returns that string unchanged. No accessor caches a result or keeps state of its own, so
 * each call uses whatever resourceCulture holds at that moment. The accessors differ only in name
 * and in the integer they pass, and in each one shown here the two carry the same number.
 */
namespace Localization {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    internal partial class LocalizedStrings {
        
        /// <summary>
        /// Every accessor here carries these two attributes. The SuppressMessage attribute silences
        /// the CA1811 code-analysis rule about uncalled code, so an accessor that nothing
        /// references does not raise a warning. NoInlining tells the JIT to keep the method as a
        /// real call instead of copying its body into the caller. As a result, every use reaches
        /// this method at run time and shows up as its own frame in stack traces.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString9982() {
            // C# evaluates arguments left to right. GetResourceKey(9982) therefore runs first,
            // resourceCulture is read second, and only then is GetString called with both values.
            // A call to ResourceString9982 thus makes exactly one key lookup and one string
            // lookup, and returns the GetString result unchanged.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(9982), resourceCulture);
        }
        
        /// <summary>
        /// The attributes change only analysis warnings and JIT inlining. They have no effect on
        /// which key is fetched or which string is returned.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10000() {
            // Nothing is cached. If resourceCulture changes between two calls to
            // ResourceString10000, those calls can return different strings even though the key
            // number is 10000 both times.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10000), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10018() {
            // The number in the accessor name equals the number passed to GetResourceKey: 10018
            // and 10018 here. That lets a reader tell from a call site which table entry is read.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10018), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10036() {
            // Traced for this accessor: GetResourceKey(10036) yields a key, and GetString receives
            // that key plus the current resourceCulture. The caller gets back exactly what
            // GetString returns.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10036), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10054() {
            // The method takes no parameters, so its key number, 10054, can only change by editing
            // this line. The name should then be edited to match, keeping the number in the name
            // and the number in the call equal.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10054), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10072() {
            // The key number here, 10072, is 18 more than the one before it. That spacing holds
            // between most neighbours in this part, but not all of them, so a number should be
            // read from its line and not computed.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10072), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10090() {
            // The accessor adds no checks around the lookup. Whatever GetResourceKey(10090) or
            // GetString does with an unknown key or culture passes straight through to the caller.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10090), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10108() {
            // The accessors appear in ascending order of key number. After 10090 comes 10108, so a
            // new accessor fits where its number falls in that order.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10108), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10126() {
            // This is the same two-step lookup with 10126. The key is resolved first, and the
            // culture is read second, when GetString's arguments are evaluated.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10126), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10144() {
            // Because the method is static and reads only the shared resourceCulture field, every
            // caller in the program sees the same culture for key 10144 at a given moment.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10144), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10162() {
            // Here the name and the argument both carry 10162. Calling ResourceString10162
            // performs GetResourceKey(10162) and then GetString with that key and the current
            // culture.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10162), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10180() {
            // Key 10180 follows 10162 by 18, continuing the spacing seen so far in this run.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10180), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10198() {
            // There is no local variable or branch, so the single return expression makes up the
            // whole behaviour of the accessor. The key for 10198 is resolved on each call and
            // never stored.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10198), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10216() {
            // The GetString result is returned as is. This accessor does not trim, format or
            // replace the string for key 10216.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10216), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10234() {
            // An exception thrown by either lookup for key 10234 is not caught here, so it reaches
            // the caller of ResourceString10234 directly.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10234), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10252() {
            // Key 10252 is resolved through the same KeyTable as every other accessor in this
            // part. Only the integer argument selects the entry.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10252), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10270() {
            // Worked through: ResourceString10270 calls GetResourceKey(10270) and reads
            // resourceCulture. Both values go to GetString, and its answer becomes the return
            // value.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10270), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10288() {
            // Key 10288 continues the ascending order. The name suffix and the call argument are
            // again equal.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10288), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10306() {
            // Since NoInlining keeps this as a separate call, the key-10306 lookup appears as its
            // own frame when debugging a failed resource fetch.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10306), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10324() {
            // A different culture in resourceCulture changes only the second argument to
            // GetString. The key produced for 10324 is fetched the same way regardless of culture.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10324), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10342() {
            // This is the same pattern for 10342: one GetResourceKey call followed by one
            // GetString call, with nothing kept between calls.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10342), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10360() {
            // The key number 10360 appears only in the accessor name and in this call. Changing it
            // in one place alone would make the name point to a different entry from the one
            // actually read.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10360), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10378() {
            // This accessor reads entry 10378 under the current resourceCulture and returns the
            // result unchanged.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10378), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10396() {
            // Key 10396 follows 10378 by 18, still in ascending order.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10396), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10414() {
            // No argument is validated before the lookup for 10414. The number is fixed in the
            // source, so a caller has no input to get wrong.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10414), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10432() {
            // Calling ResourceString10432 twice performs two full lookups, because the accessor
            // keeps no copy of an earlier result.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10432), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10450() {
            // Key 10450 passes through GetResourceKey and then through GetString with the shared
            // culture, as in every accessor here.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10450), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10468() {
            // The name and the argument carry the same number, 10468, matching the rule kept
            // throughout this part.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10468), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10486() {
            // Entry 10486 is reached only through this accessor within the code shown. No other
            // method here passes 10486.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10486), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10504() {
            // The accessor stays parameterless, so callers that need entry 10504 under another
            // culture depend on the value of resourceCulture at call time.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10504), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10522() {
            // Key 10522 is 18 past 10504, continuing the ascending run of accessors.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10522), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10540() {
            // The return expression is evaluated fresh on every call to ResourceString10540, so
            // key resolution and the culture read both happen each time.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10540), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10558() {
            // Once GetString has returned, the string for key 10558 goes back to the caller with
            // no further processing.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10558), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10576() {
            // This is the same two-step lookup, with 10576 as the fixed key number.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10576), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10594() {
            // Key 10594 is resolved through the same table, then read under resourceCulture, then
            // returned.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10594), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10612() {
            // Worked through: ResourceString10612 leads to GetResourceKey(10612), then
            // GetString(key, resourceCulture), and the accessor returns that value.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10612), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10630() {
            // Key 10630 keeps the order ascending. The next accessor, 10648, follows it by the
            // usual 18.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10630), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10648() {
            // After 10648 the step to the next accessor is 14 rather than 18. This shows that key
            // numbers cannot be derived from their position in the file.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10648), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10662() {
            // Key 10662 is 14 above 10648. The name and the argument still match, as in the other
            // accessors.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10662), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10680() {
            // From 10662 to 10680 the step is back to 18. The lookup itself is the same
            // key-then-culture call.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10680), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10698() {
            // Key 10698 is followed by 10712, another step of 14. Each number is written out on
            // its own line and not calculated.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10698), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10712() {
            // Key 10712 goes through the same sequence: the key is resolved, the culture is read,
            // and the string is returned unchanged.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10712), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10730() {
            // From 10712 to 10730 the step is again 18, and the pattern holds through the rest of
            // the file.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10730), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10748() {
            // ResourceString10748 makes one key lookup and one string lookup per call and keeps
            // nothing between calls.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10748), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10766() {
            // Key 10766 is read under whatever culture the shared field holds when this line runs.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10766), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10784() {
            // Key 10784: the number in the name and the number passed to GetResourceKey are equal.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10784), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10802() {
            // Any failure while looking up key 10802 passes straight to the caller, because the
            // accessor has no try block.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10802), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10820() {
            // Key 10820 continues the ascending order. The next accessor follows it by 18.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10820), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10838() {
            // Worked through: for 10838, GetResourceKey(10838) runs before resourceCulture is
            // read, and GetString then receives both values.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10838), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10856() {
            // Key 10856 is returned unchanged from GetString, with no fallback string supplied
            // here.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10856), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10874() {
            // Because the method is static, calling ResourceString10874 needs no instance of
            // LocalizedStrings.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10874), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10892() {
            // Key 10892 is resolved through the same KeyTable, and only the integer argument
            // distinguishes this accessor.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10892), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10910() {
            // Key 10910 follows 10892 by 18, still in ascending order.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10910), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10928() {
            // Key 10928 uses the same two calls, evaluated left to right, and nothing is cached.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10928), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10946() {
            // ResourceString10946 reads the shared culture at call time, so it follows any change
            // made to resourceCulture before the call.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10946), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10964() {
            // Key 10964: the name suffix and the argument match here as in every accessor shown.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10964), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString10982() {
            // Key 10982 is the last number below 11000. The ascending order carries on past it
            // without any break in the pattern.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(10982), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11000() {
            // Worked through: ResourceString11000 calls GetResourceKey(11000), then passes that
            // key and resourceCulture to GetString and returns the result.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11000), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11018() {
            // Key 11018 follows 11000 by 18, continuing the regular spacing.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11018), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11036() {
            // Key 11036 is resolved on every call. No field stores the key or the string.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11036), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11054() {
            // Key 11054 goes through the same key-then-culture lookup, with the result returned as
            // is.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11054), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11072() {
            // Key 11072 is fixed in the source, so this accessor always asks the table for the
            // same entry.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11072), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11090() {
            // Key 11090: GetResourceKey runs first, then resourceCulture is read, then GetString
            // is called.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11090), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11108() {
            // Key 11108 continues the ascending order, and its name and argument are equal.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11108), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11126() {
            // ResourceString11126 returns whatever GetString gives for this key and culture,
            // without changing it.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11126), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11144() {
            // Key 11144 has no guard or fallback here, so results and failures pass straight to
            // the caller.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11144), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11162() {
            // Key 11162 follows 11144 by 18, in keeping with the regular spacing since 10712.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11162), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11180() {
            // Key 11180 is one more instance of the same two-call lookup under the current
            // culture.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11180), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11198() {
            // Key 11198: the NoInlining attribute above keeps this as a separate call at run time.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11198), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11216() {
            // Worked through: ResourceString11216 performs GetResourceKey(11216) and then
            // GetString with resourceCulture, returning that string.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11216), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11234() {
            // Key 11234 keeps the name and the argument equal and the order ascending.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11234), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11252() {
            // Key 11252 is read fresh on every call, since the accessor keeps no state.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11252), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11270() {
            // Key 11270 goes through the table, then through GetString with the shared culture,
            // and the string is returned.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11270), resourceCulture);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceString11288() {
            // Key 11288 is the highest number in this part of the class. It uses the same two-step
            // lookup as every accessor above it.
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(11288), resourceCulture);
        }
    }
}
