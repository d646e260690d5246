// Stand-in for MahApps.Metro.IconPacks, which the package registry does not serve.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MahApps.Metro.IconPacks
{
    /// <summary>
    /// An icon drawn as the outline of a path in a 24 x 24 box, scaled to the element's size, in the Foreground brush.
    /// Width/Height give the size (16 x 16 when not set); ToolTip and the other element properties work as usual.
    /// </summary>
    public abstract class PackIconBase : Control
    {
        private const double Box = 24;

        static PackIconBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PackIconBase), new FrameworkPropertyMetadata(typeof(PackIconBase)));
            ForegroundProperty.OverrideMetadata(typeof(PackIconBase),
                new FrameworkPropertyMetadata(SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));
        }

        /// <summary>The icon's outline in the 24 x 24 box (null: nothing to draw).</summary>
        protected abstract Geometry GetGeometry();

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(Math.Min(16, constraint.Width), Math.Min(16, constraint.Height));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Geometry geometry = GetGeometry();
            double scale = Math.Min(ActualWidth, ActualHeight) / Box;
            if (geometry == null || scale <= 0)
            {
                return;
            }

            drawingContext.PushTransform(new TranslateTransform((ActualWidth - Box * scale) / 2, (ActualHeight - Box * scale) / 2));
            drawingContext.PushTransform(new ScaleTransform(scale, scale));
            var pen = new Pen(Foreground, 2.5) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round, LineJoin = PenLineJoin.Round };
            drawingContext.DrawGeometry(null, pen, geometry);

            drawingContext.Pop();
            drawingContext.Pop();
        }
    }

    /// <summary>The Material icons that 001 uses (PtaController: Check and Cancel).</summary>
    public enum PackIconMaterialKind
    {
        None,
        Cancel,
        Check,
    }

    /// <summary>A Material icon chosen by Kind.</summary>
    public class PackIconMaterial : PackIconBase
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
            nameof(Kind), typeof(PackIconMaterialKind), typeof(PackIconMaterial),
            new FrameworkPropertyMetadata(PackIconMaterialKind.None, FrameworkPropertyMetadataOptions.AffectsRender));

        // A tick; a circle crossed by a slash.
        private static readonly Geometry CheckGeometry = Frozen("M 4,12.5 L 9.5,18 L 20,6.5");
        private static readonly Geometry CancelGeometry = Frozen("M 12,3 A 9,9 0 1 1 11.99,3 Z M 5.6,5.6 L 18.4,18.4");

        public PackIconMaterialKind Kind
        {
            get => (PackIconMaterialKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        protected override Geometry GetGeometry()
        {
            switch (Kind)
            {
                case PackIconMaterialKind.Check:
                    return CheckGeometry;
                case PackIconMaterialKind.Cancel:
                    return CancelGeometry;
                default:
                    return null;
            }
        }

        private static Geometry Frozen(string data)
        {
            Geometry geometry = Geometry.Parse(data);
            geometry.Freeze();
            return geometry;
        }
    }
}
