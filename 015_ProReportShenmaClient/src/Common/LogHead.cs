namespace Pro.ReportShenmaClient.Common
{
    /// <summary>
    /// 日志与提示的标识: each head is its own name; H0407135822 is the loading marker that the payment
    /// window compares against.
    /// </summary>
    public static class LogHead
    {
        public const string H0407135822 = "H0407135822";
        public const string H0407135823 = "H0407135823";
        public const string H1099999999 = "H1099999999";
        public const string H170106481120 = "H170106481120";
        public const string H170106481130 = "H170106481130";
        public const string H170106481131 = "H170106481131";
        public const string H170106481132 = "H170106481132";
        public const string H170106481134 = "H170106481134";
        public const string H170106481810 = "H170106481810";
        public const string H170116171852 = "H170116171852";
        public const string H170116171853 = "H170116171853";
        public const string H170401143520 = "H170401143520";
        public const string H7777777777 = "H7777777777";
    }
}
