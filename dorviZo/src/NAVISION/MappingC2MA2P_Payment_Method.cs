/*
 * Loads every C2MA2P_Payment_Method row into a list from a new NAVEntities context.
 */
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Payment_Method
    {
        public static List<C2MA2P_Payment_Method> getLstPaymentMethod()
        {
            var nav = new NAVEntities();
            return nav.C2MA2P_Payment_Method.ToList();
        }
    }
}
