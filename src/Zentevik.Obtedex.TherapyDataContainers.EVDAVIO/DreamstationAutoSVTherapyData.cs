namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;

    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using System.Xml;

    /// <summary>
    /// This derived DeviceSpecificTherapyData encapsulates information related to the
    /// DreamstationAutoSV device
    /// </summary>
    [Serializable]
    public class DreamstationAutoSVTherapyData : DeviceSpecificTherapyData, Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DreamstationAutoSVTherapyData()
        {
            // Each new container starts its Pressure Point sequence count at zero.
            this.PressurePointSequenceCounter = 0;
        }

        /// <summary>
        /// Gets or set whether the active device detected that the session contained some or PerfectSyncâ? information
        /// This determines if we expect to receive core therapy data
        /// plus a specific driver data blob
        /// </summary>
        public bool ContainsSuperComplianceDetailsContent { get; set; }

        /// <summary>
        /// Gets or set wheather there was any flow sensor errors
        /// /// </summary>
        public bool FlowSensorErrorAtSessionEnd { get; set; }

        /// <summary>
        /// Gets the counter for Pressure Point events whose sequence number has been seen
        /// </summary>
        public uint PressurePointSequenceCounter { get; set; }

        /// <summary>
        /// Gets prescription setting change events
        /// </summary>
        public List<SettingsChangeEvent> PrescriptionSettingEvents { get; set; }

        /// <summary>
        /// Gets the maximum pressure setting
        /// </summary>
        public float MaxPressureSetting { get; set; }

        /// <summary>
        /// Gets the maximum EPAP pressure setting
        /// </summary>
        public float MaxEPAPSetting { get; set; }

        /// <summary>
        /// Gets the minimum EPAP pressure setting
        /// </summary>
        public float MinEPAPSetting { get; set; }

        /// <summary>
        /// Gets the maximum pressure support setting
        /// </summary>
        public float MaxPressureSupportSetting { get; set; }

        /// <summary>
        /// Gets the minimum pressure support setting
        /// </summary>
        public float MinPressureSupportSetting { get; set; }

        /// <summary>
        /// Gets whether the SD card is not detected at session begin
        /// </summary>
        public bool SDCardNotDetectedAtSessionBegin { get; set; }

        /// <summary>
        /// Gets whether the SD card is not detected at session end
        /// </summary>
        public bool SDCardNotDetectedAtSessionEnd { get; set; }

        /// <summary>
        /// Returns an xml representation of the DreamstationAutoSVTherapyData class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base returns an XmlElement, which is why the cast on the next line holds.
            XmlNode node = base.ToXml(document);
            ((XmlElement)node).SetAttribute("Type", "AutoSV4SpecificTherapyData");

            XmlElement element = document.CreateElement("ContainsSuperComplianceDetailsContent");
            // bool.ToString gives "True" or "False"; lowering writes "true" or "false".
            element.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            node.AppendChild(element);

            // Elements are appended in a fixed order, so the debug output stays the same for the
            // same values.
            element = document.CreateElement("FlowSensorErrorAtSessionEnd");
            element.SetAttribute("Value", this.FlowSensorErrorAtSessionEnd.ToString().ToLower());
            node.AppendChild(element);

            // The node is returned unattached, and the caller appends it. Settings lists, pressure
            // limits and SD card flags are not written by this method.
            return node;
        }
    }
}
