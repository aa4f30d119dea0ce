/*
 * Holds the file-level labels and the list of scans that JCAMPParser fills, and defines the
 * exception type the parser throws for format errors.
 */
using System;
using System.Collections.Generic;

namespace JCAMPViewer.JCAMP
{
    public class SpectrumData
    {
        private Dictionary<string, string> m_labels;
        private List<ScanData> m_scanData;

        public SpectrumData()
        {
            m_labels = new Dictionary<string, string>();
            m_scanData = new List<ScanData>();
        }

        public Dictionary<string, string> Labels
        {
            get
            {
                return m_labels;
            }
        }

        public List<ScanData> ScanData
        {
            get
            {
                return m_scanData;
            }
        }

        /// <summary>
        /// Returns null for a missing label; mainForm uses this for TITLE and YUNITS.
        /// </summary>
        public string GetLabel(string name)
        {
            string label = null;
            if (this.Labels.ContainsKey(name))
            {
                label = this.Labels[name];
            }
            return label;
        }
    }

    /// <summary>
    /// Thrown for malformed JCAMP content; mainForm catches it separately to prefix a file-reading
    /// message.
    /// </summary>
    class JCAMPException : Exception
    {
        public JCAMPException(string msg)
            : base(msg)
        {
        }
    }
}
