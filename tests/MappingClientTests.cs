/*
 * Tests the client queries of MappingClient on small data sets saved through Donnees. It covers
 * the full list with its children loaded up front, the search filters, and the client card with
 * its quotes, orders, contacts and addresses. Each test starts from an emptied database, so the
 * results depend only on the clients built in that test.
 */
using System.Collections.Generic;
using System.Linq;
using _dorviZo.Class;
using _dorviZo.Mapping;
using NHibernate;
using Xunit;

namespace _dorviZo.Tests
{
    public class MappingClientTests
    {
        private static IEnumerable<string> Codes(IEnumerable<Client> clients)
        {
            // Codes are sorted so the comparisons do not depend on the order in which the query
            // returns rows.
            return clients.Select(c => c.Code).OrderBy(c => c);
        }

        /// <summary>
        /// A : client de BR à Lille (deux adresses en 59), B : prospect de WF à Roubaix, C : client
        /// de CL à Paris.
        /// </summary>
        private static void TroisClients()
        {
            Donnees.ViderBase();
            Client a = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Donnees.Adresse(a, "A1", "59000", "Lille", true);
            Donnees.Adresse(a, "A2", "59800", "Lille", false);
            // A delivered order of 10, which the full-list test expects to count as in progress.
            Commande commande = Donnees.Commande(a, "CV2", StatutCommande.LIVRE, System.DateTime.Today, 10m, "BR", "");
            Donnees.Ligne(commande, 1, 1, 10m);
            Donnees.Contact(a, "CT1", "Jean");
            Client b = Donnees.Client("B", "Dupuis Alu", "WF", false);
            Donnees.Adresse(b, "B1", "59100", "Roubaix", true);
            Client c = Donnees.Client("C", "Martin", "CL", true);
            Donnees.Adresse(c, "C1", "75001", "Paris", true);
            Donnees.Enregistrer(a, b, c);
        }

        [Fact]
        public void ListeClient_TousLesClientsEtProspects()
        {
            TroisClients();

            List<Client> clients = MappingClient.getAllClient(true, true);

            Assert.Equal(new[] { "A", "B", "C" }, Codes(clients));
            Client a = clients.Single(c => c.Code == "A");
            // The order's lines and the contacts must already be loaded with the client, not left
            // as lazy collections waiting for the session.
            Assert.True(NHibernateUtil.IsInitialized(a.LstCommandeClient[0].LstCommandeLigne));
            Assert.True(NHibernateUtil.IsInitialized(a.LstContact));
            Assert.Equal(10m, a.MontantCmdEnCours);
        }

        [Fact]
        public void ListeClient_FiltresNomCodePostalVilleVendeurEtType()
        {
            TroisClients();
            // An empty salesperson array applies no salesperson filter, as the expected results
            // show.
            string[] tous = new string[0];

            // The name search ignores case and matches inside the name: "DUP" finds both
            // "Menuiserie Dupont" and "Dupuis Alu".
            Assert.Equal(new[] { "A", "B" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("DUP", "", "", tous, false, false, true, true)));
            // Deux adresses de A répondent au code postal : A n'apparaît qu'une fois.
            Assert.Equal(new[] { "A", "B" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "59", "", tous, false, false, true, true)));
            // The city search is also a case-insensitive substring: "roub" finds Roubaix only.
            Assert.Equal(new[] { "B" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "", "roub", tous, false, false, true, true)));
            Assert.Equal(new[] { "A", "C" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "", "", new[] { "BR", "CL" }, false, false, true, true)));
            // The last two flags pick the type. (true, false) keeps the clients A and C, (false,
            // true) keeps the prospect B, and (false, false) applies no type filter.
            Assert.Equal(new[] { "A", "C" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "", "", tous, false, false, true, false)));
            Assert.Equal(new[] { "B" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "", "", tous, false, false, false, true)));
            Assert.Equal(new[] { "A", "B", "C" }, Codes(MappingClient.getLstClientByNamePostCodeCityVendeur("", "", "", tous, false, false, false, false)));
        }

        [Fact]
        public void FicheClient_ClientParCodeAvecDevisCommandesContactsEtAdresse()
        {
            Donnees.ViderBase();
            Client client = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Donnees.Adresse(client, "A1", "62000", "Arras", false);
            Donnees.Adresse(client, "A2", "59000", "Lille", true);
            Donnees.Devis(client, "DV1", StatutDevis.ECSAISIE, 100m, "BR", "");
            Donnees.Devis(client, "DV2", StatutDevis.ENCMD, 200m, "BR", "");
            Donnees.Devis(client, "DV3", StatutDevis.PERDU, 300m, "BR", "");
            Donnees.Commande(client, "CV1", StatutCommande.FACTURE, System.DateTime.Today, 400m, "BR", "");
            Donnees.Contact(client, "CT1", "Jean");
            Donnees.Enregistrer(client);

            Client fiche = MappingClient.getClientByCode("A", true);

            // ECSAISIE and ENCMD quotes count as in progress and PERDU as lost. The single
            // invoiced order still appears in the order list.
            Assert.Equal(new[] { "DV1", "DV2" }, fiche.LstDevisEnCours.Select(d => d.No).OrderBy(n => n));
            Assert.Equal(new[] { "DV3" }, fiche.LstDevisPerdu.Select(d => d.No));
            Assert.Equal(new[] { "CV1" }, fiche.LstCommandeClient.Select(c => c.No));
            Assert.Equal(new[] { "Jean" }, fiche.LstContact.Select(c => c.Name));
            // The card address comes from the address flagged AddresseSurFicheClient (A2). It is
            // built from Addr1, the empty Addr2, then postcode and city, joined by newlines. The
            // other address, A1, becomes the only extra address.
            Assert.Equal("1 rue A2\n\n59000 Lille", fiche.Adresse);
            Assert.Equal("59000", fiche.CodePostal);
            Assert.Equal(new[] { "A1" }, fiche.LstAdresseClientSupplementaire.Select(a => a.Code));
            // An unknown code yields null rather than an exception.
            Assert.Null(MappingClient.getClientByCode("INCONNU", true));
        }
    }
}
