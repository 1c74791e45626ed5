/*
 * Device summary that keeps the caller's therapy mode in the inherited therapyMode field and
 * identifies itself as Omnilab; its XML output is exactly what the base ToXml produces.
 */
using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
    public class OmnilabSummary : TherapyDeviceSummary, IXmlDebug
    {
        public OmnilabSummary(TherapyModes mode) : base()
        {
            this.therapyMode = mode;
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.Omnilab;
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }
    }
}
