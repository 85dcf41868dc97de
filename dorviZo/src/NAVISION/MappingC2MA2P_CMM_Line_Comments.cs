using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Read-only queries over the line-comment table, split by document number prefix. Each call
    /// opens a new NAVEntities context and disposes it once the list is read.
    /// </summary>
    public static class MappingC2MA2P_CMM_Line_Comments
    {
        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM commentaire pour une commande
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Line_Comments> getLstCMMLineCommentsForCommande()
        {
            using (NAVEntities context = new NAVEntities())
            {
                // Orders are told apart only by the "CV" prefix; StartsWith becomes a SQL LIKE test,
                // so a document numbered without that prefix never appears here.
                return context.C2MA2P_CMM_Line_Comments.Where(c => c.Document_No_.StartsWith("CV")).ToList();
            }
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM commentaire pour un devis
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Line_Comments> getLstCMMLineCommentsForDevis()
        {
            using (NAVEntities context = new NAVEntities())
            {
                // Same query as for orders but with the "DV" prefix, so a row whose number starts with
                // neither prefix is left out of both lists.
                return context.C2MA2P_CMM_Line_Comments.Where(c => c.Document_No_.StartsWith("DV")).ToList();
            }
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM commentaire pour la liste de commande en paramètre
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Line_Comments> getLstCMMLineCommentsForCommandePartial(List<string> list)
        {
            using (NAVEntities context = new NAVEntities())
            {
                // Contains is turned into an SQL IN list, so a very large list makes a long query and
                // an empty list returns no rows; a null list throws.
                return context.C2MA2P_CMM_Line_Comments.Where(c => list.Contains(c.Document_No_)).ToList();
            }
        }

        /// <summary>
        /// Requêteur Linq qui permet de récupérer tous les CMM commentaire pour la liste de devis en paramètre
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<C2MA2P_CMM_Line_Comments> getLstCMMLineCommentsForDevisPartial(List<string> list)
        {
            using (NAVEntities context = new NAVEntities())
            {
                // This matches the order variant exactly; no prefix is checked, so passing order
                // numbers here returns order comments too.
                return context.C2MA2P_CMM_Line_Comments.Where(c => list.Contains(c.Document_No_)).ToList();
            }
        }
    }
}
