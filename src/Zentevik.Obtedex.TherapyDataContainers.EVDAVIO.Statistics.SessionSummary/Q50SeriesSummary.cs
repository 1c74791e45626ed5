/*
 * Device summary that stores the given therapy mode in the inherited therapyMode field and reports
 * the QSeries2009 summary type; ToXml returns the base output unchanged.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO;
using System.Xml;
using Encore.Logger;
using MinMaxAvgPercent=Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.MinMaxAvgPctStatistic;
using TotalTime=Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.TimeAtStatistic;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Statistics.SessionSummary
{
    [Serializable]
	public class Q50SeriesSummary : TherapyDeviceSummary, IXmlDebug
	{
        /// <summary>
        /// therapyMode is assigned after base() has run, so the base constructor cannot see the
        /// mode.
        /// </summary>
        public Q50SeriesSummary(TherapyModes mode) : base() {
            this.therapyMode = mode;
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            return base.ToXml(document);
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.QSeries2009;
        }
    }
}
