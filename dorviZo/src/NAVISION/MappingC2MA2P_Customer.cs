/*
 * Loads every C2MA2P_Customer row from a new NAVEntities context into a list.
 */
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Customer
    {

        public static List<C2MA2P_Customer> getLstCustomer()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Customer.ToList();
        }
    }
}
