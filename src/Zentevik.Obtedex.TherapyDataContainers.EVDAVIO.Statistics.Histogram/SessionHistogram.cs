using System;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.Histogram
{
    /// <summary>
    /// Represents a histogram base class.
    /// </summary>
    [Serializable]
    public abstract class SessionHistogram : SessionStatisticData, IXmlDebug
    {
        /// <summary>
        /// Gets or sets the time that this histogram data begins.
        /// </summary>
        /// <value>The histogram start time.</value>
        public DateTime HistogramStartTime { get; set; }

        #region IXmlDebug Members

        /// <summary>
        /// Returns an XML representation of this object in it's current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An Xmls nod conataining the debug xml.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Only an empty element is produced. HistogramStartTime is not written here, so a
            // subclass that wants it in the debug XML has to override this method.
            XmlElement node = document.CreateElement("SessionHistogram");

            return node;
        }

        #endregion IXmlDebug Members
    }
}
