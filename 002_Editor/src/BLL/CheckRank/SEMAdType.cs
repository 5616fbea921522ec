/*
 * Lists the ad formats TEXT, VIDEO and PICTURE, numbered 0 to 2.
 */
namespace Editor.BLL.CheckRank;

public enum SEMAdType
{
    TEXT = 0,
    VIDEO = 1,
    PICTURE = 2,
}
