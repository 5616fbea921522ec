/*
 * Senior banner report type; adds no members to JW_SeniorBannerRpt.
 */
namespace Editor.Domain.EditorDB
{
   public class MSeniorBannerRpt : JW_SeniorBannerRpt
    {
    }
}
