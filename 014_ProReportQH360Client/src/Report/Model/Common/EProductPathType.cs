namespace Report.Model.Common
{
    /// <summary>
    /// 产品路径: the folder under which a product keeps its files.
    /// </summary>
    public enum EProductPathType
    {
        QH360,
    }
}
