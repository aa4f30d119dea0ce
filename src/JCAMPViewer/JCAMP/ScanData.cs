/*
 * Holds one scan: its own label dictionary and the list of points ParseXYData fills, plus range
 * properties used to set graph axes. Both collections are created in the constructor and exposed
 * directly, so callers add to them in place.
 */
using System.Collections.Generic;

namespace JCAMPViewer.JCAMP
{
    public class ScanData
    {
        private Dictionary<string, string> m_labels;
        private List<ScanData.Point> m_points;

        /// <summary>
        /// A mutable X/Y pair; values are already scaled by the parser.
        /// </summary>
        public class Point
        {
            public Point(double x, double y)
            {
                this.X = x;
                this.Y = y;
            }

            public double X { get; set; }
            public double Y { get; set; }
        }

        public ScanData()
        {
            m_labels = new Dictionary<string, string>();
            m_points = new List<Point>();
        }

        public Dictionary<string, string> Labels
        {
            get
            {
                return m_labels;
            }
        }

        public List<ScanData.Point> Points
        {
            get
            {
                return m_points;
            }
        }

        /// <summary>
        /// Returns null when the label is absent, which lets int.TryParse in ParseScanData fail
        /// cleanly for a missing NPOINTS.
        /// </summary>
        public string GetLabel(string name)
        {
            string label = null;
            if (m_labels.ContainsKey(name))
            {
                label = m_labels[name];
            }
            return label;       
        }

        /// <summary>
        /// Each of the four range properties makes a full pass over Points per call and returns 0
        /// for an empty scan instead of the double.MinValue or double.MaxValue seed.
        /// </summary>
        public double MaximumX
        {
            get
            {
                if (this.Points.Count == 0)
                {
                    return 0;
                }

                double max = double.MinValue;
                foreach (var pt in this.Points)
                {
                    if (pt.X > max)
                    {
                        max = pt.X;
                    }
                }
                return max;
            }
        }

        public double MinimumX
        {
            get
            {
                if (this.Points.Count == 0)
                {
                    return 0;
                }

                double min = double.MaxValue;
                foreach (var pt in this.Points)
                {
                    if (pt.X < min)
                    {
                        min = pt.X;
                    }
                }
                return min;
            }
        }

        public double MaximumY
        {
            get
            {
                if (this.Points.Count == 0)
                {
                    return 0;
                }

                double max = double.MinValue;
                foreach (var pt in this.Points)
                {
                    if (pt.Y > max)
                    {
                        max = pt.Y;
                    }
                }
                return max;
            }
        }

        public double MinimumY
        {
            get
            {
                if (this.Points.Count == 0)
                {
                    return 0;
                }

                double min = double.MaxValue;
                foreach (var pt in this.Points)
                {
                    if (pt.Y < min)
                    {
                        min = pt.Y;
                    }
                }
                return min;
            }
        }
    }
}
