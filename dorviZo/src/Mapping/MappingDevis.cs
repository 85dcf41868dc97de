/*
 * Saves, loads, filters and bulk-deletes Devis entities through the shared NHibernateHelper
 * session. The loading methods take a withDevisLigne flag that forces the lazy LstDevisLigne
 * collection to load while the session is at hand, so callers can read the lines later without
 * touching the session again. The filter method builds one criteria query from whichever search
 * fields are filled in.
 */
using _dorviZo.Class;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingDevis
    {
        public static void AddOrUpdateDevis(Devis devis)
        {
            using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
            {
                NHibernateHelper.Session.SaveOrUpdate(devis);
                transaction.Commit();
            }
        }

        public static List<Devis> getAllDevis(bool withDevisLigne)
        {
            List<Devis> lstDevis = new List<Devis>(NHibernateHelper.Session.CreateCriteria(typeof(Devis)).List<Devis>());
            if (withDevisLigne)
            {
                foreach (Devis d in lstDevis)
                {
                    // Initialize loads this Devis's LstDevisLigne now rather than on first access.
                    NHibernate.NHibernateUtil.Initialize(d.LstDevisLigne);
                }
            }

            return lstDevis;
        }

        public static Devis getDevisByNo(string noDevis, bool withDevisLigne)
        {
           
            // UniqueResult returns null when no Devis has this No and throws if more than one
            // matches; the null check below keeps Initialize away from a missing entity.
            Devis devis = NHibernateHelper.Session.CreateCriteria(typeof(Devis)).Add(Restrictions.Eq("No", noDevis)).UniqueResult<Devis>();
            if (withDevisLigne && devis != null)
            {
                NHibernate.NHibernateUtil.Initialize(devis.LstDevisLigne);
            }

            return devis;
        }

        
        public static void deleteAllDevisEnCommande()
        {
            // A bulk delete of quotes with Statut 4 that skips the session cache; their lines go
            // with them through the foreign key's ON DELETE CASCADE (on-delete in Devis.hbm.xml).
            NHibernateHelper.Session.CreateQuery("delete from Devis where Statut = 4")
            .ExecuteUpdate();
        }

        public static void DeleteAllDevis()
        {
            // Removes every Devis row in one HQL statement, with no Statut filter.
            NHibernateHelper.Session.CreateQuery("delete from Devis")
            .ExecuteUpdate();
        }

        public static List<Devis> getLstDevisByFiltre(string NoDevis, string Reference, string NomClient, string[] vendeur)
        {
            // Each non-empty text field adds a case-insensitive contains match, and all
            // restrictions are ANDed; NoDevis "12" with vendeur {"AB"} gives No like %12% and
            // CodeVendeur in (AB). With all text empty and an empty vendeur array, every Devis is
            // returned. vendeur must not be null, since Count is called on it.
            ICriteria crit = NHibernateHelper.Session.CreateCriteria(typeof(Devis), "devis");
            if (NoDevis != "")
            {
                crit.Add(Restrictions.InsensitiveLike("No", "%" + NoDevis + "%"));
            }

            if (vendeur.Count() != 0)
            {
                crit.Add(Restrictions.In("CodeVendeur", vendeur));
            }

            if (Reference != "")
            {
                crit.Add(Restrictions.InsensitiveLike("Reference", "%" + Reference + "%"));
            }

            if (NomClient != "")
            {
                crit.Add(Restrictions.InsensitiveLike("NomClient", "%" + NomClient + "%"));
            }

            // DistinctRootEntity drops repeated Devis instances from the result in memory.
            crit.SetResultTransformer(CriteriaSpecification.DistinctRootEntity);
            
            return new List<Devis>(crit.List<Devis>());
        }

    }
}
