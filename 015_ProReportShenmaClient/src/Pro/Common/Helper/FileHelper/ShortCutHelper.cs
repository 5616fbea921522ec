using System;

namespace Pro.Common.Helper.FileHelper
{
    /// <summary>
    /// 快捷方式: writes a Windows shortcut (.lnk) through the Windows Script Host shell.
    /// </summary>
    public class ShortCutHelper
    {
        /// <summary>
        /// 目标程序
        /// </summary>
        public string Path { get; set; }

        public string WorkingDirectory { get; set; }

        public string Arguments { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// 保存快捷方式到 aLinkPath
        /// </summary>
        public void Save(string aLinkPath)
        {
            Type shellType = Type.GetTypeFromProgID("WScript.Shell");
            if (shellType == null)
            {
                throw new PlatformNotSupportedException("WScript.Shell");
            }
            dynamic shell = Activator.CreateInstance(shellType);
            dynamic link = shell.CreateShortcut(aLinkPath);
            link.TargetPath = Path;
            link.WorkingDirectory = WorkingDirectory;
            link.Arguments = Arguments;
            link.Description = Description;
            link.Save();
        }
    }
}
