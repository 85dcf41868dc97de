/*
 * Tests the quote queries of MappingDevis on two clients. A has DV0012 (one line) and DV0120, and
 * B has DV0200. The tests cover the full list, the filters on number, reference, client and
 * salesperson, and the quote card with its line total, VAT, TTC total and status text.
 */
using System.Collections.Generic;
using System.Linq;
using _dorviZo.Class;
using _dorviZo.Mapping;
using NHibernate;
using Xunit;

namespace _dorviZo.Tests
{
    public class MappingDevisTests
    {
        private static IEnumerable<string> Nos(IEnumerable<Devis> devis)
        {
            return devis.Select(d => d.No).OrderBy(n => n);
        }

        private static void DeuxClients()
        {
            Donnees.ViderBase();
            Client a = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Devis dv1 = Donnees.Devis(a, "DV0012", StatutDevis.COMCLIENT, 1000m, "BR", "Chantier Ecole");
            Donnees.Ligne(dv1, 1, 4, 12.5m);
            Donnees.Devis(a, "DV0120", StatutDevis.PERDU, 50m, "BR", "Maison");
            Client b = Donnees.Client("B", "Dupuis Alu", "WF", true);
            Donnees.Devis(b, "DV0200", StatutDevis.ENCMD, 70m, "WF", "Ecole");
            Donnees.Enregistrer(a, b);
        }

        [Fact]
        public void ListeDevis_TousLesDevisAvecLeursLignes()
        {
            DeuxClients();

            List<Devis> devis = MappingDevis.getAllDevis(true);

            Assert.Equal(new[] { "DV0012", "DV0120", "DV0200" }, Nos(devis));
            Assert.True(NHibernateUtil.IsInitialized(devis.Single(d => d.No == "DV0012").LstDevisLigne));
        }

        [Fact]
        public void ListeDevis_FiltresNumeroReferenceClientEtVendeur()
        {
            DeuxClients();
            string[] tous = new string[0];

            // The number filter matches substrings, so "12" finds DV0012 and DV0120. On the next
            // line, "ECOLE" matches references regardless of case.
            Assert.Equal(new[] { "DV0012", "DV0120" }, Nos(MappingDevis.getLstDevisByFiltre("12", "", "", tous)));
            Assert.Equal(new[] { "DV0012", "DV0200" }, Nos(MappingDevis.getLstDevisByFiltre("", "ECOLE", "", tous)));
            Assert.Equal(new[] { "DV0200" }, Nos(MappingDevis.getLstDevisByFiltre("", "", "dupuis", new[] { "WF" })));
            Assert.Equal(3, MappingDevis.getLstDevisByFiltre("", "", "", tous).Count);
        }

        [Fact]
        public void FicheDevis_DevisParNumeroAvecSesLignesEtSesTotaux()
        {
            DeuxClients();

            Devis devis = MappingDevis.getDevisByNo("DV0012", true);

            // One line of 4 × 12.5 = 50, while the quote keeps the total of 1000 given to the
            // quote itself.
            Assert.Equal(new[] { 50m }, devis.LstDevisLigne.Select(l => l.MontantTotalHT));
            // The VAT is 20 % of the quote total, with no discount set: 1000 gives 200 VAT and
            // 1200 TTC.
            Assert.Equal(200m, devis.TVA);
            Assert.Equal(1200m, devis.MontantTotalTTC);
            Assert.Equal("Communiqué au client", devis.StatutDevisText);
            // An unknown number yields null.
            Assert.Null(MappingDevis.getDevisByNo("DV9999", true));
        }
    }
}
