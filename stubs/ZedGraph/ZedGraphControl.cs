// A stand-in for the ZedGraph chart library, which no registry serves here:
// a control that paints its GraphPane, with only the members that JCAMPViewer uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph
{
    /// <summary>
    /// Paints its own GraphPane: a frame, the title, six evenly spaced tick labels per visible
    /// axis, a rotated Y title, then every point as a bar clipped to the plot area.
    /// </summary>
    public class ZedGraphControl : UserControl
    {
        private const int Ticks = 5;
        private static readonly StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
        private static readonly StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

        public ZedGraphControl()
        {
            this.GraphPane = new GraphPane();
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        public GraphPane GraphPane { get; private set; }
        /// <summary>
        /// These scroll and selection settings are only stored, and nothing here reads them,
        /// whereas ZedGraph uses them for its scroll bars and selection.
        /// </summary>
        public bool IsEnableSelection { get; set; }
        public double ScrollGrace { get; set; }
        public double ScrollMinX { get; set; }
        public double ScrollMaxX { get; set; }
        public double ScrollMinY { get; set; }
        public double ScrollMaxY { get; set; }
        public double ScrollMinY2 { get; set; }
        public double ScrollMaxY2 { get; set; }

        // The caller sets the scales: the pane is painted again with them.
        public void AxisChange()
        {
            // ZedGraph's AxisChange also recomputes auto-scaled axis ranges, but this one only
            // schedules a repaint.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GraphPane pane = this.GraphPane;
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            int left = pane.YAxis.IsVisible ? 70 : 10;
            var area = new Rectangle(left, 30, this.Width - left - 20, this.Height - 75);
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }

            g.DrawString(pane.Title.Text, this.Font, Brushes.Black, this.Width / 2f, 8, center);
            g.DrawRectangle(Pens.Black, area);

            Scale xs = pane.XAxis.Scale;
            Scale ys = pane.YAxis.Scale;
            for (int i = 0; i <= Ticks; i++)
            {
                double x = xs.Min + (xs.Max - xs.Min) * i / Ticks;
                float px = xs.Transform(x, area.Left, area.Width);
                g.DrawLine(Pens.Black, px, area.Bottom, px, area.Bottom + 4);
                g.DrawString(x.ToString("G4"), this.Font, Brushes.Black, px, area.Bottom + 6, center);
            }
            g.DrawString(pane.XAxis.Title.Text, this.Font, Brushes.Black, area.Left + area.Width / 2f, area.Bottom + 24, center);

            if (pane.YAxis.IsVisible)
            {
                for (int i = 0; i <= Ticks; i++)
                {
                    double y = ys.Min + (ys.Max - ys.Min) * i / Ticks;
                    float py = ys.Transform(y, area.Bottom, -area.Height);
                    g.DrawLine(Pens.Black, area.Left - 4, py, area.Left, py);
                    g.DrawString(y.ToString("G4"), this.Font, Brushes.Black, area.Left - 6, py, right);
                }
                var state = g.Save();
                g.TranslateTransform(8, area.Top + area.Height / 2f);
                g.RotateTransform(-90);
                g.DrawString(pane.YAxis.Title.Text, this.Font, Brushes.Black, 0, 0, center);
                g.Restore(state);
            }

            // Each point is a bar from 0 to Y, ClusterScaleWidth wide in X units and never under one pixel.
            double half = pane.BarSettings.ClusterScaleWidthAuto ? 0 : pane.BarSettings.ClusterScaleWidth / 2;
            float zero = ys.Transform(0, area.Bottom, -area.Height);
            g.SetClip(area);
            foreach (BarItem item in pane.CurveList)
            {
                using (var fill = new SolidBrush(item.Color))
                using (var border = new Pen(item.Bar.Border.Color))
                {
                    foreach (var pt in item.Points)
                    {
                        float x1 = xs.Transform(pt.Key - half, area.Left, area.Width);
                        float x2 = xs.Transform(pt.Key + half, area.Left, area.Width);
                        float y = ys.Transform(pt.Value, area.Bottom, -area.Height);
                        float width = Math.Max(Math.Abs(x2 - x1), 1);
                        var bar = new RectangleF((x1 + x2 - width) / 2, Math.Min(y, zero), width, Math.Abs(y - zero));
                        g.FillRectangle(fill, bar);
                        g.DrawRectangle(border, bar.X, bar.Y, bar.Width, bar.Height);
                    }
                }
            }
            g.ResetClip();
        }
    }
}
