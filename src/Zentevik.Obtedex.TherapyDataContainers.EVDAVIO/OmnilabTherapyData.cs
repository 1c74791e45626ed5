namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Collections.Generic;

    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
    using System.Xml;

    /// <summary>
    /// This derived DeviceSpecificTherapyData encapsulates information related to the
    /// Omnilab device
    /// </summary>
    [Serializable]
    public class OmnilabTherapyData : DeviceSpecificTherapyData, Encore.Logger.IXmlDebug
    {
        /// <summary>
        /// An Omnilab container that is never assigned a method reports Unknown rather than the
        /// enum's default member.
        /// </summary>
        private HumidificationMethod humidificationMethod = HumidificationMethod.Unknown;

        /// <summary>
        /// Constructor
        /// </summary>
        public OmnilabTherapyData()
        {
        }

        /// <summary>
        /// Gets or set whether the active device detected that the session contained some or PerfectSyncâ? information
        /// This determines if we expect to receive core therapy data
        /// plus a specific driver data blob
        /// </summary>
        public bool ContainsSuperComplianceDetailsContent { get; set; }

        /// <summary>
        /// Gets prescription setting change events
        /// </summary>
        public List<SettingsChangeEvent> PressureSettings { get; set; }

        /// <summary>
        /// The three humidity-related settings start at 0 until the reader assigns them, and the
        /// setters accept any int.
        /// </summary>
        private int heatedTubeSetting = 0;

        /// <summary>
        /// Gets or sets the heated tube temperature
        /// </summary>
        public int HeatedTubeSetting
        {
            get
            {
                return this.heatedTubeSetting;
            }
            set
            {
                this.heatedTubeSetting = value;
            }
        }

        private int humidityLevelSetting = 0;

        /// <summary>
        /// Gets or sets the heated humidity level
        /// </summary>
        public int HumidityLevelSetting
        {
            get
            {
                return this.humidityLevelSetting;
            }
            set
            {
                this.humidityLevelSetting = value;
            }
        }

        private int humidifierSetting = 0;

        /// <summary>
        /// Gets or sets the heated humidity temperature
        /// </summary>
        public int HumidifierSetting
        {
            get
            {
                return this.humidifierSetting;
            }
            set
            {
                this.humidifierSetting = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of humidification
        /// </summary>
        public HumidificationMethod HumidificationMethod
        {
            get
            {
                return this.humidificationMethod;
            }
            set
            {
                this.humidificationMethod = value;
            }
        }

        /// <summary>
        /// Returns an xml representation of the OmnilabTherapyData class.  This method
        /// is primarily used for debug purposes.
        /// </summary>
        /// <param name="document">XMl document.</param>
        /// <returns>An xml representation of this object.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base returns an XmlElement, so the cast to set Type holds.
            XmlNode node = base.ToXml(document);
            ((XmlElement)node).SetAttribute("Type", "OmnilabSpecificTherapyData");

            XmlElement element = document.CreateElement("ContainsSuperComplianceDetailsContent");
            // Lowercasing turns "True"/"False" into "true"/"false".
            element.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            node.AppendChild(element);

            // Only the compliance flag is written here. A humidity value shows in this output only
            // once an element for it is added above.
            return node;
        }
    }
}
