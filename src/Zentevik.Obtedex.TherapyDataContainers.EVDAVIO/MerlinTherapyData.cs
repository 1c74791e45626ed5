using System;
using System.Collections.Generic;
using System.Xml;
using Zentevik.Obtedex.TherapyDataContainers.DataParsing.Common;
using Zentevik.Obtedex.TherapyDataContainers.Exception;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
	/// <summary>
	/// A subclass of DeviceSpecificTherapyData, this is the Value Container for the Merlin device.
	/// (Merlin is a Series 60 device)
	/// </summary>
	[Serializable]
	public class MerlinTherapyData : DeviceSpecificTherapyData, IXmlDebug
	{
		#region Class Variables
        /// <summary>
        /// These settings default to zero and the method to NotApplicable until a caller sets them.
        /// </summary>
        int heatedTubeSetting = 0;
        int humidityLevelSetting = 0;
        int humidifierSetting = 0;
        HumidificationMethod humidificationMethod = HumidificationMethod.NotApplicable;
		#endregion

		#region Constructors
	
		/// <summary>
		/// Most Basic Constructor.
		/// </summary>
		public MerlinTherapyData() : base(){}
		#endregion

		#region Public Properties

        /// <summary>
        /// Gets and sets the containsSuperComplianceDetailsContent member
        /// </summary>
        public bool ContainsSuperComplianceDetailsContent { get; set; }
		#endregion

        #region Public Methods

        /// <summary>
        /// To Xml method is used to output the investigation ready XML. This is used
        /// for data pushes and DDF output.
        /// </summary>
        /// <param name="document">Xml document requesting the xml.</param>
        /// <returns>The node representing this therapy data for DDF, and Iso.</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            XmlNode deviceTherapyDataNode = base.ToXml(document);

            // The base result is cast to XmlElement; if the base ever returns another node type,
            // this throws InvalidCastException.
            XmlElement el = (XmlElement)deviceTherapyDataNode;
            // This sets Type on the base element, replacing any Type value already there.
            el.SetAttribute("Type", "MerlinSpecificTherapyData");

            XmlElement containsSCDC = document.CreateElement("ContainsSuperComplianceDetailsContent");
            // bool.ToString() gives "True"/"False"; lower-casing yields "true"/"false", the XML
            // Schema boolean form.
            containsSCDC.SetAttribute("Value", ContainsSuperComplianceDetailsContent.ToString().ToLower());
            deviceTherapyDataNode.AppendChild(containsSCDC);

            return deviceTherapyDataNode;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Pressure setting change for this session, if any
        /// </summary>
        public List<Events.SettingsChangeEvent> PressureSettings { get; set; }

        /// <summary>
        /// Gets or sets the heated tube setting for this session
        /// </summary>
        public int HeatedTubeSetting
        {
            get { return this.heatedTubeSetting; }
            set { this.heatedTubeSetting = value; }
        }

        /// <summary>
        /// Gets or sets the humidity level setting for this session
        /// </summary>
        public int HumidityLevelSetting
        {
            get { return this.humidityLevelSetting; }
            set { this.humidityLevelSetting = value; }
        }

        /// <summary>
        /// Gets or sets the humidifier setting for this session
        /// </summary>
        public int HumidifierSetting
        {
            get { return this.humidifierSetting; }
            set { this.humidifierSetting = value; }
        }

        /// <summary>
        /// Gets or sets the humidification method, if humidification is installed on the machine
        /// </summary>
        public HumidificationMethod HumidificationMethod
        {
            get { return this.humidificationMethod; }
            set { this.humidificationMethod = value; }
        }
        #endregion


    }
}
