// Stand-in for the framework's chart control, whose Mono build is an empty shell: only the members
// that frmMain and its Designer use, drawing each series as a plain line on its chart area.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { None, DiagonalRight }

    public enum SeriesChartType { Line }

    public enum TextOrientation { Auto, Rotated270 }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new Collection<ChartArea>();
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
        }

        public Collection<ChartArea> ChartAreas { get; private set; }

        public SeriesCollection Series { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Fills the first chart area and draws each series across it, the y range from the
        /// axis where it is set, else from the points.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0 || Width < 60 || Height < 40)
                return;
            ChartArea area = ChartAreas[0];
            Rectangle plot = new Rectangle(50, 20, Width - 60, Height - 40);
            // The fill is always a 45-degree gradient, whatever BackGradientStyle holds, unlike
            // the library, which fills plain BackColor when the style is None.
            using (Brush back = new LinearGradientBrush(plot, area.BackColor, area.BackSecondaryColor, 45f))
                e.Graphics.FillRectangle(back, plot);
            e.Graphics.DrawString(area.AxisY.Title, Font, Brushes.Black, 2, 2);
            // Every series is drawn on the first chart area, whatever its ChartArea name or
            // ChartType, and grids, axis labels and the x axis settings are ignored, unlike the
            // library, which honours them.
            foreach (Series series in Series.Where(s => s.Points.Count > 1))
            {
                bool indexed = series.Points.All(p => p.XValue == 0);
                double[] x = series.Points.Select((p, i) => indexed ? i : p.XValue).ToArray();
                // Without a set Minimum, the y range comes from the points alone, ignoring
                // IsStartedFromZero, which the library honours when it scales the axis itself.
                double minY = double.IsNaN(area.AxisY.Minimum) ? series.Points.FindMinByValue().YValues[0] : area.AxisY.Minimum;
                double maxY = double.IsNaN(area.AxisY.Maximum) ? series.Points.FindMaxByValue().YValues[0] : area.AxisY.Maximum;
                double spanY = maxY > minY ? maxY - minY : 1, spanX = x.Max() > x.Min() ? x.Max() - x.Min() : 1;
                PointF[] line = series.Points.Select((p, i) => new PointF(
                    plot.Left + (float)((x[i] - x.Min()) / spanX * plot.Width),
                    plot.Bottom - (float)((Math.Min(Math.Max(p.YValues[0], minY), maxY) - minY) / spanY * plot.Height))).ToArray();
                using (Pen pen = new Pen(series.Color, series.BorderWidth))
                    e.Graphics.DrawLines(pen, line);
                e.Graphics.DrawString(maxY.ToString("0.##"), Font, Brushes.Black, 2, plot.Top);
                e.Graphics.DrawString(minY.ToString("0.##"), Font, Brushes.Black, 2, plot.Bottom - Font.Height);
            }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public string Name { get; set; }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public Color BackColor { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public Color BackSecondaryColor { get; set; }

        /// <summary>
        /// The drawing scales to the points each time, so there is nothing to recalculate.
        /// </summary>
        public void RecalculateAxesScale()
        {
        }
    }

    public class Axis
    {
        public Axis()
        {
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
            MinorGrid = new Grid();
            Minimum = double.NaN;
            Maximum = double.NaN;
        }

        public LabelStyle LabelStyle { get; private set; }

        public Grid MajorGrid { get; private set; }

        public Grid MinorGrid { get; private set; }

        public Color LineColor { get; set; }

        public string Title { get; set; }

        public bool IsStartedFromZero { get; set; }

        public TextOrientation TextOrientation { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>
        /// The plain drawing has no axis labels to round.
        /// </summary>
        public void RoundAxisValues()
        {
        }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }
    }

    public class Series
    {
        public Series()
        {
            Points = new DataPointCollection();
        }

        public string Name { get; set; }

        public string ChartArea { get; set; }

        public SeriesChartType ChartType { get; set; }

        public Color Color { get; set; }

        public int BorderWidth { get; set; }

        public Color MarkerBorderColor { get; set; }

        public int MarkerSize { get; set; }

        public DataPointCollection Points { get; private set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }

        public double[] YValues { get; set; }
    }

    /// <summary>
    /// Points of one series; any change repaints the chart that holds it.
    /// </summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart chart;

        public DataPoint Add(double y)
        {
            return AddXY(0, y);
        }

        public DataPoint AddXY(double x, double y)
        {
            DataPoint point = new DataPoint { XValue = x, YValues = new[] { y } };
            Add(point);
            return point;
        }

        public DataPoint FindMaxByValue()
        {
            return this.OrderBy(p => p.YValues[0]).LastOrDefault();
        }

        public DataPoint FindMinByValue()
        {
            return this.OrderBy(p => p.YValues[0]).FirstOrDefault();
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        void Changed()
        {
            if (chart != null)
                chart.Invalidate();
        }
    }
}
