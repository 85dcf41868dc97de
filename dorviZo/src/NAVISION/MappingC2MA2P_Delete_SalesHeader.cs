using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Read-only access to the table of deleted sales headers.
    /// </summary>
    public static class MappingC2MA2P_Delete_SalesHeader
    {
        /// <summary>
        /// Get une liste de toutes les lignes dans la table des suppresion de commande
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_MELREZO___Delete_Sales_Header> getLstAllDeleteSalesHeader()
        {
            NAVEntities db = new NAVEntities();
            // Loads the whole table without a filter, so cost grows with every deletion recorded.
            return db.C2MA2P_MELREZO___Delete_Sales_Header.ToList();
        }
    }
}
