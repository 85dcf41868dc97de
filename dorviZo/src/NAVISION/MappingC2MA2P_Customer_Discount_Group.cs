/*
 * Returns all C2MA2P_Customer_Discount_Group rows, read at once into a list from a fresh
 * NAVEntities context.
 */
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Customer_Discount_Group
    {
        public static List<C2MA2P_Customer_Discount_Group> getLstCustomerDiscountGroup()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Customer_Discount_Group.ToList();
        }
    }

}
