using System;
using _dorviZo;
using _dorviZo.Class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _dorviZo.Tests
{
    public class ClientTests
    {
        private static Commande Cde(StatutCommande statut, DateTime date, decimal montant)
        {
            return new Commande { Statut = statut, DateCommande = date, MontantTotalHT = montant };
        }

        [Fact]
        public void ChiffresAffaire_SuiventLeStatutEtLesBornesDeLAnnee()
        {
            DateTime debut = AppHelper.DateDebutAnnee;
            Client client = new Client();
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut.AddDays(10), 1000m));
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut, 1m));
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut.AddMonths(-6), 200m));
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut.AddYears(-1), 30m));
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut.AddMonths(-18), 4000m));
            client.LstCommandeClient.Add(Cde(StatutCommande.FACTURE, debut.AddYears(-3), 50000m));
            client.LstCommandeClient.Add(Cde(StatutCommande.LIVRE, debut.AddDays(20), 600000m));
            client.LstCommandeClient.Add(Cde(StatutCommande.ECSAISIE, debut.AddYears(-5), 7000000m));

            // Chaque commande compte dans une seule année : celle du 1er octobre en A, celle d'un
            // an avant en A1 ; seules les commandes facturées comptent.
            Assert.Equal(1001m, client.ChiffreAffaireA);
            Assert.Equal(230m, client.ChiffreAffaireA1);
            Assert.Equal(4000m, client.ChiffreAffaireA2);
            // Toute commande non facturée est en cours, quelle que soit sa date.
            Assert.Equal(7600000m, client.MontantCmdEnCours);
        }
    }
}
