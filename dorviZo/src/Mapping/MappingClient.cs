/*
 * Client persistence helpers built on the shared NHibernateHelper.Session: saves wrapped in
 * transactions, lookups by code or by combined filters, and bulk deletes. Lookups can force lazy
 * collections (devis and their lines, commandes and their lines, contacts) to load so callers can
 * walk them. getAllClient is simply the filter search with every filter empty.
 */
using _dorviZo.Class;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingClient
    {
        public static void AddOrUpdateClient(Client client)
        {
            // If Commit is not reached, disposing the transaction rolls it back.
            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                NHibernateHelper.Session.SaveOrUpdate(client);
                Transaction.Commit();
            }
        }

        public static void AddOrUpdateLstClient(List<Client> lstClient)
        {
            // All clients are saved in one transaction, so they are committed together or not at
            // all.
            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                foreach (Client client in lstClient)
                {
                    NHibernateHelper.Session.SaveOrUpdate(client);
                }

                Transaction.Commit();
            }
        }

        public static Client getClientByCode(String codeClient, bool withDevisCmd)
        {
            // UniqueResult returns null when no client has this code and throws when several do.
            Client client = NHibernateHelper.Session.CreateCriteria(typeof(Client))
                                                .Add(Restrictions.Eq("Code", codeClient))
                                                .UniqueResult<Client>();

            // The collections are only forced to load when a client was found.
            if(withDevisCmd && client != null)
            {
                NHibernateUtil.Initialize(client.LstDevisClient);
                NHibernateUtil.Initialize(client.LstCommandeClient);
                NHibernateUtil.Initialize(client.LstContact);
            }

            return client;
        }

        public static List<Client> getAllClient(bool withDevisCmd, bool withContact)
        {
            // Empty filters and both display flags true add no restriction, so every client is
            // returned.
            return getLstClientByNamePostCodeCityVendeur("", "", "", new string[0], withDevisCmd, withContact, true, true);
        }

        /// <summary>
        /// Retourne la liste des clients en fonction des legers filtres
        /// </summary>
        /// <param name="searchName"> Recherche par nom </param>
        /// <param name="postCode"> Recherche par code postal </param>
        /// <param name="city"> Recherche par ville </param>
        /// <param name="vendeur"> Recherche par vendeur </param>
        /// <param name="withDevisCmd"> Recupererer également les devis et les commandes </param> 
        public static List<Client> getLstClientByNamePostCodeCityVendeur(
            String searchName, 
            String postCode, 
            String city, 
            String[] vendeur,
            bool withDevisCmd,
            bool withContact,
            bool afficherClient,
            bool afficherContact
        )
        {
            ICriteria cr = NHibernateHelper.Session.CreateCriteria(typeof(Client), "client");

            // An empty string means no filter here, and the name test is case-insensitive and
            // matches anywhere, e.g. "dur" matches "Durand".
            if (searchName != "")
            {
                cr.Add(Restrictions.InsensitiveLike("Name", "%" + searchName + "%"));
            }

            // An empty seller array means no seller filter.
            if(vendeur.Count() != 0)
            {
                //filtre responsable site
                cr.Add(Restrictions.In("CodeVendeur", vendeur));
            }

            if(postCode != "" || city != "")
            {
                // The join on addresses is only added when an address filter is used, and a client
                // with several matching addresses comes back once per match.
                cr.CreateAlias("client.LstAdresseClient", "adresseClient");

                if(postCode != "")
                {
                    //filtre sur le code post
                    cr.Add(Restrictions.InsensitiveLike("adresseClient.PostCode", postCode + "%"));
                } 

                if(city != "")
                {
                    //filtre sur ville
                    cr.Add(Restrictions.InsensitiveLike("adresseClient.City", "%" + city  + "%"));
                }
            }

            // Both flags true, or both false, add no restriction, and only client true keeps
            // IsClient = true while only contact true keeps IsClient = false.
            if(!(afficherClient && afficherContact))
            {
                if (afficherClient)
                {
                    cr.Add(Restrictions.Eq("IsClient", true));
                }

                if (afficherContact)
                {
                    cr.Add(Restrictions.Eq("IsClient", false));
                }
            }

            // Removes the duplicate clients produced by the address join.
            cr.SetResultTransformer(CriteriaSpecification.DistinctRootEntity);

            List<Client> lstClient = new List<Client>(cr.List<Client>());

            // Each Initialize may run its own query, so loading devis, commandes and their lines
            // costs several queries per client.
            if(withDevisCmd)
            {
                foreach (Client client in lstClient)
                {
                    NHibernateUtil.Initialize(client.LstDevisClient);
                    foreach(Devis devis in client.LstDevisClient)
                    {
                        NHibernateUtil.Initialize(devis.LstDevisLigne);
                    }

                    NHibernateUtil.Initialize(client.LstCommandeClient);
                    foreach (Commande cde in client.LstCommandeClient)
                    {
                        NHibernateUtil.Initialize(cde.LstCommandeLigne);
                    }
                }
            }

            if(withContact)
            {
                foreach (Client client in lstClient)
                {
                    NHibernateUtil.Initialize(client.LstContact);
                }
            }

            return lstClient;
        }

        public static void DeleteAllContact()
        {
            // Bulk HQL deletes run straight on the database, outside any transaction, without
            // loading entities or applying cascades.
            NHibernateHelper.Session.CreateQuery("delete from Contact").ExecuteUpdate();
        }

        public static void DeleteAllAdresseClient()
        {
            NHibernateHelper.Session.CreateQuery("delete from AdresseClient").ExecuteUpdate();
        }

        public static void DeleteAllClient()
        {
            NHibernateHelper.Session.CreateQuery("delete from Client").ExecuteUpdate();
        }

    }
}
