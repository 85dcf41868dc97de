/*
 * Plain entity classes, one per table, whose public properties map to columns, plus a static
 * helper that loads the whole delivery-address table through NAVEntities. The classes carry no
 * logic or navigation properties, so rows relate to each other only through matching number
 * strings. The helper opens and disposes its own context on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Comment row. It refers to a sales header and a contact only through the SalesHeader_No and
    /// Contact_No strings. CanalCom is a plain int with no enum behind it here.
    /// </summary>
    public class C2MA2P_MELREZO___Commentaire
    {
        /// <summary>
        /// Raw byte array from the table's timestamp column, carried on each entity in this file.
        /// </summary>
        public byte[] timestamp { get; set; }
        public Guid GUID { get; set; }
        public System.DateTime Date { get; set; }
        public string Comment { get; set; }
        public string User { get; set; }
        public string SalesHeader_No { get; set; }
        public int CanalCom { get; set; }
        public string Contact_No { get; set; }
    }

    /// <summary>
    /// Deletion record that holds a sales header number with an int type and a date. No code here
    /// links it to the header rows themselves.
    /// </summary>
    public class C2MA2P_MELREZO___Delete_Sales_Header
    {
        public byte[] timestamp { get; set; }
        public string Sales_Header_No { get; set; }
        public int Type { get; set; }
        public System.DateTime Date { get; set; }
    }

    /// <summary>
    /// Delivery address row for a job. Its DateTime properties are non-nullable, so an unset date
    /// comes back as a real DateTime value and not as null.
    /// </summary>
    public class C2MA2P_CMM_Job_Delivery_Address
    {
        public byte[] timestamp { get; set; }
        public string Job_No_ { get; set; }
        public string Delivery_Code { get; set; }
        public string Shipment_Mode_Code { get; set; }
        public string Delivery_Area_Code { get; set; }
        public string Delivery_Area_Description { get; set; }
        public int Address_Type { get; set; }
        public string Ship_to_Name { get; set; }
        public string Ship_to_Address_1 { get; set; }
        public string Ship_to_Address_2 { get; set; }
        public string Ship_to_Post_Code { get; set; }
        public string Ship_to_City { get; set; }
        public string Ship_to_Country_Region_Code { get; set; }
        public string Ship_to_Comment_1 { get; set; }
        public string Ship_to_Comment_2 { get; set; }
        public string Ship_to_Comment_3 { get; set; }
        public string Ship_to_GPS_Coord__Latitude { get; set; }
        public string Ship_to_GPS_Coord__Longitude { get; set; }
        public string Ship_to_Phone_No__1 { get; set; }
        public string Ship_to_Phone_No__2 { get; set; }
        public string Ship_to_Mobile_No__1 { get; set; }
        public string Ship_to_Mobile_No__2 { get; set; }
        public string Ship_to_eMail { get; set; }
        public string Ship_to_Telex_No_ { get; set; }
        public System.DateTime Customer_Delivery_Date { get; set; }
        public System.DateTime Company_Delivery_Date { get; set; }
        public System.DateTime DDU { get; set; }
        public string Orders { get; set; }
        public int Shipment_Status { get; set; }
        public string Organize_Card_No_ { get; set; }
        /// <summary>
        /// Stored as a byte and not a bool, so any nonzero value has to be interpreted by the
        /// caller. NotPrint below works the same way.
        /// </summary>
        public byte Mandatory_Shipment { get; set; }
        public string Card_No_ { get; set; }
        public string Whse_Shipment_No_ { get; set; }
        public string Delivery_Order { get; set; }
        public string Shipping_Agent_Code { get; set; }
        public string Delivery_Informations { get; set; }
        public string No_Week { get; set; }
        public int Delivery_Day { get; set; }
        public int Loading_Day { get; set; }
        /// <summary>
        /// Order, Delivery_Day_Order and Loading_Day_Order are independent ints, and nothing here
        /// keeps them consistent with each other.
        /// </summary>
        public int Order { get; set; }
        public int DeliveryHour { get; set; }
        public string Remarques { get; set; }
        public int Delivery_Day_Order { get; set; }
        public int Loading_Day_Order { get; set; }
        public string ContactDelivery { get; set; }
        public byte NotPrint { get; set; }
        public System.DateTime ShipmentDate { get; set; }
        public int Loading_Number { get; set; }
    }

    /// <summary>
    /// Technical data for one document line, identified by Document_Type, Document_No_ and
    /// Document_Line_No_.
    /// </summary>
    public class C2MA2P_CMM_Technical_Data
    {
        public byte[] timestamp { get; set; }
        public int Document_Type { get; set; }
        public string Document_No_ { get; set; }
        public int Document_Line_No_ { get; set; }
        /// <summary>
        /// Only the two temperature fields typed decimal can be compared numerically as they are.
        /// The other ratings, Thermal_Blades_Temperature included, are strings and would have to be
        /// parsed first.
        /// </summary>
        public decimal Thermal_Closing_Temperature { get; set; }
        public byte Schema { get; set; }
        public string EA_Class { get; set; }
        public string RV_Class { get; set; }
        public string PA_Class { get; set; }
        public decimal Thermal_Carpentry_Temperature { get; set; }
        public string UJN { get; set; }
        public string Accoustic_Isolation { get; set; }
        public string Thermal_Temperature_Coeff_ { get; set; }
        public string SW { get; set; }
        public string Glass___Ug { get; set; }
        public string Light_Transmission { get; set; }
        public string Tax_Credit_Eligibility { get; set; }
        public string Burglary_Rank { get; set; }
        public string NbFrappe { get; set; }
        public string NbCoulissant { get; set; }
        public string Wind_Rank { get; set; }
        public string Thermal_Blades_Temperature { get; set; }
        public string Qualicoat_Rank { get; set; }
        public string Qualimarine_Rank { get; set; }
        public string Color_Line_Certification { get; set; }
        public string Deck_Opacity_Rank { get; set; }
        public string Product_Tracability { get; set; }
        public string Electricity_Motors_NF { get; set; }
        public string CEM_Attestation { get; set; }
        public string Technical_Application_Document { get; set; }
        public string Carpentry_Acotherm { get; set; }
        public string Bay_Bloc_Acotherm { get; set; }
        public string Etancheity_Profil_Conformity { get; set; }
        public string Fire_Rank { get; set; }
        public string CEKAL_Certification { get; set; }
        public string Reduce_Mobility_Access { get; set; }
    }

    /// <summary>
    /// Variant definition. A variant can refer to separate indoor and outdoor variant codes, and
    /// Double_Variant is a byte flag.
    /// </summary>
    public class C2MA2P_CMM_Variants
    {
        public byte[] timestamp { get; set; }
        public string Variant_Code { get; set; }
        public string Description { get; set; }
        public string Indoor_Variant_Code { get; set; }
        public string Outdoor_Variant_Code { get; set; }
        public byte Double_Variant { get; set; }
        public string Family_Variants { get; set; }
        public string Comments { get; set; }
    }

    public static class MappingC2MA2P_CMM_Job_Delivery_Address
    {
        /// <summary>
        /// ToList runs the query inside the using block. Returning the query unevaluated would fail
        /// once the context is disposed. Every call reads all rows with no filter or paging, and an
        /// empty table gives an empty list.
        /// </summary>
        public static List<C2MA2P_CMM_Job_Delivery_Address> getLstJobDeliveryAddress()
        {
            using (var entities = new NAVEntities())
            {
                return entities.C2MA2P_CMM_Job_Delivery_Address.ToList();
            }
        }
    }
}
