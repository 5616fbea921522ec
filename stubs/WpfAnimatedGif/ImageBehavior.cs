// Stand-in for WpfAnimatedGif.ImageBehavior (the animated GIF library): sets an image's source;
// the stand-in shows the first frame only, as a plain Image does.
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static void SetAnimatedSource(Image aImage, ImageSource aSource)
        {
            aImage.Source = aSource;
        }
    }
}
