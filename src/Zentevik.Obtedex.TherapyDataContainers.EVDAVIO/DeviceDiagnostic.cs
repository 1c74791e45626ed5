namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Xml;
    using Encore.Logger;

    /// <summary>
    /// One diagnostic of the device in an interaction.
    /// </summary>
    [Serializable]
    public class DeviceDiagnostic : IXmlDebug
    {
        /// <summary>
        /// Name of the diagnostic.
        /// </summary>
        private string name;

        /// <summary>
        /// Value of the diagnostic.
        /// </summary>
        private string value;

        /// <summary>
        /// Initializes a new instance of the DeviceDiagnostic class.
        /// </summary>
        /// <param name="name">Name of the diagnostic.</param>
        /// <param name="value">Value of the diagnostic.</param>
        public DeviceDiagnostic(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Convert the content into its XML representation.
        /// </summary>
        /// <param name="document">Owner of the nodes.</param>
        /// <returns>The XmlNode object representing the content.</returns>
        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement diagnosticNode = document.CreateElement("DeviceDiagnostic");
            diagnosticNode.SetAttribute("Name", this.name);
            diagnosticNode.SetAttribute("Value", this.value);
            return diagnosticNode;
        }
    }
}
