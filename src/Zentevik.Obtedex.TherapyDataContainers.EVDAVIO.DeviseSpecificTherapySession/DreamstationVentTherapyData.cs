namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.DeviseSpecificTherapySession
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;

    /// <summary>
    /// This derived DeviceSpecificTherapyData encapsulates information related to the
    /// Dreamstation Vent device
    /// </summary>
    [Serializable]
    public class DreamstationVentTherapyData : DeviceSpecificTherapyData, Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DreamstationVentTherapyData()
        {
            // The counter starts at zero for each new session container. PrescriptionSettingEvents
            // is not created here, so it stays null until a list is assigned.
            this.PressurePointSequenceCounter = 0;
        }

        /// <summary>
        /// Gets or sets whether the device detected that the session contained some or PerfectSyncâ? information
        /// This determines if we expect to receive core therapy data
        /// plus a specific driver data blob
        /// </summary>
        public bool ContainsSuperComplianceDetailsContent { get; set; }

        /// <summary>
        /// Gets or sets the counter for Pressure Point events whose sequence number has been seen
        /// </summary>
        public uint PressurePointSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets CPAP pressure setting
        /// </summary>
        public float CPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets EPAP pressure setting
        /// </summary>
        public float EPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets wheather there was any flow sensor errors
        /// </summary>
        public bool FlowSensorErrorAtSessionEnd { get; set; }

        /// <summary>
        /// Gets or sets IPAP pressure setting
        /// </summary>
        public float IPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets the maximum EPAP pressure setting
        /// </summary>
        public float MaxEPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets the maximum IPAP pressure setting
        /// </summary>
        public float MaxIPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets the maximum pressure setting
        /// </summary>
        public float MaxPressureSetting { get; set; }

        /// <summary>
        /// Gets or sets the maximum pressure support setting
        /// </summary>
        public float MaxPressureSupportSetting { get; set; }

        /// <summary>
        /// Gets or sets the minimum EPAP pressure setting
        /// </summary>
        public float MinEPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets the minimum IPAP pressure setting
        /// </summary>
        public float MinIPAPSetting { get; set; }

        /// <summary>
        /// Gets or sets the minimum pressure support setting
        /// </summary>
        public float MinPressureSupportSetting { get; set; }

        /// <summary>
        /// Gets or sets prescription setting change events
        /// </summary>
        public List<SettingsChangeEvent> PrescriptionSettingEvents { get; set; }

        /// <summary>
        /// Gets or sets Pressure Support pressure setting
        /// </summary>
        public float PressureSupportSetting { get; set; }

        /// <summary>
        /// Gets or sets whether the SD card is not detected at session begin
        /// </summary>
        public bool SDCardNotDetectedAtSessionBegin { get; set; }

        /// <summary>
        /// Gets or sets whether the SD card is not detected at session end
        /// </summary>
        public bool SDCardNotDetectedAtSessionEnd { get; set; }

        /// <summary>
        /// Returns an xml representation of the SubTherapySessionDataVent class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The cast assumes the base node is an XmlElement and throws InvalidCastException
            // otherwise. SetAttribute replaces any "Type" attribute the base already wrote, so
            // this value is the one that ends up in the dump.
            XmlNode node = base.ToXml(document);
            ((XmlElement)node).SetAttribute("Type", "VentFC6SpecificTherapyData");

            // bool.ToString gives "True" or "False". Lower-casing gives "true" or "false", the XML
            // boolean form.
            XmlElement element = document.CreateElement("ContainsSuperComplianceDetailsContent");
            element.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            node.AppendChild(element);

            // Only these two flags are added to the base content. The pressure settings, the SD
            // card flags and the sequence counter do not appear in this dump.
            element = document.CreateElement("FlowSensorErrorAtSessionEnd");
            element.SetAttribute("Value", this.FlowSensorErrorAtSessionEnd.ToString().ToLower());
            node.AppendChild(element);

            return node;
        }
    }
}
