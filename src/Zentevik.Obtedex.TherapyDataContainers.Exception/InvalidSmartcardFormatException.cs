namespace Zentevik.Obtedex.TherapyDataContainers.Exception
{
    using System;

    /// <summary>
    /// Thrown when summary data is read or built for a therapy mode that it does not fit.
    /// </summary>
    [Serializable]
    public class InvalidSmartcardFormatException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the InvalidSmartcardFormatException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidSmartcardFormatException(string message)
            : base(message)
        {
        }
    }
}
