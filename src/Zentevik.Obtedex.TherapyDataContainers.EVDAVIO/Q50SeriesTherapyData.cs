using System.Collections.Generic;
using System.Xml;

using Encore.Logger;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.Exception;
using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;
using Zentevik.Obtedex.TherapyDataContainers.Utilities;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
	/// Supplemental therapy data supplied by a Q50 series device.
	/// </summary>
	[System.Serializable]
    public class Q50SeriesTherapyData : DeviceSpecificTherapyData, IXmlDebug
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Q50SeriesTherapyData"/> class.
        /// </summary>
        public Q50SeriesTherapyData()
        {
            // A new instance starts with a sequence counter of zero.
            this.PressurePointSequenceCounter = 0;
        }

        #region Data Properties

        /// <summary>
        /// Gets or sets FlowSensorErrorAtSessionStart.
        /// </summary>
        /// <value>The flow sensor error at session start.</value>
        public bool FlowSensorErrorAtSessionStart { get; set; }
        /// <summary>
        /// Gets or sets NumberOfRampActivations.
        /// </summary>
        /// <value>The number of ramp activations.</value>
        public int NumberOfRampActivations { get; set; }
        /// <summary>
        /// Gets or sets if the device differentiates obstructed airway and clear airway apneas.
        /// </summary>
        /// <value>True if the device differentiates obstructed airway and clear airway apneas, false otherwise.</value>
        public bool DeviceDifferentiatesObstructedAndClearAirwayApneas { get; set; }
        /// <summary>
        /// Gets or sets if the device detects RERAs.
        /// </summary>
        /// <value>True if the device detects RERAs, False otherwise.</value>
        public bool DeviceDetectsRERAs { get; set; }
        /// <summary>
        /// Gets or sets the pressure point logging mechanism.
        /// </summary>
        /// <value>The pressure point logging mechanism.</value>
        public PressurePointLoggingMechanismType PressurePointLoggingMechanism { get; set; }
        /// <summary>
        /// Gets or sets PressureSettings.
        /// </summary>
        /// <value>The pressure settings.</value>
        public List<SettingsChangeEvent> PressureSettings { get; set; }
        /// <summary>
        /// Gets or sets the little-endian binary representation of the 32-bit unsigned integer
        /// found in the Log Record Header for pressure point records (in the Logging section).
        /// </summary>
        /// <value>The pressure point sequence counter.</value>
        public uint PressurePointSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance contains superCompliance(TM) Details Content.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance contains superCompliance(TM) Details content; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsSuperComplianceDetailsContent { get; set; }

        #endregion Data Properties

        #region IXmlDebug Members

        /// <summary>
        /// Returns an XML representation of this object in its current state.
        /// </summary>
        /// <param name="document">The XML document that will own the XML node.</param>
        /// <returns>An XML node containing the debug XML.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // The base node must be an XmlElement, because it is cast to one to set the Type
            // attribute; any other node kind throws InvalidCastException. SetAttribute replaces
            // any Type attribute the base already set.
            XmlNode node = base.ToXml(document);

            ((XmlElement)node).SetAttribute("Type", "Q50SeriesTherapyData");

            // Boolean values are lower-cased because bool.ToString gives "True" or "False", and
            // this debug XML uses "true" and "false".
            XmlElement elem = document.CreateElement("FlowSensorErrorAtSessionStart");
            elem.SetAttribute("Value", this.FlowSensorErrorAtSessionStart.ToString().ToLower());
            node.AppendChild(elem);

            // Each property becomes a child element with a Value attribute. They are appended
            // after whatever the base node already holds, in the order written here.
            elem = document.CreateElement("NumberOfRampActivations");
            elem.SetAttribute("Value", this.NumberOfRampActivations.ToString());
            node.AppendChild(elem);

            elem = document.CreateElement("DeviceDifferentiatesObstructedAndClearAirwayApneas");
            elem.SetAttribute("Value", this.DeviceDifferentiatesObstructedAndClearAirwayApneas.ToString().ToLower());
            node.AppendChild(elem);

            elem = document.CreateElement("DeviceDetectsRERAs");
            elem.SetAttribute("Value", this.DeviceDetectsRERAs.ToString().ToLower());
            node.AppendChild(elem);

            // Written as the enum member name, not its numeric value.
            elem = document.CreateElement("PressurePointLoggingMechanism");
            elem.SetAttribute("Value", this.PressurePointLoggingMechanism.ToString());
            node.AppendChild(elem);

            elem = document.CreateElement("ContainsSuperComplianceDetailsContent");
            elem.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            node.AppendChild(elem);

            return node;
        }

        #endregion IXmlDebug Members
    }
}
