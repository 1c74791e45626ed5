namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// Enum for Session starting conditions for all device types and interactions
    /// WRT does not access the above information, but Legacy SH devices did have this info
    /// BiFlex session started enums added by V-Series Platform
    /// </summary>
    public enum SessionStartConditions
    {
        /// <summary>
        /// Unknown is 0, the default of an unset value. It is kept separate from Invalid.
        /// </summary>
        Unknown = 0x00,
        ManualButtonPress = 0x01,

        SerialCommand = 0x02,

        AutoOn = 0x03,
        
        ModeChange = 0x04,

        ManualButtonPressBiFlex = 0x05,

        /// <summary>
        /// SebialCommandBiFlex
        /// </summary>
        SerialCommandBiFlex = 0x06,

        /// <summary>
        /// AutoOnBiFlex
        /// </summary>
        AutoOnBiFlex = 0x07,

        /// <summary>
        /// ModeChangeBiFlex
        /// </summary>
        ModeChangeBiFlex = 0x08,

        TherapyRestored = 0x09,
        
        TherapyRestoredBiFlex = 0x0A,

        /// <summary>
        /// Internal On
        /// </summary>
        InternalOn = 0x0B,

        /// <summary>
        /// Same-named members do not share codes with SessionStopConditions. SplitNight is 0x0C
        /// here and 0x0B there.
        /// </summary>
        SplitNight = 0x0C,

        SettingsChange = 0x0D,

        PacketTooLarge = 0x0E,

        /// <summary>
        /// New conditions for S9, 
        /// WRT does not access the above information, but Legacy SH devices did have this info
        /// BiFlex session started enums added by V-Series Platform
        /// </summary>
        TwentyFourHrSession = 0x0F,

        /// <summary>
        /// New conditions for S9
        /// Indicates pseudo pse start due to tip manipulation
        /// </summary>
        PseudoSession = 0x10,

        /// <summary>
        /// Invalid is 0x0400 (1024). That lies above every one-byte code and above all real
        /// conditions, 0x00 to 0x10.
        /// </summary>
        Invalid = 0x0400
    }
}
