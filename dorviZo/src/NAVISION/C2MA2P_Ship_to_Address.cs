/*
 * Holds one ship-to address record as a plain set of settable properties, with no logic,
 * validation or defaults beyond what C# gives, so every string stays null until assigned.
 */
using System;

namespace _dorviZo.NAVISION
{
    public class C2MA2P_Ship_to_Address
    {
        /// <summary>
        /// Kept as a raw byte array; nothing here compares or interprets its contents.
        /// </summary>
        public byte[] timestamp { get; set; }
        public string Customer_No_ { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Name_2 { get; set; }
        public string Address { get; set; }
        public string Address_2 { get; set; }
        public string City { get; set; }
        public string Contact { get; set; }
        public string Phone_No_ { get; set; }
        public string Telex_No_ { get; set; }
        public string Shipment_Method_Code { get; set; }
        public string Shipping_Agent_Code { get; set; }
        public string Place_of_Export { get; set; }
        public string Country_Region_Code { get; set; }
        /// <summary>
        /// Non-nullable, so a record whose date is never set reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime Last_Date_Modified { get; set; }
        public string Location_Code { get; set; }
        public string Fax_No_ { get; set; }
        public string Telex_Answer_Back { get; set; }
        public string Post_Code { get; set; }
        public string County { get; set; }
        public string E_Mail { get; set; }
        public string Home_Page { get; set; }
        public string Tax_Area_Code { get; set; }
        /// <summary>
        /// Typed as a byte rather than a bool, so any value from 0 to 255 can be stored here.
        /// </summary>
        public byte Tax_Liable { get; set; }
        public string Shipping_Agent_Service_Code { get; set; }
        public string Service_Zone_Code { get; set; }
        public string Shipment_Mode_Code { get; set; }
        public string Delivery_Area_Code { get; set; }
        public string Ship_to_Mobile_1 { get; set; }
        public string Ship_to_Mobile_2 { get; set; }
        /// <summary>
        /// Both coordinates are stored as strings, so nothing here checks that they parse as
        /// numbers.
        /// </summary>
        public string GPS_Coordonnate_Latitude { get; set; }
        public string GPS_Coordonnate_Longitude { get; set; }
        public string Ship_to_Comment_1 { get; set; }
        public string Ship_to_Comment_2 { get; set; }
        public string Ship_to_Comment_3 { get; set; }
        /// <summary>
        /// Uses the same byte typing as Tax_Liable, with no range limit in this class.
        /// </summary>
        public byte Default_address { get; set; }
        public string Delivery_Order { get; set; }
        public string Delivery_Informations { get; set; }
    }
}
