/*
 * Declares IpcManager, a class with no fields, properties or methods.
 */
namespace Report.Bll.BLLManager;

public class IpcManager
{
}
