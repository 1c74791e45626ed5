using System;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Summary data for 4 series for AutoSV therapy modes (AutoSV, AutoSV Advanced, BLEVEL-ST).
    /// </summary>
    [Serializable]
    public class ASV4Summary : TherapyDeviceSummary, IXmlDebug
    {
        #region public

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ASV4Summary"/> class.
        /// </summary>
        /// <param name="mode">
        /// The mode.
        /// </param>
        public ASV4Summary(TherapyModes mode)
        {
            // The mode is stored as given; the summary type reported below does not depend on it.
            this.therapyMode = mode;
        }

        /// <summary>
        /// Sessions the summary type.
        /// </summary>
        /// <returns/>
        public override SessionSummaryTypes SessionSummaryType()
        {
            // The same value is returned for every mode, including each of the modes listed in the
            // class summary.
            return SessionSummaryTypes.AutoSV4;
        }

        #endregion public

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
            // TherapyDeviceSummary.ToXml writes the Type attribute from SessionSummaryType, so
            // this class needs no XML of its own.
            return base.ToXml(document);
        }
        #endregion
    }
}
