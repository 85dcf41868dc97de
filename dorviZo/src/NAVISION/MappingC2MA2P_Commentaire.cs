using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.NAVISION
{
    /// <summary>
    /// Read-only access to the back-office comment table.
    /// </summary>
    public static class MappingC2MA2P_Commentaire
    {
        /// <summary>
        /// Get une liste de tous les commentaires en back office
        /// </summary>
        /// <returns></returns>
        public static List<C2MA2P_MELREZO___Commentaire> getLstAllCommentaire()
        {
            NAVEntities db = new NAVEntities();
            // Every comment row is loaded at once, with no filter or ordering.
            return db.C2MA2P_MELREZO___Commentaire.ToList();
        }
    }
}
