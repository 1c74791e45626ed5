using System;
using System.Collections;
using System.Xml;

using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram
{
    /// <summary>
    /// Holds histogram counters bound to a specific minimum O2 saturation level.
    /// </summary>
    [Serializable]
    public class HistogramCountersAtO2SaturationLevel : IXmlDebug
    {
        #region Private Fields

        /// <summary>
        /// Every item is expected to be a HistogramCounterStatistic. Add only accepts that type,
        /// and the lookups and ToXml cast each item to it.
        /// </summary>
        private ArrayList counters;
        /// <summary>
        /// Fixed at construction, since there is no setter.
        /// </summary>
        private int o2SaturationLevel;

        #endregion Private Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramCountersAtO2SaturationLevel"/> class.
        /// </summary>
        /// <param name="o2SaturationLevel">The 02 saturation level.</param>
        public HistogramCountersAtO2SaturationLevel(int o2SaturationLevel)
        {
            this.counters = new ArrayList();
            this.o2SaturationLevel = o2SaturationLevel;
        }
        /// <summary>
        /// Adds the specified counter.
        /// </summary>
        /// <param name="counter">The counter.</param>
        public void Add(HistogramCounterStatistic counter)
        {
            // Nothing checks for duplicates or null. A second counter of the same type is kept,
            // but the lookups only ever return the first one added.
            this.counters.Add(counter);
        }

        /// <summary>
        /// Gets the minimum O2 saturation level for these counters.
        /// </summary>
        /// <value>The O2 saturation level.</value>
        public int O2SaturationLevel
        {
            get { return this.o2SaturationLevel; }
        }
        /// <summary>
        /// Returns an enumerator that iterates through histogram statistics.
        /// </summary>
        /// <returns>An enumerator that returns all histogram statistics.</returns>
        public IEnumerator GetEnumerator()
        {
            // Items come back in insertion order. Calling Add while this enumerator is in use
            // makes ArrayList throw on the next MoveNext.
            return this.counters.GetEnumerator();
        }
        /// <summary>
        /// Finds the counter indicated in the supplied pressure parameter type.
        /// </summary>
        /// <param name="counterType">Type of the pressure parameter.</param>
        /// <returns>The value of the counter of the requested instance, or -1 if not found.</returns>
        public int FindInHistogram(HistogramCounterTypes counterType)
        {
            // Stays -1 when the list is empty or holds no counter of the requested type.
            int retVal = -1;

            IEnumerator iter = this.counters.GetEnumerator();

            while (iter.MoveNext())
                 {
                HistogramCounterStatistic stat = (HistogramCounterStatistic) iter.Current;

                if (stat.CounterType == counterType)
                {
                    // StatValue is uint, so it is cast to fit the int return type.
                    retVal = (int) stat.StatValue;
                    break;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Finds a counter of a specific type.
        /// </summary>
        /// <param name="counterType">Type of the counter.</param>
        /// <returns>The counter, or null if a counter of the requested type isn't found.</returns>
        public HistogramCounterStatistic FindCounterInHistogram(HistogramCounterTypes counterType)
        {
            // Unlike FindInHistogram, this returns the stored counter itself, so the caller can
            // change its StatValue in place.
            HistogramCounterStatistic statistic = null;

            IEnumerator iter = this.counters.GetEnumerator();

            while (iter.MoveNext())
            {
                HistogramCounterStatistic stat = (HistogramCounterStatistic) iter.Current;

                if (stat.CounterType == counterType)
                {
                    statistic = stat;
                    break;
                }
            }

            return statistic;
        }

        #region IXmlDebug Members

        /// <summary>
        /// Returns an XML representation of this object in its current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An XML node containing the debug XML.</returns>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            // The element is owned by document but not attached; the caller must append it.
            // document must not be null.
            XmlElement element = document.CreateElement("CountersAtO2SaturationLevel");
            element.SetAttribute("O2SaturationLevel", this.o2SaturationLevel.ToString());

            foreach (HistogramCounterStatistic statistic in this.counters)
            {
                // The enum name becomes the element name, so every counter type name must be a
                // valid XML name.
                string elemName = statistic.CounterType.ToString();

                XmlElement counterElement = document.CreateElement(elemName);

                XmlAttribute attr = document.CreateAttribute("Value");
                attr.Value = statistic.StatValue.ToString();
                counterElement.SetAttributeNode(attr);

                element.AppendChild(counterElement);
            }

            return element;
        }

        #endregion IXmlDebug Members
    }
}
