namespace System.Entity.Report
{
    /// <summary>
    /// Inventory criteria. Rows with zero quantity are hidden unless HideWhenZero is cleared.
    /// </summary>
    public class Inv : General
    {
        public Inv()
        {
            Namespace = this.GetType().Namespace;
            this.Organization = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // The only criteria class here whose flag defaults to true without being a Posting
            // flag.
            HideWhenZero = true;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public bool HideWhenZero;
        /// <summary>
        /// Shallow copy that keeps HideWhenZero as set.
        /// </summary>
        public Inv Copy()
        {
            return (Inv)this.MemberwiseClone();
        }
    }
}
