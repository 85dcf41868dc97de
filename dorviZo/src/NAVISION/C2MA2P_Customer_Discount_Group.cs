/*
 * Holds one discount group row: a code, its description and timestamp bytes.
 */
namespace _dorviZo.NAVISION
{
    public class C2MA2P_Customer_Discount_Group
    {
        public byte[] timestamp { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
