namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// Outcome of comparing one attribute in base, local and online.
    /// </summary>
    public enum MergeRes
    {
        noChange,
        localUsed,
        onlineUsed,
        conflict
    }
}
