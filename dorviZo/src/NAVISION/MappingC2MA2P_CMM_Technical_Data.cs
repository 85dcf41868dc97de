using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Read-only queries over the technical data table, keeping the same prefix rule and per-call
    /// context as the line-comment queries.
    /// </summary>
    public static class MappingC2MA2P_CMM_Technical_Data
    {
        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM technique pour une commande
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Technical_Data> getLstCMMTechnicalDataForCommande()
        {
            NAVEntities context = new NAVEntities();
            // Only rows whose document number starts with "CV" are returned; the whole filtered
            // table is loaded into memory at once.
            return context.C2MA2P_CMM_Technical_Data.Where(c => c.Document_No_.StartsWith("CV")).ToList();
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM technique pour un devis
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Technical_Data> getLstCMMTechnicalDataForDevis()
        {
            NAVEntities context = new NAVEntities();
            // Only rows whose document number starts with "DV" are returned, mirroring the order
            // query.
            return context.C2MA2P_CMM_Technical_Data.Where(c => c.Document_No_.StartsWith("DV")).ToList();
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM technique pour la liste de commande en paramètre
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Technical_Data> getLstCMMTechnicalDataForCommandePartial(List<string> list)
        {
            NAVEntities context = new NAVEntities();
            // The list filter is applied in SQL as an IN clause; duplicate numbers in the list do
            // not duplicate rows, and an empty list yields an empty result.
            return context.C2MA2P_CMM_Technical_Data.Where(c => list.Contains(c.Document_No_)).ToList();
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM technique pour la liste de devis en paramètre
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Technical_Data> getLstCMMTechnicalDataForDevisPartial(List<string> list)
        {
            NAVEntities context = new NAVEntities();
            // Same filter as the order list query; the method name alone marks the intent, since
            // nothing checks the prefix.
            return context.C2MA2P_CMM_Technical_Data.Where(c => list.Contains(c.Document_No_)).ToList();
        }
    }
}
