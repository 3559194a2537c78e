namespace CaldaDor.DataModel
{
    
    /// <summary>
    /// This class stores a context description of what the value is about, if this value is null, it is filled
    /// with the value. This string can be used to tell the user what the value is for if this is a difference string,
    /// we need this for context for editors.
    /// </summary>
    public class DifferenceString
    {
        public string description;
        public string value;

        /// <summary>
        /// Whichever argument is null takes the other's value. If both are null, both stay null.
        /// </summary>
        public DifferenceString(string description, string value = null)
        {
            this.description = description == null ? value : description;
            this.value = value == null ? description : value;
        }
    }
}
