/*
 * Adds two device flags to the base therapy data and writes each flag into the base XML node as a
 * child element.
 */
using System;
using System.Xml;
using Encore.Logger;

namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    [Serializable()]
    public class YodaTherapyData : DeviceSpecificTherapyData, IXmlDebug
    {
        public YodaTherapyData() : base()
        {
        }

        public bool DeviceSupportsAHI { get; set; }

        public bool ContainsSuperComplianceDetailsContent { get; set; }
        

        /// <summary>
        /// Creates the xml node of the yoda therapy data and returns it
        /// </summary>
        /// <param name="document">The parent document of all yoda therapy data</param>
        /// <returns>XmlNode</returns>
        public override XmlNode ToXml(XmlDocument document)
        {
            // Builds on the base node so its content is kept; the cast below fails unless that
            // node is an element.
            XmlNode yodaTherapyDataNode = base.ToXml(document);

            ((XmlElement)yodaTherapyDataNode).SetAttribute("Type", "CSeriesSpecificTherapyData");
            
            XmlElement child = document.CreateElement("DeviceSupportsAHI");
            // bool.ToString gives True or False, so ToLower writes true or false.
            child.SetAttribute("Value", this.DeviceSupportsAHI.ToString().ToLower());
            yodaTherapyDataNode.AppendChild(child);
        
            // Uses the same lower-case true or false form as DeviceSupportsAHI.
            child = document.CreateElement("ContainsSuperComplianceDetailsContent");
            child.SetAttribute("Value", this.ContainsSuperComplianceDetailsContent.ToString().ToLower());
            yodaTherapyDataNode.AppendChild(child);

            return yodaTherapyDataNode;
        }
    }
}
