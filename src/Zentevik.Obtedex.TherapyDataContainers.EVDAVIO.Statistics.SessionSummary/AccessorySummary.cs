using System;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;


namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    /// <summary>
    /// Series accessory session summary data.
    /// </summary>
    [Serializable]
    public abstract class AccessorySummary: SessionSummary
    {
        /// <summary>
        /// Protected, so only derived accessory summaries can be created.
        /// </summary>
        protected AccessorySummary()
        {
        }

        #region IXmlDebug Members

        /// <summary>
        /// Returns an XML representation of this object in its current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An XML node containing the debug XML.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Adds nothing here; the output is whatever SessionSummary.ToXml produces.
            return base.ToXml(document);
        }

        #endregion IXmlDebug Members
    }
}
