using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Summary data base class.
    /// </summary>
    [Serializable]
    public abstract class SessionSummary : SessionStatisticData
    {
        #region Private Members

        /// <summary>
        /// Holds one list per StatisticType, indexed by the enum's int value. Every accessor
        /// assumes that each list holds only statistics of its own type.
        /// </summary>
        protected List<StatisticData>[] sessionStatistics;

        #endregion Private Members

        /// <summary>
        /// Sessions the summary type.
        /// </summary>
        /// <returns/>
        public abstract SessionSummaryTypes SessionSummaryType();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SessionSummary"/> class.
        /// </summary>
        public SessionSummary()
        {
            // The array is sized by the number of enum values, so indexing by (int)value only
            // works while StatisticType values run from 0 to count-1. A gap or a larger value
            // makes the loop below throw IndexOutOfRangeException.
            int numberTypes = Enum.GetValues(typeof(StatisticType)).Length;

            this.sessionStatistics = new List<StatisticData>[numberTypes];
            foreach (StatisticType statisticType in Enum.GetValues(typeof(StatisticType)))
            {
                this.sessionStatistics[(int) statisticType]= new List<StatisticData>();
            }
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Gets the statistics enumerator.
        /// </summary>
        /// <param name="statisticType">Type of the statistic.</param>
        /// <returns></returns>
        public IEnumerator GetStatisticsEnumerator(StatisticType statisticType)
        {
            // Enumerates the live list. Adding a statistic of the same type during enumeration
            // throws InvalidOperationException.
            return this.sessionStatistics[((int)statisticType)].GetEnumerator();
        }
        /// <summary>
        /// Finds the statistic.
        /// </summary>
        /// <param name="statisticIndicator">
        /// The statistic indicator.
        /// </param>
        /// <returns>
        /// null if the statistic is not found</returns>
        public MinMaxAvgPctStatistic FindStatistic(MMAPTypes statisticIndicator)
        {
            // This is a linear search that returns the first match. If Add has appended two
            // entries with the same MMAPType, the later one is never found or updated.
            MinMaxAvgPctStatistic retVal = null;
            // The is check skips any entry of another class that reports MinMaxAvgPct as its Type.
            foreach (StatisticData statData in this.sessionStatistics[(int)StatisticType.MinMaxAvgPct])
            {
                if (statData is MinMaxAvgPctStatistic)
                {
                    MinMaxAvgPctStatistic mmapVal = (MinMaxAvgPctStatistic)statData;

                    if (mmapVal.MMAPType == statisticIndicator)
                    {
                        retVal = mmapVal;
                        break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Finds the statistic.
        /// </summary>
        /// <param name="statisticIndicator">The statistic indicator.</param>
        /// <returns>null if the statistic is not found</returns>
        public CounterStatistic FindStatistic(CounterTypes statisticIndicator)
        {
            CounterStatistic retVal = null;
            foreach (StatisticData statData in this.sessionStatistics[(int)StatisticType.Counter])
            {
                if (statData is CounterStatistic)
                {
                    CounterStatistic mmapVal = (CounterStatistic)statData;

                    if (mmapVal.CounterType == statisticIndicator)
                    {
                        retVal = mmapVal;
                        break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Finds the statistic.
        /// </summary>
        /// <param name="statisticIndicator">The statistic indicator.</param>
        /// <returns>null if the statistic is not found</returns>
        public TimeAtStatistic FindStatistic(TimeAtTypes statisticIndicator)
        {
            TimeAtStatistic retVal = null;
            foreach (StatisticData statData in this.sessionStatistics[(int)StatisticType.TimeAt])
            {
                if (statData is TimeAtStatistic)
                {
                    TimeAtStatistic mmapVal = (TimeAtStatistic)statData;

                    if (mmapVal.TimeAtType == statisticIndicator)
                    {
                        retVal = mmapVal;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Determine if a mmap statistic is present and returns its value.
        /// </summary>
        /// <param name="statType"></param>
        /// <returns>mmap Value or -1</returns>
        public float GetStatistic(MMAPTypes statType)
        {
            MinMaxAvgPctStatistic stat;
            // -1 means "not found", so a stored value of -1 cannot be told apart from an absent
            // one.
            float retVal = -1;

            stat = FindStatistic(statType);
            if (stat != null)
            {
                retVal = stat.StatValue;
            }
            return retVal;
        }
        /// <summary>
        /// Sets the statistic.
        /// </summary>
        /// <param name="statType">
        /// Type of the stat.
        /// </param>
        /// <param name="statValue">
        /// The stat value.
        /// </param>
        public void SetStatistic(MMAPTypes statType, float statValue)
        {
            MinMaxAvgPctStatistic stat;
            stat = FindStatistic(statType);
            if (stat != null)
            {
                stat.StatValue = statValue;
            }
            else
            {
                // The statistic is added only when it is missing, so repeated calls keep a single
                // entry for statType.
                this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(new MinMaxAvgPctStatistic(statType, statValue));
            }

        }

        /// <summary>
        /// Determine if a counter statistic is present and returns its value
        ///
        /// </summary>
        /// <param name="statType"></param>
        /// <returns>Counter Value or -1</returns>
        public int GetStatistic(CounterTypes statType)
        {
            CounterStatistic stat;
            int retVal = -1;
            stat = FindStatistic(statType);
            if (stat != null)
            {
                // Values above int.MaxValue wrap negative in this cast. For example, uint.MaxValue
                // comes back as -1, the same as "not found".
                retVal = (int) stat.StatValue;
            }
            return retVal;
        }

        /// <summary>
        /// Sets the statistic.
        /// </summary>
        /// <param name="statType">
        /// Type of the stat.
        /// </param>
        /// <param name="statValue">
        /// The stat value.
        /// </param>
        public void SetStatistic(CounterTypes statType, uint statValue)
        {
            CounterStatistic stat;
            stat = FindStatistic(statType);
            if (stat != null)
            {
                stat.StatValue = statValue;
            }
            else
            {
                this.sessionStatistics[(int)StatisticType.Counter].Add(new CounterStatistic(statType, statValue));
            }
        }
        /// <summary>
        /// Gets the statistic.
        /// </summary>
        /// <param name="statType">
        /// Type of the stat.
        /// </param>
        /// <returns/>
        public TimeSpan? GetStatistic(TimeAtTypes statType)
        {
            TimeAtStatistic stat;
            // Null, not zero, marks absence, so a stored TimeSpan.Zero can still be told apart
            // from a missing value.
            TimeSpan? retVal = null;

            stat = FindStatistic(statType);
            if (stat != null)
            {
                retVal = new TimeSpan(stat.StatValue.Ticks);
            }
            return retVal;
        }
        /// <summary>
        /// Sets the statistic.
        /// </summary>
        /// <param name="statType">
        /// Type of the stat.
        /// </param>
        /// <param name="statValue">
        /// The stat value.
        /// </param>
        public void SetStatistic(TimeAtTypes statType, TimeSpan statValue)
        {
            TimeAtStatistic stat;
            stat = FindStatistic(statType);
            if (stat != null)
            {
                stat.StatValue = statValue;
            }
            else
            {
                this.sessionStatistics[(int)StatisticType.TimeAt].Add( new TimeAtStatistic(statType, statValue));
            }

        }
        /// <summary>
        /// Adds the specified statistic.
        /// </summary>
        /// <param name="statistic">The statistic.</param>
        /// <returns>True if data is valid type and added</returns>
        public bool Add(StatisticData statistic)
        {
            // Unlike SetStatistic, this appends without a duplicate check, and the second entry
            // for the same indicator is never seen by FindStatistic. A null statistic throws
            // NullReferenceException at statistic.Type.
            bool retVal = true;
            switch (statistic.Type)
            {
                case StatisticType.Counter:
                    this.sessionStatistics[(int)StatisticType.Counter].Add(statistic);
                    break;
                case StatisticType.MinMaxAvgPct:
                    this.sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(statistic);
                    break;
                case StatisticType.TimeAt:
                    this.sessionStatistics[(int)StatisticType.TimeAt].Add(statistic);
                    break;
                // Any other StatisticType value is rejected and nothing is stored.
                default:
                    retVal = false;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Returns an XML representation of this object in it's current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An Xmls nod conataining the debug xml.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// if document is null
        /// </exception>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The check runs first so the exception names the parameter instead of surfacing from
            // CreateElement.
            if (document == null)
            {
                throw new System.ArgumentNullException("document", "document missing");
            }

            XmlElement node = document.CreateElement("SessionSummary");
            node.SetAttribute("Type", this.SessionSummaryType().ToString());

            // Output order is by StatisticType value, then by insertion order within each list.
            foreach (StatisticType statType in Enum.GetValues(typeof(StatisticType)))
            {
                IEnumerator sessionIterator = this.GetStatisticsEnumerator(statType);
                while (sessionIterator.MoveNext())
                {
                    StatisticData statData = (StatisticData)sessionIterator.Current;
                    if (statData is CounterStatistic)
                    {
                        CounterStatistic cntStat = (CounterStatistic)statData;
                        XmlElement cntElem = document.CreateElement(cntStat.CounterType.ToString());
                        // This uses the same int cast as GetStatistic, so counters above
                        // int.MaxValue are written as negative numbers.
                        int value = (int)cntStat.StatValue;
                        cntElem.SetAttribute("Value", value.ToString());
                        node.AppendChild(cntElem);
                    }
                    else if (statData is MinMaxAvgPctStatistic)
                    {
                        MinMaxAvgPctStatistic minMaxAvgPctStat = (MinMaxAvgPctStatistic)statData;
                        XmlElement minMaxAvgPctElem = document.CreateElement(minMaxAvgPctStat.MMAPType.ToString());
                        // float.ToString uses the current culture, so the decimal separator
                        // depends on the machine. For example, 7.5 may be written as "7,5".
                        minMaxAvgPctElem.SetAttribute("Value", minMaxAvgPctStat.StatValue.ToString());
                        node.AppendChild(minMaxAvgPctElem);
                    }
                    else if (statData is TimeAtStatistic)
                    {
                        TimeAtStatistic timeAtStat = (TimeAtStatistic)statData;
                        XmlElement timeAtElem = document.CreateElement(timeAtStat.TimeAtType.ToString());
                        // Uses the default TimeSpan format. For example, 90 minutes is written as
                        // "01:30:00".
                        timeAtElem.SetAttribute("Value", timeAtStat.StatValue.ToString());
                        node.AppendChild(timeAtElem);
                    }
                }
            }

            return node;

        }
        #endregion Public Methods
    }
}
