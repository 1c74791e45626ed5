using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics
{
    /// <summary>
    /// Defines an abstract base class for various types of statistic data.
    /// </summary>
    [Serializable]
    public abstract class StatisticData
    {
        /// <summary>
        /// Gets the statistic type.
        /// </summary>
        /// <value>The type.</value>
        public abstract StatisticType Type { get; }
        /// <summary>
        /// Gets the full type.
        /// </summary>
        /// <value>The full type.</value>
        public abstract string FullType { get;}

        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticData"/> class.
        /// </summary>
        public StatisticData()
        {
        }
    }
    /// <summary>
    /// Provides a class to model a single counter data element.
    /// </summary>
    [Serializable]
    public class CounterStatistic: StatisticData
    {
        private CounterTypes counterType;
        /// <summary>
        /// The count is unsigned, so a counter can never hold a negative value.
        /// </summary>
        private uint statValue;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="CounterStatistic"/> class.
        /// </summary>
        /// <param name="counterType">Type of the counter.</param>
        /// <param name="incValue">Value.</param>
        public CounterStatistic(CounterTypes counterType, uint incValue)
        {
        this.counterType = counterType;
        this.statValue = incValue;
    }

        #endregion Constructors

        #region Public Properties
        /// <summary>
        /// Gets the statistic type.
        /// </summary>
        /// <value>The type.</value>
        public override StatisticType Type
        {
        // Every CounterStatistic reports Counter; FullType also carries the counter type name.
        get { return StatisticType.Counter; }
    }
        /// <summary>
        /// Gets the type of the counter.
        /// </summary>
        /// <value>The type of the counter.</value>
        public CounterTypes CounterType
        {
        get { return this.counterType; }
    }
        /// <summary>
        /// Gets or sets the stat value.
        /// </summary>
        /// <value>The stat value.</value>
        public uint StatValue
        {
        get {  return this.statValue; }
        // The setter lets a running count be updated in place without replacing the object.
        set {  this.statValue = value;}
    }
        /// <summary>
        /// Gets the full type.
        /// </summary>
        /// <value>The full type.</value>
        public override string FullType
        {
            get
        {
            string retVal;

            // Gives "Counter:" followed by the CounterTypes member name, which separates counters
            // that share the same Type.
            retVal = StatisticType.Counter.ToString() + ":" + this.counterType.ToString();

            return retVal;
        }
    }
        #endregion Public Properties
    }
    /// <summary>
    /// Provides a class to model a single histogram-bound counter data element.
    /// </summary>
    [Serializable]
    public class HistogramCounterStatistic : StatisticData
    {
        /// <summary>
        /// Uses HistogramCounterTypes rather than CounterTypes. It is a separate class, not a
        /// CounterStatistic.
        /// </summary>
        private HistogramCounterTypes counterType;
        private uint statValue;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="HistogramCounterStatistic"/> class.
        /// </summary>
        /// <param name="counterType">Type of the counter.</param>
        /// <param name="incValue">Value.</param>
        public HistogramCounterStatistic(HistogramCounterTypes counterType, uint incValue)
        {
        this.counterType = counterType;
        this.statValue = incValue;
    }

        #endregion Constructors

        #region Public Properties
        /// <summary>
        /// Gets the statistic type.
        /// </summary>
        /// <value>The type.</value>
        public override StatisticType Type
        {
        // Reports Counter just as CounterStatistic does. Code that must tell the two apart has to
        // test the class, as TherapyDeviceSummary.ToXml does.
        get { return StatisticType.Counter; }
    }
        /// <summary>
        /// Gets the type of the counter.
        /// </summary>
        /// <value>The type of the counter.</value>
        public HistogramCounterTypes CounterType
        {
        get { return this.counterType; }
    }
        /// <summary>
        /// Gets or sets the stat value.
        /// </summary>
        /// <value>The stat value.</value>
        public uint StatValue
        {
        get {  return this.statValue; }
        set {  this.statValue = value;}
    }
        /// <summary>
        /// Gets the full type.
        /// </summary>
        /// <value>The full type.</value>
        public override string FullType
        {
            get
            {
                // Uses the same "Counter:" prefix as CounterStatistic, followed by a
                // HistogramCounterTypes name instead.
                string retVal = StatisticType.Counter.ToString() + ":" + this.counterType.ToString();

                return retVal;
            }
    }

        #endregion Public Properties
    }
}
