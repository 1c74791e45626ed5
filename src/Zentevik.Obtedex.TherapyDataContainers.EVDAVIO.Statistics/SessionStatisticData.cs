using System;
using System.Xml;
using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics
{
    /// <summary>
    /// Represents a data container that houses accessory Session Statistic data.  Accessory Session statistics summary data
    /// is stored within this data container.
    /// </summary>
    [Serializable]
    public abstract class SessionStatisticData : IXmlDebug
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionStatisticData"/> class.
        /// </summary>
        public SessionStatisticData()
        {
        }
        #region IXmlDebug Members
        /// <summary>
        /// Returns an XML representation of this object in it's current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An Xmls nod conataining the debug xml.</returns>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            // The base writes an empty SessionStatistics element. An override that does not call
            // it produces its own element name instead. document must not be null.
            XmlElement node = document.CreateElement("SessionStatistics");
            return node;
        }
        #endregion
    }

}
