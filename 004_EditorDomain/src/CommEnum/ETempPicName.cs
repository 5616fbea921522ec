/*
 * Four picture names, pic_img then pic1 to pic3, valued 0 to 3.
 */
namespace Editor.Domain.CommEnum
{
    public enum ETempPicName
    {
        pic_img,
        pic1_img,
        pic2_img,
        pic3_img,
    }
}
