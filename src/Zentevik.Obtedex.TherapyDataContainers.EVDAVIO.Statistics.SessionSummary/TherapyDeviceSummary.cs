using System;
using System.Collections;
using System.Xml;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Performs a summary of the session's statistic data for
    /// a therapy device.
    /// </summary>
    [Serializable]
    public abstract class TherapyDeviceSummary : SessionSummary
    {
        /// <summary>
        /// Set by the derived constructors. modeVariant keeps its default value until ModeVariant
        /// is assigned.
        /// </summary>
        protected TherapyModes therapyMode;
        protected TherapyModeVariantFlags modeVariant;
        protected TherapyDeviceSummary()
        {
        }
        /// <summary>
        /// Gets or sets the therapy mode of the device.
        /// </summary>
        /// <value>The therapy mode.</value>
        public TherapyModes TherapyMode
        {
            get
            {
                return this.therapyMode;
            }
            set
            {
                this.therapyMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the mode variant.
        /// </summary>
        /// <value>The mode variant.</value>
        public TherapyModeVariantFlags ModeVariant
        {
            get
            {
                return this.modeVariant;
            }
            set
            {
                this.modeVariant = value;
            }
        }
        #region IXmlDebug Members
        /// <summary>
        /// Returns an XML representation of this object in its current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An XML node containing the debug XML.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// if document is null
        /// </exception>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Checked first, so a null document fails with ArgumentNullException rather than a
            // NullReferenceException from CreateElement.
            if (document == null)
            {
                throw new System.ArgumentNullException("document", "document missing");
            }

            XmlElement node = document.CreateElement("TherapyDeviceSummary");
            // SessionSummaryType is virtual, so each derived summary gets its own Type without
            // overriding this method.
            node.SetAttribute("Type", this.SessionSummaryType().ToString());

            // Statistics are grouped by StatisticType in ascending order of the enum values. The
            // child element order therefore follows that enum, not the order in which statistics
            // were added.
            foreach (StatisticType statType in Enum.GetValues(typeof(StatisticType)))
            {
                IEnumerator sessionIterator = this.GetStatisticsEnumerator(statType);
                while (sessionIterator.MoveNext())
                {
                    StatisticData statData = (StatisticData)sessionIterator.Current;
                    // Items of any other class are skipped without output. This includes
                    // HistogramCounterStatistic, which does not derive from CounterStatistic.
                    if (statData is CounterStatistic)
                    {
                        CounterStatistic cntStat = (CounterStatistic)statData;
                        XmlElement cntElem = document.CreateElement(cntStat.CounterType.ToString());
                        // The uint counter is cast to int before it is formatted.
                        int value = (int)cntStat.StatValue;
                        cntElem.SetAttribute("Value", value.ToString());
                        node.AppendChild(cntElem);
                    }
                    else if (statData is MinMaxAvgPctStatistic)
                    {
                        MinMaxAvgPctStatistic minMaxAvgPctStat = (MinMaxAvgPctStatistic)statData;
                        XmlElement minMaxAvgPctElem = document.CreateElement(minMaxAvgPctStat.MMAPType.ToString());
                        // The float is formatted with the current culture, so the decimal
                        // separator can differ from machine to machine.
                        minMaxAvgPctElem.SetAttribute("Value", minMaxAvgPctStat.StatValue.ToString());
                        node.AppendChild(minMaxAvgPctElem);
                    }
                    else if (statData is TimeAtStatistic)
                    {
                        TimeAtStatistic timeAtStat = (TimeAtStatistic)statData;
                        XmlElement timeAtElem = document.CreateElement(timeAtStat.TimeAtType.ToString());
                        timeAtElem.SetAttribute("Value", timeAtStat.StatValue.ToString());
                        node.AppendChild(timeAtElem);
                    }
                }
            }

            return node;
        }
        #endregion
    }
}
