namespace Editor.Domain
{
    /// <summary>
    /// 电话导出的列头: the heading of the first column of the phone export, whose cells name the
    /// record type.
    /// </summary>
    public class LangModelPhone
    {
        public static readonly string ROWNUM = "序号";
    }
}
