/*
 * Holds one payment method row: a code with its description, balancing account fields, an int
 * processor code and a byte direct-debit flag.
 */
namespace _dorviZo.NAVISION
{
    public class C2MA2P_Payment_Method
    {
        public byte[] timestamp { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int Bal__Account_Type { get; set; }
        public string Bal__Account_No_ { get; set; }
        public int Payment_Processor { get; set; }
        public byte Direct_Debit { get; set; }
        public string Direct_Debit_Pmt__Terms_Code { get; set; }
        public string Payment_Type { get; set; }
    }
}
