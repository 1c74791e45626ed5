/*
 * Accessory summary that, unlike the device summaries, takes no therapy mode; it only tags itself
 * as Oximetry and passes ToXml straight through to the base class.
 */
using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
    public class OximetrySummary : AccessorySummary, IXmlDebug
    {
        public OximetrySummary() : base()
        {
        
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.Oximetry;
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }
    }
}
