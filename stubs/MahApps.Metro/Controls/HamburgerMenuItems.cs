// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>An entry of a hamburger menu: whether it is shown, and a free Tag.</summary>
    public class HamburgerMenuItemBase : Freezable
    {
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(HamburgerMenuItemBase), new PropertyMetadata(true));

        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register(nameof(Tag), typeof(object), typeof(HamburgerMenuItemBase), new PropertyMetadata(null));

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public object Tag
        {
            get => GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new HamburgerMenuItemBase();
    }

    /// <summary>A menu entry with a Label that stands for a page (TargetPageType: the controller type in 001).</summary>
    public class HamburgerMenuItem : HamburgerMenuItemBase
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string), typeof(HamburgerMenuItem), new PropertyMetadata(null));

        public static readonly DependencyProperty TargetPageTypeProperty =
            DependencyProperty.Register(nameof(TargetPageType), typeof(Type), typeof(HamburgerMenuItem), new PropertyMetadata(null));

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Type TargetPageType
        {
            get => (Type)GetValue(TargetPageTypeProperty);
            set => SetValue(TargetPageTypeProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new HamburgerMenuItem();
    }

    /// <summary>A menu entry drawn with a glyph: a character of an icon font (Segoe MDL2 Assets in 001).</summary>
    public class HamburgerMenuGlyphItem : HamburgerMenuItem
    {
        public static readonly DependencyProperty GlyphProperty =
            DependencyProperty.Register(nameof(Glyph), typeof(string), typeof(HamburgerMenuGlyphItem), new PropertyMetadata(null));

        public string Glyph
        {
            get => (string)GetValue(GlyphProperty);
            set => SetValue(GlyphProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new HamburgerMenuGlyphItem();
    }

    /// <summary>The entries of a hamburger menu; a DispatcherObject, so it has a Dispatcher.</summary>
    public class HamburgerMenuItemCollection : FreezableCollection<HamburgerMenuItemBase>
    {
        protected override Freezable CreateInstanceCore() => new HamburgerMenuItemCollection();
    }
}
