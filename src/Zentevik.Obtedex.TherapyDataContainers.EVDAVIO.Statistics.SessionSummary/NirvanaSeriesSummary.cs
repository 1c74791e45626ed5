/*
 * Summary for one therapy device kind: the constructor records the given therapy mode in the
 * inherited therapyMode field, SessionSummaryType reports Nirvana, and ToXml adds nothing beyond
 * the base serialization.
 */
using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
    public class NirvanaSeriesSummary : TherapyDeviceSummary, IXmlDebug
    {
        public NirvanaSeriesSummary(TherapyModes mode) : base()
        {
            this.therapyMode = mode;
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.Nirvana;
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }
    }
}
