/*
 * Checks the home-page figures of InfoAccueil against orders saved in an emptied database:
 * revenue, order count and average basket for the month, previous month, previous week and year,
 * overall and per salesperson code. Dates are computed from today, and the year total adapts to
 * October, so the tests hold whatever day they run.
 */
using System;
using _dorviZo.Class;
using Xunit;

namespace _dorviZo.Tests
{
    public class InfoAccueilTests
    {
        [Fact]
        public void Accueil_ChiffresDuMoisDuMoisPrecedentEtDeLAnneeParVendeur()
        {
            Donnees.ViderBase();
            DateTime debutMois = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Tenth day of the previous month, inside that month whatever the month lengths.
            DateTime moisPrecedent = debutMois.AddMonths(-1).AddDays(9);
            Client client = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Donnees.Commande(client, "CV1", StatutCommande.LANCE, debutMois.AddHours(12), 100m, "BR", "");
            // CV1 (BR) and CV2 (WF) fall this month with launched status, and they count here even
            // though they are not invoiced. CV4, two years back, must fall in no period.
            Donnees.Commande(client, "CV2", StatutCommande.LANCE, debutMois.AddHours(12), 300m, "WF", "");
            Donnees.Commande(client, "CV3", StatutCommande.FACTURE, moisPrecedent, 50m, "BR", "");
            Donnees.Commande(client, "CV4", StatutCommande.FACTURE, debutMois.AddYears(-2), 1000m, "BR", "");
            Donnees.Enregistrer(client);

            InfoAccueil info = new InfoAccueil();

            Assert.Equal(400m, info.MontantCAMois);
            Assert.Equal(2, info.NbCommandeMois);
            // The average basket is the total divided by the count: 400 / 2 = 200.
            Assert.Equal(200m, info.PanierMoyenMois);
            Assert.Equal(100m, info.MontantCAMoisBruno);
            Assert.Equal(300m, info.PanierMoyenMoisWulfran);
            Assert.Equal(50m, info.MontantCAMoisPrecedent);
            Assert.Equal(1, info.NbCommandeMoisPrecedentBruno);
            Assert.Equal(0, info.NbCommandeMoisPrecedentWulfran);
            // Le mois précédent n'est dans l'année (depuis le 1er octobre) que hors octobre.
            decimal annee = moisPrecedent >= AppHelper.DateDebutAnnee ? 450m : 400m;
            // In October the previous month lies before the year start, so the year total is 400.
            // Otherwise CV3 adds 50, for 450. BR's share is that total minus WF's 300.
            Assert.Equal(annee, info.MontantCAAnnee);
            Assert.Equal(annee - 300m, info.MontantCAAnneeBruno);
            // Un vendeur sans commande : tout à zéro, sans division par zéro.
            Assert.Equal(0m, info.MontantCAAnneeCindy);
            // Zero orders must give zero figures rather than a division by zero.
            Assert.Equal(0, info.NbCommandeMoisCindy);
            Assert.Equal(0m, info.PanierMoyenAnneeCindy);
        }

        [Fact]
        public void Accueil_DernierJourDuMoisPrecedentEtDimancheDeLaSemainePrecedenteComptes()
        {
            Donnees.ViderBase();
            DateTime debutMois = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Monday of the current week: DayOfWeek is 0 for Sunday, so (d + 6) % 7 counts the
            // days since Monday, e.g. Sunday → 6, Monday → 0.
            DateTime lundi = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            Client client = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            // Six hours before the month start is 18:00 on the last day of the previous month,
            // which must still count for that month.
            Donnees.Commande(client, "CV1", StatutCommande.LANCE, debutMois.AddHours(-6), 70m, "FNT", "");
            // Twelve hours before this Monday is last Sunday at noon. CV3 is last week's Monday,
            // so last week totals 90 + 10 = 100 over 2 orders for BB.
            Donnees.Commande(client, "CV2", StatutCommande.LANCE, lundi.AddHours(-12), 90m, "BB", "");
            Donnees.Commande(client, "CV3", StatutCommande.LANCE, lundi.AddDays(-7), 10m, "BB", "");
            Donnees.Enregistrer(client);

            InfoAccueil info = new InfoAccueil();

            // Le dernier jour du mois et le dimanche comptent jusqu'à 23:59:59.
            Assert.Equal(70m, info.MontantCAMoisPrecedentFreddhy);
            Assert.Equal(100m, info.MontantCASemainePrecedenteBenjamin);
            Assert.Equal(2, info.NbCommandeSemainePrecedenteBenjamin);
        }
    }
}
