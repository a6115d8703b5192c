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
    }   
}
