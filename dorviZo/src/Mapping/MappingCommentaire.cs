/*
 * Saves and reads Commentaire entities through the shared NHibernate session in NHibernateHelper.
 * Each write runs SaveOrUpdate inside one transaction that commits once, so a whole list is stored
 * in a single commit. Reads use criteria queries whose results are copied into a new List, and the
 * bulk delete runs as an HQL statement.
 */
using _dorviZo.Class;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingCommentaire
    {
        public static void AddOrUpdateCommentaire(Commentaire com)
        {
            using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
            {

                // SaveOrUpdate decides between insert and update from the entity's identifier, and
                // the change is flushed when Commit runs.
                NHibernateHelper.Session.SaveOrUpdate(com);
                transaction.Commit();
            }
        }

        public static void AddOrUpdateLstCommentaire(List<Commentaire> lstCommentaire)
        {
            using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
            {
                // Every item shares the one transaction, so the commit stores the whole list
                // together, and an empty list commits nothing.
                foreach (Commentaire c in lstCommentaire)
                {
                    NHibernateHelper.Session.SaveOrUpdate(c);
                }
                transaction.Commit();
            }
        }

        public static List<Commentaire> getAllCommentaire()
        {
            return new List<Commentaire>(NHibernateHelper.Session.CreateCriteria(typeof(Commentaire)).List<Commentaire>());
        }

        public static List<Commentaire> getLstCommentaireByDocNo(string noDoc)
        {
            // Exact match on NoDocument; when nothing matches, the caller gets an empty list, not
            // null.
            return new List<Commentaire>(NHibernateHelper.Session.CreateCriteria(typeof(Commentaire)).Add(Restrictions.Eq("NoDocument", noDoc)).List<Commentaire>());
        }

        public static void DeleteAllCommentaire()
        {
            // A single bulk HQL statement; Commentaire objects already loaded in the session do
            // not see the deletion.
            NHibernateHelper.Session.CreateQuery("delete from Commentaire")
            .ExecuteUpdate();
        }

    }
}
