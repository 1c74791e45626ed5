using System;
using System.Collections;
using System.Xml;

using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram
{
    /// <summary>
    /// Holds histogram counters bound to a specific pressure level.
    /// </summary>
    [Serializable]
    public class HistogramCountersAtPressure : IXmlDebug
    {
        #region Protected Fields

        /// <summary>
        /// Holds the histogram counter data.
        /// </summary>
        protected ArrayList counters;

        /// <summary>
        /// Represents the pressure in cmH2O.
        /// </summary>
        protected int pressure;

        /// <summary>
        /// Represents the type of the histogram pressure.
        /// </summary>
        protected PressureType pressureType;

        #endregion Protected Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramCountersAtPressure"/> class.
        /// </summary>
        /// <param name="pressure">The pressure.</param>
        /// <param name="type">Type of histogram.</param>
        public HistogramCountersAtPressure(int pressure, PressureType type)
        {
            // Starts empty; counters are added one at a time through Add.
            this.counters = new ArrayList();
            this.pressure = pressure;
            // Unlike pressure, the type can still be changed later through HistogramPressureType.
            this.pressureType = type;
        }
        /// <summary>
        /// Adds the specified counter.
        /// </summary>
        /// <param name="counter">The counter.</param>
        public void Add(HistogramCounterStatistic counter)
        {
            // Duplicates and nulls are accepted. The lookups find only the first counter of a
            // given type, and a null entry makes them throw when its CounterType is read.
            this.counters.Add(counter);
        }
        /// <summary>
        /// Gets or sets the type of the histogram pressure.
        /// </summary>
        /// <value>The histogram pressure type.</value>
        public PressureType HistogramPressureType
        {
            get { return this.pressureType; }
            // Changing the type after construction changes the PressureType attribute that ToXml
            // writes.
            set { this.pressureType = value;}
        }
        /// <summary>
        /// Gets the pressure.
        /// </summary>
        /// <value>The points pressure.</value>
        public int Pressure
        {
            get { return this.pressure; }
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
            // Returned unchanged when no counter matches, including when the list is empty.
            int retVal = -1;

            IEnumerator iter = this.counters.GetEnumerator();

            while (iter.MoveNext())
            {
                HistogramCounterStatistic stat = (HistogramCounterStatistic) iter.Current;

                if (stat.CounterType == counterType)
                {
                    // The uint value is cast to int to match the return type.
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
            // Returns the stored object, so changes to its StatValue are seen by this container.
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
            // The element is not attached to document; the caller appends it. Pressure and type go
            // into attributes, and each counter becomes a child element.
            XmlElement element = document.CreateElement("CountersAtPressure");
            element.SetAttribute("PressureType",  this.pressureType.ToString());
            element.SetAttribute("PressureValue", this.pressure.ToString());

            foreach (HistogramCounterStatistic statistic in this.counters)
            {
                // The counter type name is used as the element name, so it must be a valid XML
                // name.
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
