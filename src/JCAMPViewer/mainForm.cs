/*
 * Shows two stacked graphs that each load a JCAMP file by drag-and-drop or by the shared context
 * menu. A load parses the file, draws the first scan as red bars, and records that graph's X
 * range; once both graphs have loaded, CombineTwoGraph gives both the union of the two ranges. The
 * context menu records which graph opened it so the file dialog result goes to that graph.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZedGraph;

using JCAMPViewer.JCAMP;

namespace JCAMPViewer
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Overwritten by every load, whichever graph it is for.
        /// </summary>
        private SpectrumData m_specData;
        /// <summary>
        /// Set on first load and never cleared, so after both graphs have loaded every later load
        /// re-runs CombineTwoGraph.
        /// </summary>
        private bool m_graph1Loaded;
        private bool m_graph2Loaded;
        private double m_graph1XAxisMin;
        private double m_graph1XAxisMax;
        private double m_graph2XAxisMin;
        private double m_graph2XAxisMax;
        /// <summary>
        /// Set when the menu opens, read after the file dialog closes.
        /// </summary>
        private ZedGraphControl m_contextMenuSource;

        public mainForm()
        {
            InitializeComponent();
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
        }

        private void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Errors from parsing and from drawing are shown in a message box and leave the graph as
        /// it was up to the failing step; a file with no scans fails at ScanData[0] and lands in
        /// the general catch.
        /// </summary>
        private void InitializeGraph(ZedGraphControl graph, string file)
        {
            try
            {
                var parser = new JCAMPParser();
                m_specData = parser.Parse(file);
                this.InitializeGraph(graph, m_specData);
            }
            catch (JCAMPException ex)
            {
                string msg = "JCAMPファイルの読み込みでエラーが発生しました。\n" + ex.Message;
                this.ShowErrorMessage(msg);
            }
            catch (Exception ex)
            {
                string msg = "エラーが発生しました。\n" + ex.Message;
                this.ShowErrorMessage(msg);
            }
        }

        /// <summary>
        /// Only the first scan is drawn. Axis minimums are clamped to at most 0: X values from 0.5
        /// to 10 give an axis of 0 to 10, while a minimum of -1 stays -1.
        /// </summary>
        private void InitializeGraph(ZedGraphControl graph, SpectrumData specData)
        {
            var scan = specData.ScanData[0];

            GraphPane pane = graph.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = specData.GetLabel("TITLE");
            pane.XAxis.Title.Text = "ppm";
            pane.YAxis.Title.Text = specData.GetLabel("YUNITS");

            double min = scan.MinimumX;
            min = (min > 0) ? 0 : min;
            pane.XAxis.Scale.Min = min;
            pane.XAxis.Scale.Max = scan.MaximumX;
            // Reversed so X decreases from left to right.
            pane.XAxis.Scale.IsReverse = true;

            min = scan.MinimumY;
            min = (min > 0) ? 0 : min;
            pane.YAxis.Scale.Min = min;
            pane.YAxis.Scale.Max = scan.MaximumY;
            pane.YAxis.IsVisible = true;

            pane.BarSettings.ClusterScaleWidthAuto = false;
            // Fixed narrow cluster width so bars are drawn as thin lines rather than filling the
            // space between points.
            pane.BarSettings.ClusterScaleWidth = 0.001;

            PointPairList list = new PointPairList();
            for (int i = 0; i < scan.Points.Count; i++)
            {
                var pt = scan.Points[i];
                list.Add(pt.X, pt.Y);
            }

            BarItem curve = pane.AddBar("", list, Color.Red);
            curve.Bar.Border.Color = Color.Red;

            graph.AxisChange();
            graph.Refresh();

            // Any control not named "zedGraphControl2" is treated as graph 1.
            if (graph.Name.Equals("zedGraphControl2"))
            {
                m_graph2Loaded = true;
                m_graph2XAxisMin = pane.XAxis.Scale.Min;
                m_graph2XAxisMax = pane.XAxis.Scale.Max;
            }
            else
            {
                m_graph1Loaded = true;
                m_graph1XAxisMin = pane.XAxis.Scale.Min;
                m_graph1XAxisMax = pane.XAxis.Scale.Max;
            }

            if (m_graph1Loaded && m_graph2Loaded)
            {
                this.CombineTwoGraph();
            }
        }

        /// <summary>
        /// Union example: graph 1 spanning 0 to 10 and graph 2 spanning -1 to 8 both become -1 to
        /// 10. The stored per-graph ranges are not changed, so each later union starts again from
        /// the ranges recorded at load.
        /// </summary>
        private void CombineTwoGraph()
        {
            var pane1 = this.zedGraphControl1.GraphPane;
            var pane2 = this.zedGraphControl2.GraphPane;

            double minX, maxX;
            if (m_graph1XAxisMin < m_graph2XAxisMin)
            {
                minX = m_graph1XAxisMin;
            }
            else
            {
                minX = m_graph2XAxisMin;
            }

            if (m_graph1XAxisMax > m_graph2XAxisMax)
            {
                maxX = m_graph1XAxisMax;
            }
            else
            {
                maxX = m_graph2XAxisMax;
            }

            pane1.XAxis.Scale.Min = minX;
            pane1.XAxis.Scale.Max = maxX;

            pane2.XAxis.Scale.Min = minX;
            pane2.XAxis.Scale.Max = maxX;

            zedGraphControl1.AxisChange();
            zedGraphControl2.AxisChange();

            zedGraphControl1.Refresh();
            zedGraphControl2.Refresh();
        }

        /// <summary>
        /// Only the first dropped path that exists as a file is loaded; the rest are ignored.
        /// </summary>
        private void OpenDragFile(ZedGraphControl graph, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (var path in files)
                {
                    if (File.Exists(path))
                    {
                        InitializeGraph(graph, path);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Copy is refused if any dropped path is not an existing file (File.Exists is false for
        /// directories); drops that carry no file list still show Copy, and OpenDragFile then
        /// ignores them.
        /// </summary>
        private void ShowCopyEffect(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (var path in files)
                {
                    if (!File.Exists(path))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
            }
            e.Effect = DragDropEffects.Copy;
        }

        private void zedGraphControl1_DragEnter(object sender, DragEventArgs e)
        {
            this.ShowCopyEffect(e);
        }

        private void zedGraphControl1_DragDrop(object sender, DragEventArgs e)
        {
            this.OpenDragFile(zedGraphControl1, e);
        }

        private void zedGraphControl2_DragEnter(object sender, DragEventArgs e)
        {
            this.ShowCopyEffect(e);
        }

        private void zedGraphControl2_DragDrop(object sender, DragEventArgs e)
        {
            this.OpenDragFile(zedGraphControl2, e);
        }

        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "openFileMenu":
                    this.OpenJCAMPFileFromContextMenu();
                    break;
            }
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            var menu = (ContextMenuStrip)sender;
            // Both graphs share this menu, so SourceControl tells which one was right-clicked.
            var graph = (ZedGraphControl)menu.SourceControl;
            m_contextMenuSource = graph;
        }

        private void OpenJCAMPFileFromContextMenu()
        {
            // Cancelling the dialog leaves the graph unchanged.
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;
            string file = openFileDialog.FileName;
            if (File.Exists(file))
            {
                this.InitializeGraph(m_contextMenuSource, file);
            }
        }

        private void zedGraphControl2_Load(object sender, EventArgs e)
        {

        }
    }
}
