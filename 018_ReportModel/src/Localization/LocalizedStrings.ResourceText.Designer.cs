namespace Localization {
    internal partial class LocalizedStrings {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText01() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7210), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText02() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7228), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText03() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7246), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText04() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7264), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText05() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7284), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText06() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7302), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText07() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7320), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText08() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7338), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText09() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7356), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText10() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7372), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText11() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7390), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText12() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7408), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText13() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7422), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText14() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7440), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText15() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7460), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText16() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7480), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText17() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7500), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText18() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7520), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText19() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7540), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText20() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7560), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText21() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7580), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText22() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7600), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText23() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7620), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText24() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7638), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText25() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7658), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText26() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7678), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText27() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7698), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText28() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7718), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText29() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7738), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText30() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7758), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText31() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7778), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText32() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7798), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText33() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7818), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText34() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7836), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText35() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7856), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText36() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7876), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText37() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7896), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText38() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7916), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText39() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7936), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText40() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7956), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText41() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7974), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText42() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(7994), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText43() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8014), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText44() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8034), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText45() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8054), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText46() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8074), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText47() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8096), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText48() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8116), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText49() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8138), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText50() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8158), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText51() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8180), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText52() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8202), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText53() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8222), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText54() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8244), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText55() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8266), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText56() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8286), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText57() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8304), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText58() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8324), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText59() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8344), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText60() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8364), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText61() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8384), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText62() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8404), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText63() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8424), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText64() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8444), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText65() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8464), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText66() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8484), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText67() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8504), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText68() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8522), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText69() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8542), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText70() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8562), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText71() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8582), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText72() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8602), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText73() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8622), resourceCulture);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        internal static string ResourceText74() {
            return ResourceLookup.GetString(ResourceKeys.KeyTable.GetResourceKey(8642), resourceCulture);
        }
    }
}
