using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram
{
    /// <summary>
    /// Represents an oximetry statistics histogram.
    /// </summary>
    [Serializable]
    public sealed class OximetryHistogram : SessionHistogram, IXmlDebug, IEnumerable<HistogramCountersAtO2SaturationLevel>
    {
        /// <summary>
        /// Entries keep insertion order; duplicates and nulls are accepted without checks.
        /// </summary>
        private List<HistogramCountersAtO2SaturationLevel> countersAtO2SaturationLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="OximetryHistogram"/> class.
        /// </summary>
        /// <param name="startTime">The start time.</param>
        public OximetryHistogram(DateTime startTime)
        {
            // HistogramStartTime is inherited and is the only base state set here.
            this.HistogramStartTime = startTime;
            this.countersAtO2SaturationLevel = new List<HistogramCountersAtO2SaturationLevel>();
        }

        /// <summary>
        /// Gets the counters at O2 saturation level.
        /// </summary>
        /// <value>The counters at O2 saturation level.</value>
        public List<HistogramCountersAtO2SaturationLevel> CountersAtO2SaturationLevel
        {
            get
            {
                // Returns the live list, so callers can add or remove entries without going
                // through Add.
                return this.countersAtO2SaturationLevel;
            }
        }

        /// <summary>
        /// Adds the specified set of counters.
        /// </summary>
        /// <param name="counters">The counters.</param>
        public void Add(HistogramCountersAtO2SaturationLevel counters)
        {
            // A null entry is stored as is and makes ToXml throw NullReferenceException when it
            // calls counters.ToXml.
            this.countersAtO2SaturationLevel.Add(counters);
        }
        #region IXmlDebug Members

        /// <summary>
        ///  Returns an XML representation of this object in it's current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An Xmls node containing the debug xml.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base node is built first and the oximetry element is nested inside it, so the
            // returned node is the base node.
            XmlNode baseNode = base.ToXml(document);
            XmlElement node = document.CreateElement("OximetryHistogram");

            // Children are written in insertion order, and an empty list still produces an empty
            // OximetryHistogram element.
            foreach (HistogramCountersAtO2SaturationLevel counters in this.countersAtO2SaturationLevel)
            {
                XmlNode childNode = counters.ToXml(document);
                node.AppendChild(childNode);
            }

            baseNode.AppendChild(node);

            return baseNode;
        }

        #endregion IXmlDebug Members

        #region IEnumerable<HistogramCountersAtO2SaturationLevel> Members

        IEnumerator<HistogramCountersAtO2SaturationLevel> IEnumerable<HistogramCountersAtO2SaturationLevel>.GetEnumerator()
        {
            // All three enumerators read the same list, so changing it while enumerating throws
            // InvalidOperationException.
            return countersAtO2SaturationLevel.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return countersAtO2SaturationLevel.GetEnumerator();
        }
        #endregion

        #region IEnumerable<HistogramCountersAtO2SaturationLevel> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<HistogramCountersAtO2SaturationLevel> GetEnumerator()
        {
            return countersAtO2SaturationLevel.GetEnumerator();
        }

        #endregion
    }
}
