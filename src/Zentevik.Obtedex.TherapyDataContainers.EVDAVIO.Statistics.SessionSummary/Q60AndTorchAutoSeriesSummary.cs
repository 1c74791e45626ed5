/*
 * Device summary whose type tag is QSeries2011B; the constructor records the therapy mode in the
 * inherited therapyMode field, and ToXml delegates to the base serialization with nothing added.
 */
using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
    public class Q60AndTorchAutoSeriesSummary : TherapyDeviceSummary, IXmlDebug
    {
        public Q60AndTorchAutoSeriesSummary(TherapyModes mode) : base()
        {
            this.therapyMode = mode;
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.QSeries2011B;
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }
    }
}
