using System.Xml;
using Encore.Logger;
using Encore.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Summary data for Dreamstation vent series devices.
    /// </summary>
    [System.Serializable]
    public class DreamstationVentSeriesSummary : TherapyDeviceSummary, IXmlDebug
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DreamstationVentSeriesSummary"/> class.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public DreamstationVentSeriesSummary(TherapyModes mode)
        {
            // therapyMode is a base field. The statistic lists already exist when this runs,
            // because the SessionSummary constructor ran first.
            therapyMode = mode;
        }

        /// <summary>
        /// Sessions the summary type.
        /// </summary>
        /// <returns>PrescSummaryType</returns>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // Reported as Vent6, which SessionSummary.ToXml writes as the Type attribute.
            return SessionSummaryTypes.Vent6;
        }

        /// <summary>
        /// Gets or sets a value indicating whether automated airway management is on.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automated airway management on]; otherwise, <c>false</c>.
        /// </value>
        public bool AutomatedAirwayManagementOn { get; set; }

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
            // AutomatedAirwayManagementOn is a plain property outside the statistic lists, so the
            // statistic loop in SessionSummary.ToXml never writes it.
            return base.ToXml(document);
        }
        #endregion
    }
}
