/*
 * Holds one job record as public properties named after the source columns, with no logic of its
 * own, and is the element type that MappingC2MA2P_Job.getAllJob returns. Bill-to, sell-to and
 * ship-to details are separate string fields rather than linked objects, so changing one group
 * leaves the others as they are.
 */
using System;

namespace _dorviZo.NAVISION
{
    public class C2MA2P_Job
    {
        public byte[] timestamp { get; set; }
        public string No_ { get; set; }
        public string Search_Description { get; set; }
        public string Description { get; set; }
        public string Description_2 { get; set; }
        public string Bill_to_Customer_No_ { get; set; }
        /// <summary>
        /// Creation_Date, Starting_Date and Ending_Date are non-nullable, so a job with no end date
        /// still carries DateTime.MinValue; test for that value instead of null.
        /// </summary>
        public DateTime Creation_Date { get; set; }
        public DateTime Starting_Date { get; set; }
        public DateTime Ending_Date { get; set; }
        /// <summary>
        /// An int code whose values this class does not define, like Blocked, Job_Type and the
        /// other int fields; compare it against the numbers the data uses.
        /// </summary>
        public int Status { get; set; }
        public string Person_Responsible { get; set; }
        public string Global_Dimension_1_Code { get; set; }
        public string Global_Dimension_2_Code { get; set; }
        public string Job_Posting_Group { get; set; }
        public int Blocked { get; set; }
        public DateTime Last_Date_Modified { get; set; }
        public string Customer_Disc__Group { get; set; }
        public string Customer_Price_Group { get; set; }
        public string Language_Code { get; set; }
        /// <summary>
        /// Picture and Job_Picture are two independent byte arrays. Either may be null, and neither
        /// is copied when assigned.
        /// </summary>
        public byte[] Picture { get; set; }
        public string Bill_to_Name { get; set; }
        public string Bill_to_Address { get; set; }
        public string Bill_to_Address_2 { get; set; }
        public string Bill_to_City { get; set; }
        public string Bill_to_County { get; set; }
        public string Bill_to_Post_Code { get; set; }
        public string No__Series { get; set; }
        public string Bill_to_Country_Region_Code { get; set; }
        public string Bill_to_Name_2 { get; set; }
        public int Reserve { get; set; }
        public string WIP_Method { get; set; }
        public string Currency_Code { get; set; }
        public string Bill_to_Contact_No_ { get; set; }
        public string Bill_to_Contact { get; set; }
        public DateTime WIP_Posting_Date { get; set; }
        public string Invoice_Currency_Code { get; set; }
        public int Exch__Calculation__Cost_ { get; set; }
        public int Exch__Calculation__Price_ { get; set; }
        public byte Allow_Schedule_Contract_Lines { get; set; }
        /// <summary>
        /// A byte flag, so test it with a comparison such as Complete != 0 rather than as a bool.
        /// </summary>
        public byte Complete { get; set; }
        public byte Apply_Usage_Link { get; set; }
        public int WIP_Posting_Method { get; set; }
        public string Sell_to_Contact_No_ { get; set; }
        public string Sell_to_Customer_Template_Code { get; set; }
        public string Corporate { get; set; }
        public byte Invoiced_Corporate { get; set; }
        public int Salesperson_Origin { get; set; }
        public int Sales_Contact_Origin { get; set; }
        public string Sales_Contact { get; set; }
        public string Business_Provider { get; set; }
        public int Commission_Origin { get; set; }
        public string Salesperson_Code { get; set; }
        public string Created_by { get; set; }
        public string Driver_Work_Contact { get; set; }
        public string Fax_No_ { get; set; }
        public string Customer_Job_No_ { get; set; }
        public string Ship_to_Phone_1 { get; set; }
        public string Ship_to_Phone_2 { get; set; }
        public string Ship_to_Mobile_1 { get; set; }
        public string Ship_to_Mobile_2 { get; set; }
        /// <summary>
        /// Latitude and longitude are stored as strings, so any distance or map use must parse them
        /// first, and the result of parsing depends on the decimal separator of the culture used.
        /// </summary>
        public string GPS_Coordonnate_Latitude { get; set; }
        public string GPS_Coordonnate_Longitude { get; set; }
        public string Ship_to_eMail { get; set; }
        public string Ship_to_Fax { get; set; }
        public byte[] Job_Picture { get; set; }
        public string Customer_Ref_ { get; set; }
        public string Phone_No_ { get; set; }
        public string Mobile_No_ { get; set; }
        public string Sell_to_Customer_Name { get; set; }
        public string Ship_to_Code { get; set; }
        public string Ship_to_Name { get; set; }
        public string Ship_to_Address { get; set; }
        public string Ship_to_Address_2 { get; set; }
        public string Ship_to_City { get; set; }
        public string Ship_to_Contact { get; set; }
        public string Ship_to_Post_Code { get; set; }
        public string Ship_to_Country_Region_Code { get; set; }
        public string Sell_to_Customer_No_ { get; set; }
        public int Job_Type { get; set; }
        /// <summary>
        /// Another job's No_ held as text; reaching that job takes a separate lookup.
        /// </summary>
        public string Linked_Job_No_ { get; set; }
        public string Installation_Resource { get; set; }
        public DateTime Job_Receipt_Date { get; set; }
        /// <summary>
        /// Sales_Contact_Name is its own string next to Sales_Contact, so updating one does not
        /// update the other.
        /// </summary>
        public string Sales_Contact_Name { get; set; }
    }
}
