using System;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics
{
    /// <summary>
    /// Provides a class to model a single mmap data element.
    /// </summary>
    [Serializable]
    public class MinMaxAvgPctStatistic: StatisticData
    {
        #region Private Members

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="MinMaxAvgPctStatistic"/> class.
        /// </summary>
        /// <param name="mmapType">Type of the mmap.</param>
        /// <param name="incValue">Value.</param>
        public MinMaxAvgPctStatistic(MMAPTypes mmapType, float incValue)
        {
            // Both values are set here. Afterwards only the value can change; the MMAP type
            // cannot.
            this.mmapType = mmapType;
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
            // All MMAP kinds share this type, so use MMAPType or FullType to tell them apart.
            get { return StatisticType.MinMaxAvgPct; }
        }
        public MMAPTypes MMAPType
        {
            get { return this.mmapType; }
        }

        private float statValue;
        private MMAPTypes mmapType;
        public float StatValue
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
                string retVal;

                // Joins the statistic type and the MMAP name with a colon: "MinMaxAvgPct:"
                // followed by the MMAPTypes member name.
                retVal = StatisticType.MinMaxAvgPct.ToString() + ":" + this.mmapType.ToString();

                return retVal;
            }
        }

        #endregion Public Properties
    }
}
