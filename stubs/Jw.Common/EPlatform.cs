// Stand-in for Jw.Common.EPlatform of the Jw SDK (not served by any registry): the platform ids
// the callers name, members only as called.
namespace Jw.Common
{
    public enum EPlatform
    {
        ePlatform_baidu,
    }
}
