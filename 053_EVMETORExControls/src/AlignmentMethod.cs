namespace EVMETOR.ExControls
{
    /// <summary>
    /// How content is placed horizontally within its area.
    /// </summary>
    public enum AlignmentMethod
    {
        Center,
        Left,
        Right,
        // Names line B's forms use for the same placements.
        CenterLeft = Left,
        CenterRight = Right,
    }   
}
