/*
 * Holds one link row between a contact and a business relation code, with its two yes/no flags
 * stored as bytes.
 */
namespace _dorviZo.NAVISION
{
    public class C2MA2P_Contact_Business_Relation
    {
        public byte[] timestamp { get; set; }
        public string Contact_No_ { get; set; }
        public string Business_Relation_Code { get; set; }
        public int Link_to_Table { get; set; }
        public string No_ { get; set; }
        public byte Is_Sales_Contact { get; set; }
        public byte Is_Purchase_Contact { get; set; }
    }
}
