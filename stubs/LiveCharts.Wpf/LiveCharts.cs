// Stand-in for the LiveCharts and LiveCharts.Wpf libraries, which no package registry here
// serves: only the members SeismoTank uses. The chart draws each series as a plain polyline
// scaled to its size, with the titles listed on the right; no axes, no animation.
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts
{
    public class ChartValues<T> : ObservableCollection<T>
    {
    }

    public class SeriesCollection : ObservableCollection<Wpf.LineSeries>
    {
    }

    public enum LegendLocation
    {
        Right
    }
}

namespace LiveCharts.Defaults
{
    public class ObservablePoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}

namespace LiveCharts.Wpf
{
    public class LineSeries
    {
        public string Title { get; set; }
        public IEnumerable Values { get; set; }
        public Geometry PointGeometry { get; set; }
        /// <summary>
        /// This stub never draws either property, and every line is left unfilled; LiveCharts draws
        /// point markers from PointGeometry and fills below the line with Fill.
        /// </summary>
        public Brush Fill { get; set; }
    }

    public class CartesianChart : FrameworkElement
    {
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.Register(
            "Series", typeof(SeriesCollection), typeof(CartesianChart),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LegendLocationProperty = DependencyProperty.Register(
            "LegendLocation", typeof(LegendLocation), typeof(CartesianChart),
            new FrameworkPropertyMetadata(LegendLocation.Right, FrameworkPropertyMetadataOptions.AffectsRender));

        private static readonly Brush[] Strokes =
        {
            Brushes.SteelBlue, Brushes.OrangeRed, Brushes.ForestGreen, Brushes.Goldenrod,
            Brushes.MediumPurple, Brushes.Black, Brushes.Teal
        };

        private const double LegendWidth = 180;

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        /// <summary>
        /// OnRender never reads this property, so the legend always sits on the right; LiveCharts
        /// places it where this property says.
        /// </summary>
        public LegendLocation LegendLocation
        {
            get { return (LegendLocation)GetValue(LegendLocationProperty); }
            set { SetValue(LegendLocationProperty, value); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Series == null || Series.Count == 0)
                return;

            // Values that are not ObservablePoint are dropped here. LiveCharts also plots plain
            // numbers, taking each one's index as X.
            var points = Series.Select(s => (s.Values ?? new object[0]).OfType<Defaults.ObservablePoint>().ToList()).ToList();
            var all = points.SelectMany(p => p).ToList();
            if (all.Count == 0)
                return;

            double minX = all.Min(p => p.X), maxX = all.Max(p => p.X);
            double minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
            double spanX = maxX > minX ? maxX - minX : 1;
            double spanY = maxY > minY ? maxY - minY : 1;
            double width = System.Math.Max(ActualWidth - LegendWidth, 1);
            double height = ActualHeight;
            double dip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

            for (int i = 0; i < Series.Count; i++)
            {
                var pen = new Pen(Strokes[i % Strokes.Length], 1.5);
                for (int j = 1; j < points[i].Count; j++)
                {
                    dc.DrawLine(pen,
                        new Point((points[i][j - 1].X - minX) / spanX * width, height - (points[i][j - 1].Y - minY) / spanY * height),
                        new Point((points[i][j].X - minX) / spanX * width, height - (points[i][j].Y - minY) / spanY * height));
                }

                var title = new FormattedText(Series[i].Title ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 12, pen.Brush, dip);
                dc.DrawText(title, new Point(width + 10, 5 + 16 * i));
            }
        }
    }
}
