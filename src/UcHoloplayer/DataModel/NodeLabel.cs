namespace UcHoloplayer.DataModel
{
    /// <summary>
    /// State of an element in a three-way merge: unchanged, added on one side, changed, or added
    /// with the same id on both sides.
    /// </summary>
    public enum NodeLabel
    {
        None,
        New,
        Changed,
        Error
    }
}
