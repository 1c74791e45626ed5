namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;

    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using System.Xml;

    /// <summary>
    /// This derived DeviceSpecificTherapyData encapsulates information related to the
    /// Nirvana device (Q100, M10)
    /// </summary>
    [Serializable]
    public class NirvanaTherapyData : DeviceSpecificTherapyData, Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NirvanaTherapyData()
        {
            // Each new container starts its Pressure Point sequence count at zero.
            this.PressurePointSequenceCounter = 0;
        }

        /// <summary>
        /// Gets or set wheather there was any flow sensor errors
        /// </summary>
        public bool FlowSensorErrorAtSessionEnd { get; set; }

        /// <summary>
        /// Gets prescription setting change events
        /// </summary>
        public List<SettingsChangeEvent> PressureSettings { get; set; }

        /// <summary>
        /// Gets the counter for Pressure Point events whose sequence number has been seen
        /// </summary>
        public uint PressurePointSequenceCounter { get; set; }

        /// <summary>
        /// Gets or set whether the active device detected that the session contained some or PerfectSyncâ? information
        /// This determines if we expect to receive core therapy data
        /// plus a specific driver data blob
        /// </summary>
        public bool ContainsSuperComplianceDetailsContent { get; set; }

        /// <summary>
        /// Gets whether the SD card is not detected at session begin
        /// </summary>
        public bool SDCardNotDetectedAtSessionBegin { get; set; }

        /// <summary>
        /// Gets whether the SD card is not detected at session end
        /// </summary>
        public bool SDCardNotDetectedAtSessionEnd { get; set; }

        /// <summary>
        /// Returns an xml representation of the NirvanaTherapyData class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base returns an XmlElement, so the cast below holds.
            XmlNode node = base.ToXml(document);
            ((XmlElement)node).SetAttribute("Type", "NirvanaTherapyData");

            // The appending order here fixes the element order in the output. Keep it unchanged so
            // output for identical data stays identical.
            XmlElement element = document.CreateElement("FlowSensorErrorAtSessionEnd");
            // Lowercasing turns "True"/"False" into "true"/"false".
            element.SetAttribute("Value", this.FlowSensorErrorAtSessionEnd.ToString().ToLower());
            node.AppendChild(element);

            element = document.CreateElement("ContainsSuperComplianceDetailsContent");
            element.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            node.AppendChild(element);
            
            element = document.CreateElement("SDCardNotDetectedAtSessionBegin");
            element.SetAttribute("Value", this.SDCardNotDetectedAtSessionBegin.ToString().ToLower());
            node.AppendChild(element);

            element = document.CreateElement("SDCardNotDetectedAtSessionEnd");
            element.SetAttribute("Value", this.SDCardNotDetectedAtSessionEnd.ToString().ToLower());
            node.AppendChild(element);
            
            // The PressureSettings list and the sequence counter do not appear in this output;
            // only the four flags do.
            return node;
        }
    }
}
