namespace Encore.Logger
{
    using System.Xml;

    /// <summary>
    /// Implemented by every container that can dump itself as debug XML.
    /// </summary>
    public interface IXmlDebug
    {
        /// <summary>
        /// Convert the content into its XML representation.
        /// </summary>
        /// <param name="document">Owner of the nodes.</param>
        /// <returns>The XmlNode object representing the content.</returns>
        XmlNode ToXml(XmlDocument document);
    }
}
