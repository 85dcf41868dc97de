/*
 * Holds one payment terms row. The due and discount date rules are unparsed strings, the discount
 * rate is a decimal and the yes/no options are bytes.
 */
namespace _dorviZo.NAVISION
{
    public class C2MA2P_Payment_Terms
    {
        public byte[] timestamp { get; set; }
        public string Code { get; set; }
        public string Due_Date_Calculation { get; set; }
        public string Discount_Date_Calculation { get; set; }
        public decimal Discount__ { get; set; }
        public string Description { get; set; }
        public byte Calc__Pmt__Disc__on_Cr__Memos { get; set; }
        public byte Cash_With_Order { get; set; }
        public byte Cash_Before_Delivery { get; set; }
        public byte Cash_With_Invoice { get; set; }
    }
}
