// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Windows;
using System.Windows.Markup;

// Generic.xaml in this assembly holds the templates of MetroWindow, the dialogs and Flyout.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

// The XAML of 001 reaches MahApps.Metro.Controls through this URI (mah:ProgressRing, mah:MetroProgressBar,
// Controls:Flyout); the dialogs and the accent brushes are mapped as well for the views still to be written.
[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls.Dialogs")]
[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/controls", "mah")]
