/*
 * Holds one customer record as a flat set of public properties named after the source columns,
 * underscores included, with no logic of its own. Reference fields start as null and value fields
 * as zero or DateTime.MinValue, so an unfilled field cannot be told apart from a stored zero.
 * Codes such as Currency_Code or Payment_Terms_Code are plain strings, and nothing here checks
 * them against the matching code tables.
 */
using System;

namespace _dorviZo.NAVISION
{
    public class C2MA2P_Customer
    {
        /// <summary>
        /// A byte array compared by reference with ==; compare the contents element by element to
        /// check whether two reads match.
        /// </summary>
        public byte[] timestamp { get; set; }
        public string No_ { get; set; }
        public string Name { get; set; }
        public string Search_Name { get; set; }
        public string Name_2 { get; set; }
        public string Address { get; set; }
        public string Address_2 { get; set; }
        public string City { get; set; }
        public string Contact { get; set; }
        public string Phone_No_ { get; set; }
        public string Telex_No_ { get; set; }
        public string Our_Account_No_ { get; set; }
        public string Territory_Code { get; set; }
        public string Global_Dimension_1_Code { get; set; }
        public string Global_Dimension_2_Code { get; set; }
        public string Chain_Name { get; set; }
        /// <summary>
        /// Budgeted_Amount, Credit_Limit__LCY_, Amount and the other decimal fields keep exact
        /// base-10 values, so money sums and comparisons against a limit avoid binary rounding.
        /// </summary>
        public decimal Budgeted_Amount { get; set; }
        public decimal Credit_Limit__LCY_ { get; set; }
        public string Customer_Posting_Group { get; set; }
        public string Currency_Code { get; set; }
        public string Customer_Price_Group { get; set; }
        public string Language_Code { get; set; }
        public int Statistics_Group { get; set; }
        public string Payment_Terms_Code { get; set; }
        public string Fin__Charge_Terms_Code { get; set; }
        public string Salesperson_Code { get; set; }
        public string Shipment_Method_Code { get; set; }
        public string Shipping_Agent_Code { get; set; }
        public string Place_of_Export { get; set; }
        public string Invoice_Disc__Code { get; set; }
        public string Customer_Disc__Group { get; set; }
        public string Country_Region_Code { get; set; }
        public string Collection_Method { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// An int code, not a bool; the meaning of each value is not defined in this class, so test
        /// it against the exact numbers the data uses.
        /// </summary>
        public int Blocked { get; set; }
        public int Invoice_Copies { get; set; }
        public int Last_Statement_No_ { get; set; }
        /// <summary>
        /// Yes/no fields such as this one are bytes, so conditions must compare them, for example
        /// Print_Statements != 0, because a bare byte is not a valid C# condition.
        /// </summary>
        public byte Print_Statements { get; set; }
        /// <summary>
        /// Holds another customer's No_ as a string, and no navigation property resolves it, so
        /// finding that customer needs a separate lookup.
        /// </summary>
        public string Bill_to_Customer_No_ { get; set; }
        public int Priority { get; set; }
        public string Payment_Method_Code { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset value reads as DateTime.MinValue rather than null;
        /// the same holds for Created_Date, Validity_Date and Credit_Limit_Last_Modif__Date.
        /// </summary>
        public DateTime Last_Date_Modified { get; set; }
        public int Application_Method { get; set; }
        public byte Prices_Including_VAT { get; set; }
        public string Location_Code { get; set; }
        public string Fax_No_ { get; set; }
        public string Telex_Answer_Back { get; set; }
        public string VAT_Registration_No_ { get; set; }
        public byte Combine_Shipments { get; set; }
        public string Gen__Bus__Posting_Group { get; set; }
        /// <summary>
        /// Raw image bytes or null. The setter stores the array reference, so changing its elements
        /// later changes this object's data too.
        /// </summary>
        public byte[] Picture { get; set; }
        public string Post_Code { get; set; }
        public string County { get; set; }
        public string E_Mail { get; set; }
        public string Home_Page { get; set; }
        public string Reminder_Terms_Code { get; set; }
        public string No__Series { get; set; }
        public string Tax_Area_Code { get; set; }
        public byte Tax_Liable { get; set; }
        public string VAT_Bus__Posting_Group { get; set; }
        public int Reserve { get; set; }
        public byte Block_Payment_Tolerance { get; set; }
        public string IC_Partner_Code { get; set; }
        /// <summary>
        /// A decimal, while Order_Prepayment__ further down is an int, so copying this value into
        /// that field needs an explicit cast that drops any fraction.
        /// </summary>
        public decimal Prepayment__ { get; set; }
        public int Partner_Type { get; set; }
        public string Preferred_Bank_Account { get; set; }
        public string Cash_Flow_Payment_Terms_Code { get; set; }
        /// <summary>
        /// Contact numbers here are plain strings; nothing in this class ties them to a contact
        /// object.
        /// </summary>
        public string Primary_Contact_No_ { get; set; }
        public string Responsibility_Center { get; set; }
        public int Shipping_Advice { get; set; }
        public string Shipping_Time { get; set; }
        public string Shipping_Agent_Service_Code { get; set; }
        public string Service_Zone_Code { get; set; }
        public byte Allow_Line_Disc_ { get; set; }
        public string Base_Calendar_Code { get; set; }
        public int Copy_Sell_to_Addr__to_Qte_From { get; set; }
        public string Account_No_ { get; set; }
        public decimal Add__Charges_Amount { get; set; }
        public string Registration_No_ { get; set; }
        public string Default_Ship_to_Code { get; set; }
        public string Default_Transaction_Type { get; set; }
        public string Default_Transport_Method { get; set; }
        public string Default_Exit_Point { get; set; }
        public string Default_Area { get; set; }
        public string Default_Transaction_Specif_ { get; set; }
        public byte Mandatory_Fields_Missing { get; set; }
        public int Blocked_before_Mandatory { get; set; }
        public string Default_Bill_to_Address_Code { get; set; }
        public int Customer_Type { get; set; }
        public int Customer_Notation { get; set; }
        public int Order_Prepayment__ { get; set; }
        public DateTime Created_Date { get; set; }
        public string Business_Owner_Contact_No_ { get; set; }
        public string Corporate { get; set; }
        public byte Invoiced_Corporate { get; set; }
        public int Salesperson_Origin { get; set; }
        public int Sales_Contact_Origin { get; set; }
        public string Sales_Contact { get; set; }
        public string Business_Provider { get; set; }
        public string Industry_Group_Code { get; set; }
        public decimal Disc____Rated_Price { get; set; }
        public int Sales_Posting_Mode { get; set; }
        /// <summary>
        /// Three separate decimal fields rather than a collection, so code that totals the
        /// insurance amounts must add each field by name.
        /// </summary>
        public decimal Credit_Insurance_1 { get; set; }
        public decimal Credit_Insurance_2 { get; set; }
        public decimal Credit_Insurance_3 { get; set; }
        public decimal Internal_Credit { get; set; }
        public DateTime Validity_Date { get; set; }
        public byte Confidential_List { get; set; }
        public string Account_Manager { get; set; }
        public int Bill_to_Customer_Indicator { get; set; }
        public int Shipments_Grouping_on_Invoice { get; set; }
        public int Invoice_Sending_Frequency { get; set; }
        public int Account_Statement_Frequency { get; set; }
        public byte Print_Statement_With_Inv_CrMem { get; set; }
        public DateTime Credit_Limit_Last_Modif__Date { get; set; }
        public byte Delivr__Date_according_progr_ { get; set; }
        public byte Final_Control_Mandatory { get; set; }
        public string Delivery_Order { get; set; }
        public string Invoice_Mail { get; set; }
        public byte Invoice_Letter { get; set; }
        public string Contact_Delivery { get; set; }
        public int Address_Type_By_Default { get; set; }
        public byte InvoiceAddressProjet { get; set; }
        /// <summary>
        /// Identifiers with accented letters are valid C#, and any code or mapping that refers to
        /// these members must use the same accented spelling.
        /// </summary>
        public byte Accès_Configurateur { get; set; }
        public byte Accès_Hercule_Pro { get; set; }
        public byte Accès_Pro_Devis { get; set; }
        public byte Tarif_Papier { get; set; }
    }
}
