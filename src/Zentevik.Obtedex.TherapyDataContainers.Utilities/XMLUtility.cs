namespace Zentevik.Obtedex.TherapyDataContainers.Utilities
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Helpers for writing the debug XML of the containers.
    /// </summary>
    public static class XMLUtility
    {
        /// <summary>
        /// Writes every value of the list, culture-invariant and separated by spaces, into a Data element of the given element.
        /// </summary>
        /// <typeparam name="T">Type of the values.</typeparam>
        /// <param name="document">Owner of the nodes.</param>
        /// <param name="element">Element that receives the values.</param>
        /// <param name="data">The values to write.</param>
        /// <param name="writeCount">True to also set the number of values as the element's Count attribute.</param>
        public static void ToXmlData<T>(XmlDocument document, XmlElement element, List<T> data, bool writeCount)
        {
            if (writeCount)
            {
                element.SetAttribute("Count", data.Count.ToString(CultureInfo.InvariantCulture));
            }

            XmlElement dataElement = document.CreateElement("Data");
            dataElement.InnerText = string.Join(" ", data.ConvertAll(value => string.Format(CultureInfo.InvariantCulture, "{0}", value)));
            element.AppendChild(dataElement);
        }
    }
}
