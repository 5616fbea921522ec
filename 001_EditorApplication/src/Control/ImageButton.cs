/*
 * A Button subclass that adds image settings as dependency properties: the bitmap, its margin,
 * stretch, height and width. Because they are dependency properties, a control template or data
 * binding can read them. Its static constructor points the default style key at ImageButton
 * itself, so WPF looks up a style made for this type instead of reusing Button's. The properties
 * only store values, and nothing here draws the image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editor.Application.Control
{
    internal class ImageButton : Button
    {
        public static readonly DependencyProperty ButtonImageProperty = DependencyProperty.Register("ButtonImage", typeof(BitmapImage), typeof(ImageButton), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// The image margin is 5 on every side until a caller or style sets a value.
        /// </summary>
        public static readonly DependencyProperty ButtonImageMarginProperty = DependencyProperty.Register("ButtonImageMargin", typeof(Thickness), typeof(ImageButton), new PropertyMetadata(new Thickness(5)));

        /// <summary>
        /// With the default Stretch.None, the bitmap keeps its natural pixel size unless this
        /// property is changed.
        /// </summary>
        public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register("ImageStretch", typeof(System.Windows.Media.Stretch), typeof(ImageButton), new PropertyMetadata(System.Windows.Media.Stretch.None));

        /// <summary>
        /// Height and width default to 0. They are registered with no validation or coercion
        /// callback, so any double is accepted.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImageButton), new PropertyMetadata((double)0));

        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageButton), new PropertyMetadata((double)0));

        public BitmapImage ButtonImage
        {
            get { return (BitmapImage)GetValue(ButtonImageProperty); }
            set { SetValue(ButtonImageProperty, value); }
        }

        public Thickness ButtonImageMargin
        {
            get { return (Thickness)GetValue(ButtonImageMarginProperty); }
            set { SetValue(ButtonImageMarginProperty, value); }
        }

        public System.Windows.Media.Stretch ImageStretch
        {
            get { return (System.Windows.Media.Stretch)GetValue(ImageStretchProperty); }
            set { SetValue(ImageStretchProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        /// <summary>
        /// Overriding the default style key makes WPF look for a style keyed by ImageButton's type,
        /// instead of giving it a plain Button's look.
        /// </summary>
        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }
    }
}
