namespace Zentevik.Obtedex.TherapyDataContainers.EVDAVIO
{
    /// <summary>
    /// New enum for Stop Conditions for All devices and interactions
    /// WRT does not access the above information, but Legacy SH devices did have this info
    /// </summary>
    public enum SessionStopConditions
    {
        Unknown = 0x00,
        ManualButtonPress = 0x01,
        SerialCommand = 0x02,
        AutoOff = 0x03,

        SafetyStop = 0x04,
        ErrorState = 0x05,
        LineLoss = 0x06,
        AbnormalSessionEnd = 0x07,
        ModeChange = 0x08,
        TherapyStopped = 0x09,
        /// <summary>
        /// Internal Off
        /// </summary>
        InternalOff = 0x0A,
        /// <summary>
        /// Same-named codes differ from SessionStartConditions. SplitNight 0x0B,
        /// TwentyFourHrSession 0x0E and PseudoSession 0x0F here are 0x0C, 0x0F and 0x10 there.
        /// </summary>
        SplitNight = 0x0B,
        SettingsChange = 0x0C,

        PacketTooLarge = 0x0D,

        /// <summary>
        /// New conditions for V3+, 
        /// indicates that Therapy session was not started by power button but by Tip disconnect/Connect events.
        /// we called those session as transparent Therapy sessions.
        /// </summary>
        TwentyFourHrSession = 0x0E,

        /// <summary>
        /// New conditions for V3+
        /// indicates that Tip disconnect/Connect event was false, so we started and stop Therapy session without any breaths
        /// happend. This value is typically saved in Session History
        /// </summary>
        PseudoSession = 0x0F,

        /// <summary>
        /// New device type, game over!
        /// </summary>
        InternalOffNoErrorPacket = 0x10,

        /// <summary>
        /// Invalid is 0x0400, as in SessionStartConditions, above all one-byte codes.
        /// </summary>
        Invalid = 0x0400
    }
}
