/*
 * Keeps one active window, active page and secondary page in static fields, so any code in the
 * assembly can set or read them without passing references.
 */
using Editor.Application.Interface;


namespace EditorSession
{
    internal class EditorContext
    {
        /// <summary>
        /// Shared by every caller and null until the matching setter runs.
        /// </summary>
        private static IWindow 全局界面;
        private static IPage 全局页面;
        private static IPage 全局左页面;

        internal static IWindow GetActiveWindow()
        {
            return 全局界面;
        }

        internal static void SetActiveWindow(IWindow window)
        {
            全局界面 = window;
        }

        internal static IPage GetActivePage()
        {
            return 全局页面;
        }

        internal static void SetActivePage(IPage page)
        {
            全局页面 = page;
        }

        internal static IPage GetSecondaryPage()
        {
            return 全局左页面;
        }

        /// <summary>
        /// Independent of the active page; setting one leaves the other unchanged.
        /// </summary>
        internal static void SetSecondaryPage(IPage page)
        {
            全局左页面 = page;
        }
    }
}
