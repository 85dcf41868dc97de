using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Lookups on the variant table; each call opens its own context.
    /// </summary>
    public class MappingC2MA2P_CMM_Variant
    {
        /// <summary>
        /// Get un core my model C2MA2P_CMM_Variant by code
        /// </summary>
        /// <param name="code">Code du core my model à ramener</param>
        /// <returns>entity d'un C2MA2P_CMM_Variant</returns>
        public static C2MA2P_CMM_Variants getCMMVariantByCode(string code)
        {
            NAVEntities db = new NAVEntities();
            // FirstOrDefault returns null when no variant has this code, so callers must handle
            // null; with duplicate codes, which row comes back is not fixed.
            return db.C2MA2P_CMM_Variants.FirstOrDefault(v => v.Variant_Code == code);
        }

        public static List<C2MA2P_CMM_Variants> getAllCMMVariant()
        {
            NAVEntities db = new NAVEntities();
            // Loads every variant into memory in one query.
            return db.C2MA2P_CMM_Variants.ToList();
        }
    }
}
