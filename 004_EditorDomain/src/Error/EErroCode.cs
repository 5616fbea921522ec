namespace Editor.Domain.Error
{
    /// <summary>
    /// 文本校验的错误代码：the codes BWindows.EditContexts's edit workers strip from a row's stored status before
    /// adding the fresh validation results. The first commit holds neither their numbers nor the code that
    /// sets them, so they are numbered here from 9903001, clear of the platform codes and of ErrorCode's.
    /// </summary>
    public enum EErroCode
    {
        StringTooLengthError = 9903001,
        NOMATCH = 9903002,
        IDHave = 9903003,
        IDConnotNull = 9903004,
        ValueNotMatch = 9903005,
        OnlyWithNumberLetterReplenish = 9903006,
        CanOnlyNumber = 9903007,
        OnlyWithCRLF = 9903008,
        ThirtyCharactersLimit = 9903009,
        CanNotNull = 9903010,
    }
}
