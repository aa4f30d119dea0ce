/*
 * Tests the JCAMP parser against sample files copied beside the test binaries. They check that
 * labels sit at the right level, spectrum or scan, and that point values come out as expected.
 * They also cover a culture that writes decimals with commas, split scan blocks, and a set of
 * malformed inputs that must each raise JCAMPException.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using JCAMPViewer.JCAMP;
using Xunit;

namespace JCAMPViewer.Tests
{
    public class JCAMPParserTests
    {
        /// <summary>
        /// Resolves a sample file under the "data" folder of the test run's base directory;
        /// MainFormTests reuses it so both test classes read the same files.
        /// </summary>
        internal static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        [Fact]
        public void ParsesXPlusPlusYYWithFactorsDeltaXAndFrequency()
        {
            var spec = new JCAMPParser().Parse(Data("factors.jdx"));

            Assert.Equal("Sample A", spec.GetLabel("TITLE"));
            Assert.Equal("ARBITRARY UNITS", spec.GetLabel("YUNITS"));
            // XYDATA is absent at spectrum level but present on the single scan, so data-table
            // labels are kept with their scan rather than with the whole spectrum.
            Assert.Null(spec.GetLabel("XYDATA"));
            var scan = Assert.Single(spec.ScanData);
            Assert.Equal("(X++(Y..Y))", scan.GetLabel("XYDATA"));
            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, scan.Points.Select(p => p.X));
            // The fifth value, -10, shows that a negative Y in the middle of a run is read in
            // place and does not break the sequence.
            Assert.Equal(new double[] { 20, 40, 60, 80, -10, 120 }, scan.Points.Select(p => p.Y));
        }

        [Theory]
        [InlineData("ja-JP")]
        [InlineData("de-DE")]
        public void ParsesXYPairsWithFactorsInAnyCulture(string culture)
        {
            // The culture is swapped only around the Parse call and restored in finally, so a
            // throwing parse cannot leave ja-JP or de-DE on the thread for later tests.
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            SpectrumData spec;
            try
            {
                spec = new JCAMPParser().Parse(Data("pairs.jdx"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
            var scan = Assert.Single(spec.ScanData);

            // Under de-DE the decimal separator is a comma, so getting -0.5 here shows the parser
            // does not read numbers with the current culture.
            Assert.Equal(new double[] { 1, 2, -0.5 }, scan.Points.Select(p => p.X));
            Assert.Equal(new double[] { 5, 7, 3 }, scan.Points.Select(p => p.Y));
        }

        [Fact]
        public void ParsesEachScanBlockUpToItsNPoints()
        {
            var spec = new JCAMPParser().Parse(Data("scans.jdx"));

            // SCAN_NUMBER is not copied up to the spectrum; each ScanData entry carries its own
            // value, in file order ("1" then "2").
            Assert.Null(spec.GetLabel("SCAN_NUMBER"));
            Assert.Equal(new[] { "1", "2" }, spec.ScanData.Select(s => s.GetLabel("SCAN_NUMBER")));
            Assert.Equal(new double[] { 1, 2 }, spec.ScanData[0].Points.Select(p => p.X));
            // The second scan gives exactly one point, with Y of 5, and the first gives X values 1
            // and 2, so the points of the two blocks are not merged.
            Assert.Equal(new double[] { 5 }, spec.ScanData[1].Points.Select(p => p.Y));
        }

        [Theory]
        [InlineData("##XFACTOR=abc")]
        [InlineData("##YFACTOR=abc")]
        [InlineData("##DELTAX=abc")]
        [InlineData("##.OBSERVE FREQUENCY=abc")]
        [InlineData("##XYDATA=(XY..XY)\n1.2.3 4")]
        [InlineData("##SCAN_NUMBER=1\n##XYDATA=(XY..XY)\n1 2")]
        [InlineData("##SCAN_NUMBER=1\n1 2")]
        public void RejectsMalformedFiles(string text)
        {
            // The temporary file is deleted in finally, so it is removed even when the assertion
            // fails.
            string file = Path.GetTempFileName();
            try
            {
                // Each case is wrapped in a TITLE header and an END line, with "\n" splitting it
                // into lines, so the only difference between cases is the text under test.
                File.WriteAllText(file, "##TITLE=Bad\n" + text + "\n##END=\n");
                Assert.Throws<JCAMPException>(() => new JCAMPParser().Parse(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
