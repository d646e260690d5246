// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro
{
    /// <summary>
    /// The accent brushes that 001 looks up by key (TestView: FindResource("MahApps.Brushes.Accent"/"Accent3"/"Accent4")).
    /// MetroWindow adds the ones that the application does not define itself; App.xaml may also merge this dictionary.
    /// </summary>
    public class AccentBrushes : ResourceDictionary
    {
        public const string AccentKey = "MahApps.Brushes.Accent";
        public const string Accent3Key = "MahApps.Brushes.Accent3";
        public const string Accent4Key = "MahApps.Brushes.Accent4";

        public AccentBrushes()
        {
            Add(AccentKey, Frozen(0xCC));
            Add(Accent3Key, Frozen(0x66));
            Add(Accent4Key, Frozen(0x33));
        }

        private static SolidColorBrush Frozen(byte alpha)
        {
            var brush = new SolidColorBrush(Color.FromArgb(alpha, 0x11, 0x9E, 0xDA));
            brush.Freeze();
            return brush;
        }
    }
}
