namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Which of the three copies of a merged element is meant.
    /// </summary>
    public enum Version
    {
        Base,
        Local,
        Online
    }
}
