// Stand-in for Jw.Common.EError of the Jw SDK (error codes that results carry): members as called.
namespace Jw.Common
{
    public enum EError
    {
        None = 0,
        LocalHandlerError = 3,
    }
}
