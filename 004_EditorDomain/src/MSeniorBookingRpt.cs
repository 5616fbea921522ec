/*
 * An empty subclass that inherits everything from JW_SeniorBookingRpt unchanged.
 */
namespace
Editor.Domain.EditorDB
{
    public class MSeniorBookingRpt : JW_SeniorBookingRpt
    {
    }
}
