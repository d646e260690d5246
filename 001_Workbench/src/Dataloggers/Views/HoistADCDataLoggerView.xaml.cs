/*
 * Redraws whenever either point list changes or the canvas is resized. Change notifications are
 * marshalled onto the UI thread. Both series share one bounding box, so they stay comparable, and
 * the Y extremes are shown as whole-number labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OxyPlot;
using Workbench.Controllers;

namespace Workbench.Views
{
    /// <summary>
    /// The view of the hoist ADC data logger: draws the logger's OxyPlot data points (PointsADC1/PointsADC2) as two
    /// polylines, scaled to the canvas, each time the logger announces new points.
    /// </summary>
    public partial class HoistADCDataLoggerView : UserControl
    {
        private readonly HoistADCDataLogger _controller;

        public HoistADCDataLoggerView(HoistADCDataLogger controller)
        {
            _controller = controller;
            DataContext = _controller;
            InitializeComponent();
            _controller.PropertyChanged += Controller_PropertyChanged;
        }

        private void Controller_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(HoistADCDataLogger.PointsADC1) || e.PropertyName == nameof(HoistADCDataLogger.PointsADC2))
            {
                // Notifications arrive off the UI thread; BeginInvoke queues the redraw there
                // without blocking the sender.
                Dispatcher.BeginInvoke(new Action(DrawPlot));
            }
        }

        /// <summary>
        /// ToCanvas reads the canvas's actual size, so a resize needs a full redraw.
        /// </summary>
        private void PlotCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            DrawPlot();
        }

        private void DrawPlot()
        {
            // The logger adds points on the serial port's thread: draw from copies.
            var adc1 = _controller.PointsADC1?.ToArray() ?? new DataPoint[0];
            var adc2 = _controller.PointsADC2?.ToArray() ?? new DataPoint[0];
            var all = adc1.Concat(adc2).ToArray();
            // With no points, the lines and labels are cleared; Min and Max would throw on an
            // empty sequence.
            if (all.Length == 0)
            {
                Adc1Line.Points = new PointCollection();
                Adc2Line.Points = new PointCollection();
                MaxLabel.Text = MinLabel.Text = string.Empty;
                return;
            }

            // Taken over both series together, so equal values from ADC1 and ADC2 land at the same
            // height.
            double minX = all.Min(p => p.X), maxX = all.Max(p => p.X);
            double minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
            Adc1Line.Points = ToCanvas(adc1, minX, maxX, minY, maxY);
            Adc2Line.Points = ToCanvas(adc2, minX, maxX, minY, maxY);
            MaxLabel.Text = maxY.ToString("F0");
            MinLabel.Text = minY.ToString("F0");
        }

        private PointCollection ToCanvas(IEnumerable<DataPoint> points, double minX, double maxX, double minY, double maxY)
        {
            var width = PlotCanvas.ActualWidth;
            var height = PlotCanvas.ActualHeight;
            // A zero span (one point, or all values equal) becomes 1, which avoids dividing by
            // zero and places those points on the left or bottom edge.
            var spanX = maxX > minX ? maxX - minX : 1;
            var spanY = maxY > minY ? maxY - minY : 1;
            // Y is flipped because canvas Y grows downward. With minY 0, maxY 100 and height 200,
            // the value 100 maps to 0 (the top) and 25 maps to 150. For X, with range 10 to 20 and
            // width 400, the value 15 maps to 200.
            return new PointCollection(points.Select(p => new Point(
                (p.X - minX) / spanX * width,
                height - (p.Y - minY) / spanY * height)));
        }
    }
}
