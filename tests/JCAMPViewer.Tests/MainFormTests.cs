/*
 * Simulates file drops on mainForm's two graph panes without a real drag. Reflection reads the
 * form's private ZedGraphControl fields and calls Control's protected OnDragEnter and OnDragDrop
 * with a file-drop payload. The tests then inspect each pane's titles, scales and bars, and check
 * that the two panes share their X range.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace JCAMPViewer.Tests
{
    // mainForm wires its panes' drag events in mainForm.Designer.cs: these tests raise them as a drop would.
    public class MainFormTests
    {
        /// <summary>
        /// Matches non-public instance members: both mainForm's private control fields and
        /// Control's protected On* methods.
        /// </summary>
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        private static ZedGraphControl Graph(mainForm form, string name)
        {
            // If no field has that name, GetField returns null and GetValue then throws; a field
            // of another type fails the cast.
            return (ZedGraphControl)typeof(mainForm).GetField(name, Hidden).GetValue(form);
        }

        private static DragEventArgs Raise(Control control, string handler, string file)
        {
            // The payload holds a one-element string array under the FileDrop format, the same
            // shape a dropped file has.
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            // Key state and coordinates are zero, every effect is allowed and Effect starts as
            // None, so any other Effect afterwards was set by the form's handler.
            var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // Calling Control's protected OnDragDrop or OnDragEnter raises the matching event,
            // which reaches the handlers that mainForm attached.
            typeof(Control).GetMethod(handler, Hidden).Invoke(control, new object[] { e });
            return e;
        }

        [Fact]
        public void DropPlotsTheFileInThatPane()
        {
            using (var form = new mainForm())
            {
                var graph = Graph(form, "zedGraphControl2");
                Raise(graph, "OnDragDrop", JCAMPParserTests.Data("factors.jdx"));

                GraphPane pane = graph.GraphPane;
                Assert.Equal("Sample A", pane.Title.Text);
                Assert.Equal("ppm", pane.XAxis.Title.Text);
                Assert.Equal("ARBITRARY UNITS", pane.YAxis.Title.Text);
                // After the drop the X axis runs reversed, with "ppm" as its title.
                Assert.True(pane.XAxis.Scale.IsReverse);
                // The points run from X 1 to 6, yet the scale starts at 0; the Y scale, -10 to
                // 120, matches the lowest and highest Y values exactly.
                Assert.Equal(new double[] { 0, 6 }, new[] { pane.XAxis.Scale.Min, pane.XAxis.Scale.Max });
                Assert.Equal(new double[] { -10, 120 }, new[] { pane.YAxis.Scale.Min, pane.YAxis.Scale.Max });
                var bars = Assert.Single(pane.CurveList);
                Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, bars.Points.Select(p => p.Key));
                Assert.Equal(new double[] { 20, 40, 60, 80, -10, 120 }, bars.Points.Select(p => p.Value));
                // The drop went to the second pane only, so the first pane still has no curves.
                Assert.Empty(Graph(form, "zedGraphControl1").GraphPane.CurveList);
            }
        }

        [Fact]
        public void DragEnterCopiesOnlyExistingFiles()
        {
            using (var form = new mainForm())
            {
                var graph = Graph(form, "zedGraphControl1");
                // An existing file is accepted with Copy, while a path to a file that does not
                // exist gets None, so nothing can be dropped.
                Assert.Equal(DragDropEffects.Copy, Raise(graph, "OnDragEnter", JCAMPParserTests.Data("pairs.jdx")).Effect);
                Assert.Equal(DragDropEffects.None, Raise(graph, "OnDragEnter", JCAMPParserTests.Data("missing.jdx")).Effect);
            }
        }

        [Fact]
        public void BothPanesSpanTheUnionOfTheirXRanges()
        {
            using (var form = new mainForm())
            {
                var graph1 = Graph(form, "zedGraphControl1");
                var graph2 = Graph(form, "zedGraphControl2");
                Raise(graph1, "OnDragDrop", JCAMPParserTests.Data("factors.jdx"));
                Raise(graph2, "OnDragDrop", JCAMPParserTests.Data("pairs.jdx"));

                foreach (var graph in new[] { graph1, graph2 })
                {
                    // -0.5 is the smallest X in pairs.jdx and 6 the largest in factors.jdx, so
                    // after both drops each pane spans the union of the two ranges, not just its
                    // own.
                    Assert.Equal(new double[] { -0.5, 6 }, new[] { graph.GraphPane.XAxis.Scale.Min, graph.GraphPane.XAxis.Scale.Max });
                }
            }
        }
    }
}
