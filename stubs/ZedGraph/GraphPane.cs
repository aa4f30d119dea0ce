// A stand-in for the ZedGraph chart library, which no registry serves here:
// the pane's data, with only the members that JCAMPViewer uses.
using System.Collections.Generic;
using System.Drawing;

namespace ZedGraph
{
    /// <summary>
    /// Holds a pane's curves, titles, axes and bar settings as plain data; AddBar appends a bar to
    /// CurveList, which ZedGraphControl then paints.
    /// </summary>
    public class GraphPane
    {
        public GraphPane()
        {
            this.CurveList = new List<BarItem>();
            this.Title = new Title();
            this.XAxis = new Axis();
            this.YAxis = new Axis();
            this.BarSettings = new BarSettings();
        }

        public List<BarItem> CurveList { get; private set; }
        public Title Title { get; private set; }
        public Axis XAxis { get; private set; }
        public Axis YAxis { get; private set; }
        public BarSettings BarSettings { get; private set; }

        public BarItem AddBar(string label, PointPairList points, Color color)
        {
            var item = new BarItem(label, points, color);
            this.CurveList.Add(item);
            return item;
        }
    }

    public class Title
    {
        public string Text { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            this.Title = new Title();
            this.Scale = new Scale();
            this.IsVisible = true;
        }

        public Title Title { get; private set; }
        public Scale Scale { get; private set; }
        public bool IsVisible { get; set; }
    }

    public class Scale
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public bool IsReverse { get; set; }

        // Maps a value onto the pixels from 'start' over 'length' (negative to run upwards).
        internal float Transform(double value, float start, float length)
        {
            double span = (this.Max == this.Min) ? 1 : this.Max - this.Min;
            double ratio = (value - this.Min) / span;
            if (this.IsReverse)
            {
                ratio = 1 - ratio;
            }
            return (float)(start + ratio * length);
        }
    }

    public class BarSettings
    {
        public BarSettings()
        {
            this.ClusterScaleWidthAuto = true;
            this.ClusterScaleWidth = 1;
        }

        public bool ClusterScaleWidthAuto { get; set; }
        public double ClusterScaleWidth { get; set; }
    }

    public class PointPairList : List<KeyValuePair<double, double>>
    {
        public void Add(double x, double y)
        {
            this.Add(new KeyValuePair<double, double>(x, y));
        }
    }

    public class BarItem
    {
        /// <summary>
        /// The label argument is dropped here, whereas ZedGraph keeps it as the curve's Label for
        /// the legend.
        /// </summary>
        public BarItem(string label, PointPairList points, Color color)
        {
            this.Points = points;
            this.Color = color;
            this.Bar = new Bar();
        }

        public PointPairList Points { get; private set; }
        public Color Color { get; private set; }
        public Bar Bar { get; private set; }
    }

    public class Bar
    {
        public Bar()
        {
            this.Border = new Border();
        }

        public Border Border { get; private set; }
    }

    public class Border
    {
        public Color Color { get; set; }
    }
}
