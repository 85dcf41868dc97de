using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    public static class MappingC2MA2P_Ship_to_Adress
    {
        public static List<C2MA2P_Ship_to_Address> getLstShipToAddress()
        {
            var nav = new NAVEntities();
            // Loads all delivery addresses with no filter.
            return nav.C2MA2P_Ship_to_Address.ToList();
        }
    }
}
