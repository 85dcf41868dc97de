/*
 * Reads C2MA2P_Sales_Line rows, either every line whose Document_No_ starts with CV or DV, or the
 * lines of a given list of document numbers. Each query runs to a list before the using block
 * disposes its NAVEntities context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Sales_Line
    {

        public static List<C2MA2P_Sales_Line> getAllSalesLineCommande()
        {
            using (var nav = new NAVEntities())
            {
                return nav.C2MA2P_Sales_Line.Where(s => s.Document_No_.StartsWith("CV")).ToList();
            }
        }

        public static List<C2MA2P_Sales_Line> getAllSalesLineDevis()
        {
            using (var nav = new NAVEntities())
            {
                return nav.C2MA2P_Sales_Line.Where(s => s.Document_No_.StartsWith("DV")).ToList();
            }
        }
        public static List<C2MA2P_Sales_Line> getSalesLineCommandePartial(List<string> list)
        {
            using (var nav = new NAVEntities())
            {
                // Contains becomes an SQL IN over the given numbers, and an empty list yields no
                // lines. Both partial methods run this same query, so the numbers passed in decide
                // what comes back.
                return nav.C2MA2P_Sales_Line.Where(s => list.Contains(s.Document_No_)).ToList();
            }
        }

        public static List<C2MA2P_Sales_Line> getSalesLineDevisPartial(List<string> list)
        {
            using (var nav = new NAVEntities())
            {
                return nav.C2MA2P_Sales_Line.Where(s => list.Contains(s.Document_No_)).ToList();
            }
        }
    }

}
