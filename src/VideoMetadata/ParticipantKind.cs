namespace EltaTo.FENVOZO.VideoMetadata
{
    /// <summary>
    /// The role a participant takes.
    /// </summary>
    public enum ParticipantKind
    {
        /// <summary>
        /// The participant acts.
        /// </summary>
        Actor,

        /// <summary>
        /// The participant directs.
        /// </summary>
        Director
    }
}
