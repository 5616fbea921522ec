// Stand-in for the search engine's ad preview service that the rank check asks for a keyword's
// results page (by keyword, region IP and device). The service can't be had: the pages are read
// from a local store under StoreFolder (environment PREVIEW_STORE, else a folder beside the
// program), as <device>/<keyword>.html, where a test or a saved page put them.
using System;
using System.IO;

namespace Editor.BLL.CheckRank.MParsing
{
    /// <summary>How a preview request ended.</summary>
    public enum EWebStatus
    {
        ok,
        OutTime,
        EmptyResult,
    }

    /// <summary>A preview request: the keyword, the region's IP and the device (0 computer, 1 mobile).</summary>
    public class PreviewServiceReq
    {
        public string RegionIP { get; set; }
        public byte Device { get; set; }
        public bool IsKeepAliveValid { get; set; }
        public string Keyword { get; set; }
    }

    /// <summary>A preview reply: its state and the page.</summary>
    public class RequestResult
    {
        public EWebStatus State { get; set; }
        public string Html { get; set; }
    }

    public static class PreviewServices
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("PREVIEW_STORE")
            ?? Path.Combine(AppContext.BaseDirectory, "preview-store");

        /// <summary>The stored page's path for a keyword and device.</summary>
        public static string PagePath(string aKeyword, byte aDevice)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                aKeyword = aKeyword.Replace(c, '_');
            }
            return Path.Combine(StoreFolder, aDevice.ToString(), aKeyword + ".html");
        }

        public static RequestResult GetPreview(PreviewServiceReq aReq)
        {
            string path = PagePath(aReq.Keyword ?? "", aReq.Device);
            if (!File.Exists(path))
            {
                return new RequestResult { State = EWebStatus.EmptyResult, Html = "" };
            }
            string html = File.ReadAllText(path);
            return new RequestResult { State = html.Length == 0 ? EWebStatus.EmptyResult : EWebStatus.ok, Html = html };
        }
    }
}
