/*
 * Holds one contact record as a flat set of public properties named after the source columns,
 * trailing underscores included, and does nothing beyond storing values. Strings and byte arrays
 * start as null, numbers as zero and dates as DateTime.MinValue until something assigns them.
 */
using System;

namespace _dorviZo.NAVISION
{
    public class C2MA2P_Contact
    {
        /// <summary>
        /// A byte array, so == between two instances compares references, not contents; use
        /// SequenceEqual to compare the bytes.
        /// </summary>
        public byte[] timestamp { get; set; }
        public string No_ { get; set; }
        public string Name { get; set; }
        public string Search_Name { get; set; }
        public string Name_2 { get; set; }
        public string Address { get; set; }
        public string Address_2 { get; set; }
        public string City { get; set; }
        public string Phone_No_ { get; set; }
        public string Telex_No_ { get; set; }
        public string Territory_Code { get; set; }
        public string Currency_Code { get; set; }
        public string Language_Code { get; set; }
        public string Salesperson_Code { get; set; }
        public string Country_Region_Code { get; set; }
        /// <summary>
        /// Non-nullable, so a missing date cannot be null and reads as DateTime.MinValue when never
        /// set; Last_Time_Modified behaves the same way.
        /// </summary>
        public DateTime Last_Date_Modified { get; set; }
        public string Fax_No_ { get; set; }
        public string Telex_Answer_Back { get; set; }
        public string VAT_Registration_No_ { get; set; }
        public byte[] Picture { get; set; }
        public string Post_Code { get; set; }
        public string County { get; set; }
        public string E_Mail { get; set; }
        public string Home_Page { get; set; }
        public string No__Series { get; set; }
        /// <summary>
        /// An int code whose values are not defined here; callers must compare it against the
        /// numbers the data actually uses.
        /// </summary>
        public int Type { get; set; }
        public string Company_No_ { get; set; }
        public string Company_Name { get; set; }
        public string Lookup_Contact_No_ { get; set; }
        public string First_Name { get; set; }
        public string Middle_Name { get; set; }
        public string Surname { get; set; }
        public string Job_Title { get; set; }
        public string Initials { get; set; }
        public string Extension_No_ { get; set; }
        public string Mobile_Phone_No_ { get; set; }
        public string Pager { get; set; }
        public string Organizational_Level_Code { get; set; }
        /// <summary>
        /// This and flags such as Is_Sales_Contact are bytes, not bools, so a condition must
        /// compare the value, for example Exclude_from_Segment != 0.
        /// </summary>
        public byte Exclude_from_Segment { get; set; }
        public string External_ID { get; set; }
        public int Correspondence_Type { get; set; }
        public string Salutation_Code { get; set; }
        public string Search_E_Mail { get; set; }
        public DateTime Last_Time_Modified { get; set; }
        public string E_Mail_2 { get; set; }
        public string Trade_Register { get; set; }
        public string APE_Code { get; set; }
        public string Legal_Form { get; set; }
        public string Stock_Capital { get; set; }
        public string Registration_No_ { get; set; }
        public byte Is_Sales_Contact { get; set; }
        public byte Is_Purchase_Contact { get; set; }
        public string Customer_No_ { get; set; }
        public string Vendor_No_ { get; set; }
        public string Bank_Account_No_ { get; set; }
        public string Customer_Template_Code { get; set; }
        public string Business_Provider { get; set; }
        public string Main_Responsability_Code { get; set; }
        public string Customer_Ref_ { get; set; }
        public string Account_Manager { get; set; }
        /// <summary>
        /// Turnover and the other decimal fields keep exact base-10 values, so sums of money
        /// amounts do not pick up binary rounding errors.
        /// </summary>
        public decimal Turnover { get; set; }
        public decimal Number_of_Employees { get; set; }
        public decimal Ideal_Potential_Calculate { get; set; }
        public string Turnover_Year { get; set; }
        public decimal Disc____Rated_Price { get; set; }
    }
}
