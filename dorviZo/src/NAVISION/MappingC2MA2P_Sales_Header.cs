/*
 * Selects C2MA2P_Sales_Header rows by the prefix of their No_, CV or DV, and the DV queries also
 * require Document_Status_No_ 10000 or 0. The partial variants keep only headers whose
 * Document_Date falls within the last month. They also keep headers whose number is listed in
 * C2MA2P_MELREZO___Delete_Sales_Header with Type 1 and a Date in that same month.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Sales_Header
    {

        public static List<C2MA2P_Sales_Header> getLstCommande()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Sales_Header.Where(s => s.No_.StartsWith("CV")).ToList();
        }

        public static List<C2MA2P_Sales_Header> getLstDevis()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Sales_Header.Where(s => s.No_.StartsWith("DV") && (s.Document_Status_No_ == 10000 || s.Document_Status_No_ == 0)).ToList();
        }

        public static List<C2MA2P_Sales_Header> getLstCommandePartiel()
        {
            // The cut-off is one month before the current local time; AddMonths clamps to the
            // month's end, so a call on the 31st goes back to the last day of a shorter previous
            // month.
            DateTime date = DateTime.Now.AddMonths(-1);

            var nav = new NAVEntities();
            // The numbers are fetched first as an in-memory list, which the next query sends to
            // the database as an IN list through Contains.
            List<string> lstModifSalesHeaderNo = nav.C2MA2P_MELREZO___Delete_Sales_Header.Where(d => d.Sales_Header_No.StartsWith("CV") && d.Date >= date && d.Type == 1).Select(r => r.Sales_Header_No).ToList();
            return nav.C2MA2P_Sales_Header.Where(s => s.No_.StartsWith("CV") && (s.Document_Date >= date || lstModifSalesHeaderNo.Contains(s.No_))).ToList();
        }

        public static List<C2MA2P_Sales_Header> getLstDevisPartiel()
        {
            DateTime date = DateTime.Now.AddMonths(-1);

            var nav = new NAVEntities();
            List<string> lstModifSalesHeaderNo = nav.C2MA2P_MELREZO___Delete_Sales_Header.Where(d => d.Sales_Header_No.StartsWith("DV") && d.Date >= date && d.Type == 1).Select(r => r.Sales_Header_No).ToList();
            return nav.C2MA2P_Sales_Header.Where(s => s.No_.StartsWith("DV") && (s.Document_Status_No_ == 10000 || s.Document_Status_No_ == 0) && (s.Document_Date >= date || lstModifSalesHeaderNo.Contains(s.No_))).ToList();
        }

    }
}
