namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Says where an event sits relative to a connection and which time stamp it carries. Per the
    /// notes, AtConnectionStart, AtConnectionEnd and OutsideConnection use the serial-number time
    /// stamp, and the InsideConnection members use readable date/time. Values are explicit, so
    /// reordering members does not renumber them. Unknown is 255, apart from 0 to 4.
    /// </summary>
    public enum EventLocationWithinSession
    {
        /// <summary>
        /// It is drive that is sending this event.
        /// Time stamp is serial number time stamp (sentence time, from DRIVE).
        /// Attachments to this event :
        /// Settings at the start.
        /// </summary>
        AtConnectionStart = 0,
        /// <summary>
        /// It is drive that is sending this event.
        /// Time stamp is serial number time stamp (sentence time, from DRIVE)
        /// Attachments to this event :
        /// sessionId is attached 
        /// DisconnectTime(s) is (are) attached 
        /// Mask and DU are attached   
        /// FactoryID is attached 
        /// Datetime is attached 
        /// Seq # is attached.
        /// Sensors total and used time as null is attached.
        /// </summary>
        AtConnectionEnd = 1,
        /// <summary>
        /// Event triggered from EZ-SHARE. Time stamp is readable data/time format. 
        /// EZ-SHARE will have to convert the serial number time stamp to readable time
        /// format before storing in the ezshare record.
        /// </summary>
        InsideConnection = 2,
        /// <summary>
        /// Event triggered from device. Time stamp is serial number time stamp
        /// Multiple events can be triggered. Even sentences are sent in the reverse order i.e. 
        /// the latest event tigered gets sent first.
        /// </summary>
        OutsideConnection = 3,
        /// <summary>
        /// Event triggered from EZ-SHARE. We are logging an extra event in L series to mark the end of the L series  session.
        /// This event itself falls out side the session, but we want to log this event in the session record.
        /// </summary>
        InsideConnectionEncoreGenerated = 4,
        /// <summary>
        /// Spcial case! <see cref="InsideConnectionEncoreGenerated"/> with true
        /// if this event is not needed to be saved in EZ-Share.
        /// </summary>
        Unknown = 255
    }
}
