// Stand-in for MahApps.Metro, which the package registry does not serve.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MahApps.Metro.Controls
{
    /// <summary>A busy indicator: an arc in the Foreground brush that turns while the ring is visible.</summary>
    public class ProgressRing : Control
    {
        private readonly RotateTransform _rotation = new RotateTransform();

        static ProgressRing()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressRing), new FrameworkPropertyMetadata(typeof(ProgressRing)));
            ForegroundProperty.OverrideMetadata(typeof(ProgressRing),
                new FrameworkPropertyMetadata(SystemColors.HighlightBrush, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public ProgressRing()
        {
            IsHitTestVisible = false;
            RenderTransformOrigin = new Point(0.5, 0.5);
            RenderTransform = _rotation;
            // The ring turns whenever it is visible and stops when hidden; MahApps starts and
            // stops its ring through an IsActive property, which this stub lacks.
            IsVisibleChanged += (sender, e) => Spin((bool)e.NewValue);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            double size = Math.Min(60, Math.Min(constraint.Width, constraint.Height));
            return new Size(size, size);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double size = Math.Min(ActualWidth, ActualHeight);
            if (size <= 4)
            {
                return;
            }

            double thickness = Math.Max(2, size / 10);
            double radius = (size - thickness) / 2;
            var center = new Point(ActualWidth / 2, ActualHeight / 2);

            // Three quarters of a circle, from the top clockwise to the left.
            var arc = new StreamGeometry();
            using (StreamGeometryContext context = arc.Open())
            {
                context.BeginFigure(new Point(center.X, center.Y - radius), false, false);
                context.ArcTo(new Point(center.X - radius, center.Y), new Size(radius, radius), 0, true, SweepDirection.Clockwise, true, false);
            }

            arc.Freeze();
            var pen = new Pen(Foreground, thickness) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round };
            drawingContext.DrawGeometry(null, pen, arc);
        }

        private void Spin(bool on)
        {
            if (on)
            {
                var turn = new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever };
                _rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
            }
            else
            {
                _rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            }
        }
    }
}
