namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    using System;
    using System.Xml;

    using Zentevik.Obtedex.TherapyDataContainers.EVDAVIO.Events;

    /// <summary>
    /// This abstract class is used when trying to capture device specific information that does not
    /// relate to studies.  This could include due dates for services and current pressure settings.
    /// </summary>
    [Serializable]
    public abstract class DeviceSpecificTherapyData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected DeviceSpecificTherapyData()
        {
        }

        /// <summary>
        /// Returns xml node describing object
        /// </summary>
        /// <param name="document">XmlDocument</param>
        /// <returns>XmlNode</returns>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            // create a top level device specific data container
            XmlElement deviceSpecificTherapySessionElem = document.CreateElement("DeviceSpecificTherapySession");

            // Every subclass override starts from this element, adds a Type attribute and then
            // appends its own children. The element has no parent, so the caller places it in the
            // document.
            return deviceSpecificTherapySessionElem;
        }
    }
}
