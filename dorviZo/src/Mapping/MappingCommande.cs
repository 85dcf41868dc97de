/*
 * Commande persistence helpers on the shared NHibernateHelper.Session: a transactional save,
 * lookups (all, by number, by text filters), totals and counts over a date range, and deletes.
 * Lines are lazy and only loaded when asked or before deleting them.
 */
using _dorviZo.Class;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingCommande
    {
        public static void AddOrUpdateCommande(Commande commande)
        {
            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                NHibernateHelper.Session.SaveOrUpdate(commande);
                Transaction.Commit();
            }
        }

        public static List<Commande> getAllCommande(bool withCmdLigne)
        {
            // The lines are not loaded unless withCmdLigne is set.
            List<Commande> lstCommandes = new List<Commande>(NHibernateHelper.Session.CreateCriteria(typeof(Commande)).List<Commande>());

            if (withCmdLigne)
            {
                foreach (Commande cde in lstCommandes)
                {
                    NHibernateUtil.Initialize(cde.LstCommandeLigne);
                }
            }

            return lstCommandes;
        }

        public static Commande getCommandeByNo(
            String noCommande,
            bool withCommandeLigne
        )
        {
            Commande cde = NHibernateHelper.Session.CreateCriteria(typeof(Commande))
                                                         .Add(Restrictions.Eq("No", noCommande))
                                                         .UniqueResult<Commande>();
            if (withCommandeLigne && cde != null)
            {
                NHibernateUtil.Initialize(cde.LstCommandeLigne);
            }
            return cde;
        }

        public static List<Commande> getLstCommandeByFiltre(
            String NoCommande,
            String Reference,
            String NomClient,
            String[] vendeur
        )
        {
            ICriteria cr = NHibernateHelper.Session.CreateCriteria(typeof(Commande), "commande");

            // Each text filter is ignored when empty and otherwise is a case-insensitive
            // "contains" match.
            if (NoCommande != "")
            {
                cr.Add(Restrictions.InsensitiveLike("No", "%" + NoCommande + "%"));
            }

            // An empty seller array means no seller filter.
            if (vendeur.Count() != 0)
            {
                //filtre responsable site
                cr.Add(Restrictions.In("CodeVendeur", vendeur));
            }

            if (Reference != "")
            {
                cr.Add(Restrictions.InsensitiveLike("Reference", "%" + Reference + "%"));
            }

            if (NomClient != "")
            {
                cr.Add(Restrictions.InsensitiveLike("NomClient", "%" + NomClient + "%"));
            }

            cr.SetResultTransformer(CriteriaSpecification.DistinctRootEntity);

            return new List<Commande>(cr.List<Commande>());
        }

        public static Decimal getMontantCommandeByDate(
            DateTime dateDebut,
            DateTime dateFin,
            String vendeur
        )
        {
            // Between includes both bounds, so a commande dated exactly dateFin is counted.
            ICriteria cr = NHibernateHelper.Session.CreateCriteria(typeof(Commande))
                                                         .Add(Restrictions.Between("DateCommande", dateDebut, dateFin));
            // An empty seller code means all sellers.
            if (vendeur != "")
            {
                cr.Add(Restrictions.Eq("CodeVendeur", vendeur));
            }

            // Every matching commande is loaded and summed in memory, and no match gives 0.
            return cr.List<Commande>().Sum(c => c.MontantTotalHT);
        }

        public static int getCountCommandeByDate(
            DateTime dateDebut,
            DateTime dateFin,
            String vendeur
        )
        {
            ICriteria cr = NHibernateHelper.Session.CreateCriteria(typeof(Commande))
                                                         .Add(Restrictions.Between("DateCommande", dateDebut, dateFin));
            if (vendeur != "")
            {
                cr.Add(Restrictions.Eq("CodeVendeur", vendeur));
            }

            // Same filter as the amount query, counted after loading the rows.
            return cr.List<Commande>().Count;
        }

        public static void DeleteCommande(String no)
        {
            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                Commande cde = NHibernateHelper.Session.CreateCriteria(typeof(Commande))
                                                         .Add(Restrictions.Eq("No", no))
                                                         .UniqueResult<Commande>();

                // When no commande has this number, nothing is deleted and the transaction ends
                // without commit.
                if (cde != null)
                {
                    NHibernateUtil.Initialize(cde.LstCommandeLigne);

                    // Lines are deleted before their commande, inside the same transaction.
                    foreach (CommandeLigne dl in cde.LstCommandeLigne)
                    {
                        NHibernateHelper.Session.Delete(dl);
                    }

                    NHibernateHelper.Session.Delete(cde);

                    Transaction.Commit();
                }

            }
        }


        public static void DeleteAllCommande()
        {
            // Bulk HQL delete, run outside a transaction without loading entities or applying
            // cascades.
            NHibernateHelper.Session.CreateQuery("delete from Commande").ExecuteUpdate();
        }
    }
}
