namespace Pro.Common
{
    /// <summary>
    /// 剪贴板: puts the exported text on the system clipboard (the clipboard exports call it on
    /// the application's dispatcher).
    /// </summary>
    public class MyClipboard
    {
        public static void SetDataObject(object aData)
        {
            System.Windows.Clipboard.SetDataObject(aData);
        }
    }
}
