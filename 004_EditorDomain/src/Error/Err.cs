namespace Editor.Domain.Error
{
    /// <summary>
    /// 错误代码常量：名称中的数字即错误代码（语言表键 error_代码），None 为无错误
    /// </summary>
    public static class Err
    {
        public const long C1005048 = 1005048;
        public const long C1005049 = 1005049;
        public const long C1005054 = 1005054;
        public const long C1005055 = 1005055;
        public const long C2022009 = 2022009;
        public const long C2022010 = 2022010;
        public const long C901877 = 901877;
        public const long C909020 = 909020;
        public const long C909021 = 909021;
        public const long C909022 = 909022;
        public const long C909023 = 909023;
        public const long C909024 = 909024;
        public const long C909025 = 909025;
        public const long C909026 = 909026;
        public const long C909027 = 909027;
        public const long C909028 = 909028;
        public const long C909029 = 909029;
        public const long C909030 = 909030;
        public const long C909031 = 909031;
        public const long C909250 = 909250;
        public const long C909251 = 909251;
        public const long C909255 = 909255;
        public const long C909256 = 909256;
        public const long C909257 = 909257;
        public const long D2022008 = 2022008;
        public const long D2022009 = 2022009;
        public const long D2022011 = 2022011;
        public const long D2022012 = 2022012;
        public const long None = 0;
    }
}
