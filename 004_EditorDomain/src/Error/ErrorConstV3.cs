namespace Editor.Domain.Error
{
    /// <summary>
    /// 错误代码常量（V3）：名称中的数字即错误代码（语言表键 error_代码）
    /// </summary>
    public static class ErrorConstV3
    {
        public const long M9011510 = 9011510;
        public const long M9012002 = 9012002;
        public const long M9012003 = 9012003;
        public const long M901877 = 901877;
        public const long M909354 = 909354;
        public const long M909355 = 909355;
        public const long M909356 = 909356;
        public const long M909357 = 909357;
        public const long M909358 = 909358;
        public const long M909359 = 909359;
        public const long M909360 = 909360;
        public const long M909361 = 909361;
        public const long M909362 = 909362;
        public const long M909363 = 909363;
        public const long M909364 = 909364;
        public const long M909365 = 909365;
        public const long M909366 = 909366;
        public const long M909367 = 909367;
        public const long M909368 = 909368;
        public const long M909369 = 909369;
        public const long M909370 = 909370;
        public const long M909371 = 909371;
    }
}
