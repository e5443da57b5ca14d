namespace MelriNix.Classes.Entity
{
    /// <summary>
    /// Plain property holder with no validation. The int members default to zero when left unset.
    /// </summary>
    public class Label_Master
    {
        /// <summary>
        /// Label_ID
        /// </summary>
        public int Label_ID { get; set; }
        /// <summary>
        /// Label_Name
        /// </summary>
        public string Label_Name { get; set; }
        /// <summary>
        /// P_Label_ID
        /// </summary>
        public int P_Label_ID { get; set; }
        /// <summary>
        /// IsSelected
        /// </summary>
        public int IsSelected { get; set; }
        /// <summary>
        /// Count1
        /// </summary>
        public int Count1 { get; set; }
    }
}
