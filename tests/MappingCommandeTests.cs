/*
 * Tests the order queries of MappingCommande and the comments of MappingCommentaire on two
 * clients. A has CV0012 (two lines) and CV0120, and B has CV0200. The tests cover the full list,
 * the combined filters on number, reference, client name and salesperson, and the order card with
 * its client, line totals, comments, VAT and TTC total.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using _dorviZo.Class;
using _dorviZo.Mapping;
using NHibernate;
using Xunit;

namespace _dorviZo.Tests
{
    public class MappingCommandeTests
    {
        private static IEnumerable<string> Nos(IEnumerable<Commande> commandes)
        {
            return commandes.Select(c => c.No).OrderBy(n => n);
        }

        private static void DeuxClients()
        {
            Donnees.ViderBase();
            Client a = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Commande cv1 = Donnees.Commande(a, "CV0012", StatutCommande.LANCE, DateTime.Today, 376.5m, "BR", "Chantier Ecole");
            Donnees.Ligne(cv1, 1, 3, 125.5m);
            Donnees.Ligne(cv1, 2, 1, 0m);
            Donnees.Commande(a, "CV0120", StatutCommande.FACTURE, DateTime.Today, 50m, "BR", "Maison");
            Client b = Donnees.Client("B", "Dupuis Alu", "WF", true);
            Donnees.Commande(b, "CV0200", StatutCommande.LIVRE, DateTime.Today, 70m, "WF", "Ecole");
            Donnees.Enregistrer(a, b);
        }

        [Fact]
        public void ListeCommande_ToutesLesCommandesAvecLeursLignes()
        {
            DeuxClients();

            List<Commande> commandes = MappingCommande.getAllCommande(true);

            Assert.Equal(new[] { "CV0012", "CV0120", "CV0200" }, Nos(commandes));
            Assert.True(NHibernateUtil.IsInitialized(commandes.Single(c => c.No == "CV0012").LstCommandeLigne));
        }

        [Fact]
        public void ListeCommande_FiltresNumeroReferenceClientEtVendeur()
        {
            DeuxClients();
            string[] tous = new string[0];

            // The number filter is a substring match: "12" finds CV0012 and CV0120 but not CV0200.
            Assert.Equal(new[] { "CV0012", "CV0120" }, Nos(MappingCommande.getLstCommandeByFiltre("12", "", "", tous)));
            // The reference search ignores case and matches inside the text, finding both
            // "Chantier Ecole" and "Ecole".
            Assert.Equal(new[] { "CV0012", "CV0200" }, Nos(MappingCommande.getLstCommandeByFiltre("", "ECOLE", "", tous)));
            // The client filter matches the client's name, here Dupuis Alu, ignoring case.
            Assert.Equal(new[] { "CV0200" }, Nos(MappingCommande.getLstCommandeByFiltre("", "", "dupuis", tous)));
            Assert.Equal(new[] { "CV0200" }, Nos(MappingCommande.getLstCommandeByFiltre("", "", "", new[] { "WF", "CL" })));
            // The filters combine. Only CV0012 has a "0" in its number, "ecole" in its reference,
            // a client named Dupont and salesperson BR.
            Assert.Equal(new[] { "CV0012" }, Nos(MappingCommande.getLstCommandeByFiltre("0", "ecole", "dupont", new[] { "BR" })));
            Assert.Equal(3, MappingCommande.getLstCommandeByFiltre("", "", "", tous).Count);
        }

        [Fact]
        public void FicheCommande_CommandeParNumeroAvecSesLignesEtSesCommentaires()
        {
            DeuxClients();
            MappingCommentaire.AddOrUpdateLstCommentaire(new List<Commentaire>
            {
                new Commentaire { GUID = Guid.NewGuid(), NoDocument = "CV0012", Text = "Rappeler le client", Date = DateTime.Today },
                new Commentaire { GUID = Guid.NewGuid(), NoDocument = "CV0120", Text = "Livré", Date = DateTime.Today }
            });
            // Clearing the session makes the comment reads below load from the database.
            NHibernateHelper.Session.Clear();

            Commande commande = MappingCommande.getCommandeByNo("CV0012", true);

            Assert.Equal("Menuiserie Dupont", commande.Client.Name);
            // Each line total is quantity × unit price: 3 × 125.5 = 376.5 and 1 × 0 = 0.
            Assert.Equal(new[] { 376.5m, 0m }, commande.LstCommandeLigne.OrderBy(l => l.No_Line).Select(l => l.MontantTotalHT));
            Assert.Null(MappingCommande.getCommandeByNo("CV9999", true));
            Assert.Equal(new[] { "Rappeler le client" }, MappingCommentaire.getLstCommentaireByDocNo("CV0012").Select(c => c.Text));

            // Le taux de TVA ne dépend pas du séparateur décimal de la culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-US uses a dot as the decimal separator, unlike French, so the VAT figures must
            // come out the same under either culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                commande.Escompte = 76.5m;
                // A discount of 76.5 on 376.5 leaves 300, 20 % of which is 60 VAT, and 300 + 60
                // gives 360 TTC.
                Assert.Equal(60m, commande.TVA);
                Assert.Equal(360m, commande.MontantTotalTTC);
            }
            finally
            {
                // Restoring the culture in finally keeps later tests on this thread unaffected
                // even when an assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
