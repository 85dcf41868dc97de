using System;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Entity for a sales header (order "CV…" or quote "DV…"); a row is unique by its document type
    /// and number.
    /// </summary>
    public class C2MA2P_Sales_Header
    {
        public byte[] timestamp { get; set; }
        public int Document_Type { get; set; }
        public string No_ { get; set; }
        public DateTime Document_Date { get; set; }
        /// <summary>
        /// Integer status code; the quote queries keep 0 and 10000.
        /// </summary>
        public int Document_Status_No_ { get; set; }
    }
}
