// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    /// <summary>The edge of its container that a Flyout is docked to.</summary>
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom,
    }

    /// <summary>
    /// A panel that lies over the other children of its container (a Grid), docked to the edge given by Position,
    /// and is shown while IsOpen is true. Its header row (shown when Header is set) has a button that closes it.
    /// </summary>
    [TemplatePart(Name = PartCloseButton, Type = typeof(ButtonBase))]
    public class Flyout : HeaderedContentControl
    {
        private const string PartCloseButton = "PART_CloseButton";

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(Flyout),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            nameof(Position), typeof(Position), typeof(Flyout), new PropertyMetadata(Position.Left, OnPositionChanged));

        private ButtonBase _closeButton;

        static Flyout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Flyout), new FrameworkPropertyMetadata(typeof(Flyout)));
        }

        public Flyout()
        {
            Visibility = Visibility.Collapsed;
            ApplyPosition();
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public Position Position
        {
            get => (Position)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public override void OnApplyTemplate()
        {
            if (_closeButton != null)
            {
                _closeButton.Click -= OnCloseButtonClick;
            }

            base.OnApplyTemplate();
            _closeButton = GetTemplateChild(PartCloseButton) as ButtonBase;
            if (_closeButton != null)
            {
                _closeButton.Click += OnCloseButtonClick;
            }
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e) => SetCurrentValue(IsOpenProperty, false);

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var flyout = (Flyout)d;
            // The flyout appears and disappears at once here, by its Visibility alone; MahApps
            // slides a flyout in and out with an animation when IsOpen changes.
            flyout.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void OnPositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Flyout)d).ApplyPosition();

        private void ApplyPosition()
        {
            switch (Position)
            {
                case Position.Left:
                case Position.Right:
                    HorizontalAlignment = Position == Position.Left ? HorizontalAlignment.Left : HorizontalAlignment.Right;
                    VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                default:
                    HorizontalAlignment = HorizontalAlignment.Stretch;
                    VerticalAlignment = Position == Position.Top ? VerticalAlignment.Top : VerticalAlignment.Bottom;
                    break;
            }
        }
    }
}
