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
    /// Represents a Pressure statistics histogram.
    /// </summary>
    [Serializable]
    public sealed class PressureHistogram : SessionHistogram, IXmlDebug, IEnumerable<HistogramCountersAtPressure>
    {
        /// <summary>
        /// Entries keep the order they were added in, and both ToXml and enumeration follow that
        /// order.
        /// </summary>
        private List<HistogramCountersAtPressure> countersAtPressure;

        /// <summary>
        /// Initializes a new instance of the <see cref="PressureHistogram"/> class.
        /// </summary>
        public PressureHistogram(DateTime startTime)
        {
            this.HistogramStartTime = startTime;
            // The list starts empty, so ToXml on a new histogram emits an empty PressureHistogram
            // element inside the base node.
            this.countersAtPressure = new List<HistogramCountersAtPressure>();
        }

        /// <summary>
        /// Gets the counters at pressure.
        /// </summary>
        /// <value>The counters at pressure.</value>
        public List<HistogramCountersAtPressure> CountersAtPressure
        {
            get
            {
                // This is the live list, not a copy, so anything added or removed through it shows
                // up in ToXml and enumeration.
                return this.countersAtPressure;
            }
        }

        /// <summary>
        /// Adds the specified set of counters.
        /// </summary>
        /// <param name="counters">The counters.</param>
        public void Add(HistogramCountersAtPressure counters)
        {
            // There is no null or duplicate check here. A null entry makes ToXml throw when it
            // calls counters.ToXml.
            this.countersAtPressure.Add(counters);
        }
        #region IXmlDebug Members

        /// <summary>
        /// Returns an XML representation of this object in it's current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An Xmls nod conataining the debug xml.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base node is what gets returned. The PressureHistogram element is filled with
            // the counters first and then nested inside it.
            XmlNode baseNode = base.ToXml(document);

            XmlElement node = document.CreateElement("PressureHistogram");

            foreach (HistogramCountersAtPressure counters in this.countersAtPressure)
            {
                XmlNode childNode = counters.ToXml(document);
                node.AppendChild(childNode);
            }

            baseNode.AppendChild(node);

            return baseNode;
        }

        #endregion IXmlDebug Members

        #region IEnumerable<HistogramCountersAtPressure> Members

        IEnumerator<HistogramCountersAtPressure> IEnumerable<HistogramCountersAtPressure>.GetEnumerator()
        {
            // Adding to the list while it is being enumerated makes the List enumerator throw
            // InvalidOperationException on the next MoveNext.
            return countersAtPressure.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return countersAtPressure.GetEnumerator();
        }
        #endregion

        #region IEnumerable<HistogramCountersAtPressure> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<HistogramCountersAtPressure> GetEnumerator()
        {
            // A foreach over a PressureHistogram binds to this public method rather than the
            // explicit interface ones. All three return the same list enumerator.
            return countersAtPressure.GetEnumerator();
        }

        #endregion
    }

}
