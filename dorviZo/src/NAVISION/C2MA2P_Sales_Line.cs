namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Entity for a sales line; a row is unique by its document type, document number and line
    /// number.
    /// </summary>
    public class C2MA2P_Sales_Line
    {
        public byte[] timestamp { get; set; }
        public int Document_Type { get; set; }
        public string Document_No_ { get; set; }
        public int Line_No_ { get; set; }
    }
}
