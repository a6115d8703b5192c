namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// Close button look; None is the zero value, so an unset field shows no button.
    /// </summary>
    public enum CloseButtonStyle
    {
        None,
        Default
    }
}
