namespace Zentevik.Obtedex.TherapyDataContainers.Exception
{
    using System;

    /// <summary>
    /// Thrown when therapy device data does not hold together.
    /// </summary>
    [Serializable]
    public class TherapyDeviceDataException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the TherapyDeviceDataException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TherapyDeviceDataException(string message)
            : base(message)
        {
        }
    }
}
