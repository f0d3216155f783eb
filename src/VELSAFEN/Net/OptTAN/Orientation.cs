namespace VELSAFEN.Net.OptTAN
{
    /// <summary>
    /// Layout of frmOptTan. Vertical puts the code strip on top with its bars side by side,
    /// Horizontal puts it on the left with its bars one above the other.
    /// </summary>
    public enum Orientation
    {
        Vertical,
        Horizontal
    }
}
