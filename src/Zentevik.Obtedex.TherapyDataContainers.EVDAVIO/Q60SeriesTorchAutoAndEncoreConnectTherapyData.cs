namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;
    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using System.Xml;

    /// <summary>
    /// This derived DeviceSpecificTherapyData encapsulates information related to the
    /// Q-60 devices, Torch devices and the Japan Encore-Connect
    /// </summary>
    [Serializable]
    public class Q60SeriesTorchAutoAndEncoreConnectTherapyData : DeviceSpecificTherapyData, Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Q60SeriesTorchAutoAndEncoreConnectTherapyData()
        {
            // Each new container starts its Pressure Point sequence count at zero.
            this.PressurePointSequenceCounter = 0;
        }

        /// <summary>
        /// Gets or sets whether the device has the capability to detect a fixed obstructini. Only
        /// supported by: NautilusOneA51, The QuietOr50M, NighthawkII2MC, VirtuosoVentAutoA65
        /// </summary>
        public bool AutoCheckStatsCapable { get; set; }

        /// <summary>
        /// Gets or sets wheather there was any flow sensor errors
        /// </summary>
        public bool FlowSensorErrorAtSessionEnd { get; set; }

        /// <summary>
        /// Gets prescription setting change events
        /// </summary>
        public List<SettingsChangeEvent> PressureSettings { get; set; }

        /// <summary>
        /// Gets or sets the counter for Pressure Point events whose sequence number has been seen
        /// </summary>
        public uint PressurePointSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets whether the active device detected that the session contained some or PerfectSyncâ? information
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
        /// Gets or sets whether OptiStart is enabled. Q60Series Only
        /// </summary>
        public bool OptiStartEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the Data and Reporting component supports the logging of AHI
        /// </summary>
        public bool AHILoggingSupported { get; set; }

        /// <summary>
        /// Gets or sets whether the Data and Reporting component supports the logging of Leak
        /// </summary>
        public bool LeakLoggingSupported { get; set; }

        /// <summary>
        /// Gets or sets whether the Device is Q23 which has limited functionality
        /// </summary>
        public bool HasLimitedFunctionality { get; set; }

        /// <summary>
        /// Returns an xml representation of the SubTherapySessionDataQ-60SeriesTorchAutoandEncoreConnect class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base returns an XmlElement, so the cast to set Type holds.
            XmlNode node = base.ToXml(document);
            ((XmlElement)node).SetAttribute("Type", "Q60AndTorchAutoSeriesTherapyData");

            // Elements go out in a fixed order: capability, flow sensor, compliance content, both
            // SD card flags, OptiStart, then the two logging flags. Reordering these lines changes
            // the output for identical data.
            XmlElement element = document.CreateElement("AutoCheckStatsCapable");
            // bool.ToString gives "True" or "False"; lowering writes "true" or "false".
            element.SetAttribute("Value", this.AutoCheckStatsCapable.ToString().ToLower());
            node.AppendChild(element);

            element = document.CreateElement("FlowSensorErrorAtSessionEnd");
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

            // OptiStartEnabled is written for every device this class covers, so a device without
            // OptiStart shows "false".
            element = document.CreateElement("OptiStartEnabled");
            element.SetAttribute("Value", this.OptiStartEnabled.ToString().ToLower());
            node.AppendChild(element);
            
            element = document.CreateElement("AHILoggingSupported");
            element.SetAttribute("Value", this.AHILoggingSupported.ToString().ToLower());
            node.AppendChild(element);

            element = document.CreateElement("LeakLoggingSupported");
            element.SetAttribute("Value", this.LeakLoggingSupported.ToString().ToLower());
            node.AppendChild(element);
            
            return node;
        }
    }
}
