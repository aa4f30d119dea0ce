/*
 * Reads a JCAMP text file line by line into a SpectrumData holding its labels and one ScanData per
 * data block. Parse routes each "##LABEL=value" line through ParseLabel, stores it, and hands
 * numeric scaling labels to InitializePrivateVariable, which keeps them in the fields below. A
 * top-level XYDATA label, or a SCAN_NUMBER block handled by ParseScanData, then pulls data rows
 * from the same shared StreamReader through ParseXYData and SplitXYData. The scaling labels must
 * come before the data they apply to, because points are scaled as each row is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;

namespace JCAMPViewer.JCAMP
{
    public class JCAMPParser
    {
        /// <summary>
        /// Scaling state, read by ParseXYData at the moment each row is converted; the three
        /// factors below are reset to 1 at the start of each Parse.
        /// </summary>
        private double m_xfactor = 1;
        private double m_yfactor = 1;
        private double m_deltax = 1;
        /// <summary>
        /// Divisor for every X value; Parse does not reset it, so on a reused instance it keeps the
        /// value from the previous file.
        /// </summary>
        private double m_frequency = 1;
        private SpectrumData m_specData;
        /// <summary>
        /// Shared reader: ParseScanData and ParseXYData consume lines from it directly, so Parse's
        /// loop resumes at whatever line they stop before.
        /// </summary>
        private StreamReader m_reader;

        public SpectrumData Parse(string file)
        {
            m_specData = new SpectrumData();
            m_xfactor = 1;
            m_yfactor = 1;
            m_deltax = 1;

            using (m_reader = new StreamReader(file))
            {
                while (m_reader.Peek() >= 0)
                {
                    string line = m_reader.ReadLine();
                    // Lines that do not start with "##" at this level are skipped.
                    if (line.IndexOf("##") == 0)
                    {
                        string label, value;
                        ParseLabel(line, out label, out value);
                        if (label != null)
                        {
                            m_specData.Labels[label] = value;
                            this.InitializePrivateVariable(label, value);

                            if (label.Equals("XYDATA"))
                            {
                                // XYDATA outside a SCAN block becomes its own scan; nPoints 0 lets
                                // ParseXYData read until the next line starting with '#' or the
                                // end of the file.
                                m_specData.Labels.Remove(label);
                                var scan = new ScanData();
                                scan.Labels[label] = value;
                                this.ParseXYData(scan, 0);
                                m_specData.ScanData.Add(scan);
                            }
                            else if (label.Equals("SCAN_NUMBER"))
                            {
                                // SCAN_NUMBER starts a block whose labels go only into the scan,
                                // not through InitializePrivateVariable, so an XFACTOR inside a
                                // block is stored but not applied.
                                m_specData.Labels.Remove(label);
                                var scan = new ScanData();
                                scan.Labels[label] = value;
                                this.ParseScanData(scan);
                                m_specData.ScanData.Add(scan);
                            }
                        }
                    }
                }
            }

            return m_specData;
        }

        /// <summary>
        /// Splits "##LABEL=value" at the first '='; the label is not trimmed, the value is.
        /// "##TITLE= abc" gives "TITLE" and "abc"; a line with no '=' or an empty label ("##=x")
        /// leaves both null.
        /// </summary>
        private void ParseLabel(string line, out string label, out string value)
        {
            label = null;
            value = null;

            int prefixLength = 2;
            int splitIndex = line.IndexOf("=");
            if (splitIndex > prefixLength)
            {
                label = line.Substring(prefixLength, splitIndex - prefixLength);
                value = line.Substring(splitIndex + 1).Trim();
            }
        }

        /// <summary>
        /// Labels match exactly and case-sensitively, so "##XFACTOR = 2" yields the label "XFACTOR
        /// " and is ignored here. A value that does not parse as an invariant-culture number throws
        /// JCAMPException.
        /// </summary>
        private void InitializePrivateVariable(string label, string value)
        {
            if (label.Equals("XFACTOR"))
            {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_xfactor))
                {
                    throw new JCAMPException(string.Format("'##{0}={1}' の値を数値に変換できません。", label, value));
                }
            }
            else if (label.Equals("YFACTOR"))
            {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_yfactor))
                {
                    throw new JCAMPException(string.Format("'##{0}={1}' の値を数値に変換できません。", label, value));
                }
            }
            else if (label.Equals("DELTAX"))
            {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_deltax))
                {
                    throw new JCAMPException(string.Format("'##{0}={1}' の値を数値に変換できません。", label, value));
                }
            }
            else if (label.Equals(".OBSERVE FREQUENCY"))
            {
                if (!double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_frequency))
                {
                    throw new JCAMPException(string.Format("'##{0}={1}' の値を数値に変換できません。", label, value));
                }
            }
        }
        
        /// <summary>
        /// Reads "##" label lines of a scan block until XYDATA, then reads exactly NPOINTS data
        /// rows. Any non-"##" line before XYDATA throws; lines without '=' are skipped. If the file
        /// ends first, the scan keeps its labels and has no points.
        /// </summary>
        private void ParseScanData(ScanData scan)
        {
            // Scanブロックの各行の値を解析する。

            while (m_reader.Peek() >= 0)
            {
                string line = m_reader.ReadLine();
                if (line.IndexOf("##") != 0)
                {
                    throw new JCAMPException("SCANブロックのフォーマットが正しくありません。");

                }

                string label, value;

                this.ParseLabel(line, out label, out value);
                if (label != null)
                {
                    scan.Labels[label] = value;

                    if (label.Equals("XYDATA"))
                    {
                        int nPoints;
                        // NPOINTS must already be in this block's labels when XYDATA is reached.
                        if (int.TryParse(scan.GetLabel("NPOINTS"), out nPoints))
                        {
                            this.ParseXYData(scan, nPoints);
                            return;
                        }
                        else
                        {
                            throw new JCAMPException("SCANブロックにNPOINTSの定義がありません。");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts data rows into scaled points. A row with fewer than two numbers adds nothing
        /// but still counts toward nPoints, which therefore limits rows, not points.
        /// </summary>
        private void ParseXYData(ScanData scan, int nPoints)
        {
            // 各行のスキャンデータを解析する

            bool isXPlusPlusYYForm = scan.Labels["XYDATA"].Equals("(X++(Y..Y))");
            int pointCount = 0;

            while (m_reader.Peek() >= 0)
            {
                // Peek does not consume, so the '#' line is left for the caller's loop to read.
                if (m_reader.Peek() == '#')
                {
                    // Scanの最後のブロック
                    break;
                }

                if (nPoints > 0 && (pointCount >= nPoints))
                {
                    return;
                }

                string line = m_reader.ReadLine();
                pointCount++;

                List<double> data = SplitXYData(line);
                if (data.Count >= 2)
                {
                    if (isXPlusPlusYYForm)
                    {
                        // X++(Y..Y)形式
                        double x = data[0];
                        // X++(Y..Y) example: row "100 5 6 7" with XFACTOR 0.5, YFACTOR 2, DELTAX
                        // 1, frequency 1 gives (50,10), (51,12), (52,14).
                        for (int i = 1; i < data.Count; i++)
                        {
                            double y = data[i];

                            double px = x * m_xfactor;
                            double py = y * m_yfactor;
                            px /= m_frequency;

                            scan.Points.Add(new ScanData.Point(px, py));

                            // x is the unscaled value, so DELTAX is divided by XFACTOR here; after
                            // the multiply above, successive points are exactly DELTAX apart.
                            x += m_deltax / m_xfactor;
                        }
                    }
                    else
                    {
                        // XY..XY形式
                        for (int i = 0; i < data.Count - 1; i += 2)
                        {
                            double x = data[i] * m_xfactor;
                            double y = data[i + 1] * m_yfactor;

                            x /= m_frequency;
                            scan.Points.Add(new ScanData.Point(x, y));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only digits, '.' and '-' build tokens; any other character ends one, and '-' also starts
        /// the next. "10,20-5" gives 10, 20, -5. A '-' with no digits after it forms the token "-",
        /// which fails to parse and throws.
        /// </summary>
        private List<double> SplitXYData(string line)
        {
            // 空白区切りの数値データを double の配列にして返す
            // データに数値変換できない文字があった場合については、
            // 考慮しない。

            List<string> data = new List<string>();
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];

                if ('0' <= ch && ch <= '9' || ch == '.')
                {
                    sb.Append(ch);
                }
                else
                {
                    if (sb.Length > 0)
                    {
                        data.Add(sb.ToString());
                        sb = new StringBuilder();
                    }
                    if (ch == '-')
                    {
                        sb.Append(ch);
                    }
                }
            }

            if (sb.Length > 0)
            {
                data.Add(sb.ToString());
            }

            var result = new List<double>();
            double d;
            foreach (var str in data)
            {
                if (double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
                {
                    result.Add(d);
                }
                else
                {
                    throw new JCAMPException(string.Format("XYDATAの'{0}'を数値に変換できません。", str));
                }
            }
            return result;
        }

    }
}
