/*
 * Builds the test data for the local database. ViderBase empties every mapped table, and the
 * factory methods create clients with their addresses, contacts, orders, quotes and lines.
 * Enregistrer saves whole client graphs through MappingClient.AddOrUpdateLstClient. Each factory
 * sets the back-reference to its parent and also adds the new object to the parent's list, so
 * saving the client is expected to carry the whole graph. Everything goes through the shared
 * NHibernateHelper.Session, and both ViderBase and Enregistrer clear it.
 */
using System;
using System.Collections.Generic;
using _dorviZo.Class;
using _dorviZo.Mapping;

namespace _dorviZo.Tests
{
    /// <summary>
    /// Jeux de données des tests de la base locale : chaque test part d'une base vide, construit
    /// ses clients et les enregistre comme la mise à jour depuis l'ERP (AddOrUpdateLstClient).
    /// </summary>
    internal static class Donnees
    {
        public static void ViderBase()
        {
            // Clearing first detaches objects loaded by an earlier test, so the deletes below and
            // later loads do not meet stale instances still held by the session.
            NHibernateHelper.Session.Clear();
            using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
            {
                // Children come before their parents: contacts, addresses and lines are removed
                // before orders, quotes and clients, so no row is deleted while others still point
                // to it. Commentaire and Version belong to no client and come last.
                foreach (string entite in new[] { "Contact", "AdresseClient", "CommandeLigne", "Commande", "DevisLigne", "Devis", "Client", "Commentaire", "Version" })
                {
                    // An HQL bulk delete by entity name runs straight in the database and bypasses
                    // cascades and the session cache, which is why the session was cleared first.
                    NHibernateHelper.Session.CreateQuery("delete from " + entite).ExecuteUpdate();
                }
                transaction.Commit();
            }
        }

        public static void Enregistrer(params Client[] clients)
        {
            MappingClient.AddOrUpdateLstClient(new List<Client>(clients));
            // Les lectures qui suivent repartent de la base, pas du cache de la session.
            NHibernateHelper.Session.Clear();
        }

        public static Client Client(string code, string nom, string vendeur, bool isClient)
        {
            return new Client { Code = code, Name = nom, CodeVendeur = vendeur, IsClient = isClient };
        }

        public static AdresseClient Adresse(Client client, string code, string codePostal, string ville, bool surFiche)
        {
            // Addr1 is derived from the code, e.g. code "A2" gives "1 rue A2", which the
            // client-card test expects back in the formatted address.
            AdresseClient adresse = new AdresseClient { Code = code, Addr1 = "1 rue " + code, Addr2 = "", PostCode = codePostal, City = ville, AddresseSurFicheClient = surFiche, Client = client };
            client.LstAdresseClient.Add(adresse);
            return adresse;
        }

        public static Contact Contact(Client client, string code, string nom)
        {
            Contact contact = new Contact { Code = code, Name = nom, Client = client };
            client.LstContact.Add(contact);
            return contact;
        }

        public static Commande Commande(Client client, string no, StatutCommande statut, DateTime date, decimal montant, string vendeur, string reference)
        {
            // The delivery date is set equal to the order date, and NomClient copies the client's
            // name, so the client must be named before its orders are created.
            Commande commande = new Commande { No = no, Statut = statut, DateCommande = date, DateLivraison = date, MontantTotalHT = montant, CodeVendeur = vendeur, Reference = reference, NomClient = client.Name, Client = client };
            client.LstCommandeClient.Add(commande);
            return commande;
        }

        public static CommandeLigne Ligne(Commande commande, int no, int quantite, decimal prix)
        {
            // The line number drives Repere ("R1", "R2") and Description. The line total is
            // expected to be Quantite × MontantUnitaireHT, e.g. 3 × 125.5 = 376.5 in the order
            // tests.
            CommandeLigne ligne = new CommandeLigne { No_Line = no, Repere = "R" + no, Produit = "Chassis", Quantite = quantite, MontantUnitaireHT = prix, Description = "Ligne " + no, Commande = commande };
            commande.LstCommandeLigne.Add(ligne);
            return ligne;
        }

        public static Devis Devis(Client client, string no, StatutDevis statut, decimal montant, string vendeur, string reference)
        {
            // Quotes are always dated today, so tests built with this helper cannot place a quote
            // in another period.
            Devis devis = new Devis { No = no, Statut = statut, DateDevis = DateTime.Today, DateLivraison = DateTime.Today, MontantTotalHT = montant, CodeVendeur = vendeur, Reference = reference, NomClient = client.Name, Client = client };
            client.LstDevisClient.Add(devis);
            return devis;
        }

        public static DevisLigne Ligne(Devis devis, int no, int quantite, decimal prix)
        {
            DevisLigne ligne = new DevisLigne { No_Line = no, Repere = "R" + no, Produit = "Chassis", Quantite = quantite, MontantUnitaireHT = prix, Description = "Ligne " + no, Devis = devis };
            devis.LstDevisLigne.Add(ligne);
            return ligne;
        }
    }
}
