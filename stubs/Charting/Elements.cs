// Stand-in for the WinForms chart library (System.Windows.Forms.DataVisualization.Charting), written
// from the calls in wallstat1/, because Mono's copy is an empty shell that throws. This file:
// the series, points, areas, axes and legends that the callers fill in; Chart.cs draws them.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point = 0, Line = 3 }
    public enum MarkerStyle { None = 0, Square = 1, Circle = 2, Diamond = 3, Triangle = 4, Cross = 5, Star6 = 8 }
    public enum ChartDashStyle { Dash = 1, Solid = 5 }

    public class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>A list that repaints its chart when an item is added or the list is cleared.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Chart chart;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); chart?.Invalidate(); }
    }

    /// <summary>Items are also found by name; names are unique, as in the real library.</summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get
            {
                foreach (T e in this) if (e.Name == name) return e;
                throw new ArgumentException("No chart element is named '" + name + "'.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            foreach (T e in this) if (e.Name == item.Name) throw new ArgumentException("A chart element named '" + item.Name + "' already exists.");
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Points.chart = chart;
        }
    }

    public class Series : ChartNamedElement
    {
        public Series(string name) { Name = name; }
        // The real default is Column; every caller here sets Line or Point before adding points.
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        // Empty means the next colour of the palette, by the series' index.
        public Color Color { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Color MarkerBorderColor { get; set; }
        public int MarkerBorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection : ChartElementCollection<DataPoint> { }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea(string name)
        {
            Name = name;
            Axes = new[] { AxisX, AxisY };
        }

        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        /// <summary>[0] is AxisX and [1] AxisY (the real array also holds the secondary axes, unused here).</summary>
        public Axis[] Axes { get; }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = Chart.BaseFont;
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        /// <summary>Where the other axis crosses this one; NaN puts it at this axis' minimum.</summary>
        public double Crossing { get; set; } = double.NaN;
        /// <summary>NaN means automatic: from the data, always including zero, rounded out to the interval.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = Chart.BaseFont;
        /// <summary>A numeric format string for double.ToString, such as "F1"; empty for the general format.</summary>
        public string Format { get; set; } = "";
    }

    public class Legend : ChartNamedElement
    {
        public Legend(string name) { Name = name; }
        public bool Enabled { get; set; } = true;
    }
}
