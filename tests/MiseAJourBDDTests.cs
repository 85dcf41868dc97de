/*
 * Tests how ERP updates are stored locally, through the same Mapping calls the update uses. It
 * covers saving a full client graph, a full refresh that deletes everything before saving,
 * removing orders and quotes deleted in the ERP, deleting quotes turned into orders, and adding or
 * updating comments by GUID. Each test empties the base with Donnees.ViderBase first. Row counts
 * are read with QueryOver on the shared session, so any lines, contacts or addresses left behind
 * would show up in the assertions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _dorviZo.Class;
using _dorviZo.Mapping;
using Xunit;

namespace _dorviZo.Tests
{
    /// <summary>
    /// Côté enregistrement de la mise à jour depuis l'ERP, par les appels de MiseAJourBDD (sa
    /// classe, qui pilote la page Settings, ne se charge pas sans WPF).
    /// </summary>
    public class MiseAJourBDDTests
    {
        /// <summary>
        /// La mise à jour complète vide la base dans cet ordre, chaque suppression dans sa
        /// transaction, avant d'enregistrer les clients lus.
        /// </summary>
        private static void ViderCommeLaMAJComplete()
        {
            // Children are deleted before parents: contacts and addresses, then order lines before
            // orders and quote lines before quotes, and clients last, so no remaining row points
            // to a deleted one. Each delete commits in its own transaction, so one failure leaves
            // the earlier deletes done.
            foreach (Action suppression in new Action[] { MappingClient.DeleteAllContact, MappingClient.DeleteAllAdresseClient, MappingCommandeLigne.DeleteAllCommandeLigne,
                MappingCommande.DeleteAllCommande, MappingDevisLigne.DeleteAllDevisLigne, MappingDevis.DeleteAllDevis, MappingClient.DeleteAllClient })
            {
                using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    suppression();
                    transaction.Commit();
                }
            }
        }

        private static Client ClientComplet(string code)
        {
            // Each complete client has one address, contact, order and quote, and each document
            // has one line. All of them are keyed from the code, so several such clients can
            // coexist.
            Client client = Donnees.Client(code, "Client " + code, "BR", true);
            Donnees.Adresse(client, code + "-AD", "59000", "Lille", true);
            Donnees.Contact(client, code + "-CT", "Jean");
            Commande commande = Donnees.Commande(client, "CV" + code, StatutCommande.LANCE, DateTime.Today, 20m, "BR", "");
            // 2 × 10 = 20 is the line total asserted after reload. The quote line below gives 3 ×
            // 10 = 30.
            Donnees.Ligne(commande, 1, 2, 10m);
            Devis devis = Donnees.Devis(client, "DV" + code, StatutDevis.ECSAISIE, 30m, "BR", "");
            Donnees.Ligne(devis, 1, 3, 10m);
            return client;
        }

        [Fact]
        public void GrapheClient_EnregistreEtRelu()
        {
            Donnees.ViderBase();
            Donnees.Enregistrer(ClientComplet("1"));

            Client client = MappingClient.getClientByCode("1", true);

            // The postcode comes from the single address, which is the one marked for the card.
            Assert.Equal("59000", client.CodePostal);
            Assert.Equal("Jean", client.LstContact.Single().Name);
            Assert.Equal(20m, client.LstCommandeClient.Single().LstCommandeLigne.Single().MontantTotalHT);
            Assert.Equal(30m, client.LstDevisClient.Single().LstDevisLigne.Single().MontantTotalHT);
            // After reload the order's Client is the very instance loaded here, because the
            // session keeps one object per row.
            Assert.Same(client, client.LstCommandeClient.Single().Client);
        }

        [Fact]
        public void MAJComplete_RemplaceToutLeContenuDeLaBase()
        {
            Donnees.ViderBase();
            Donnees.Enregistrer(ClientComplet("ANCIEN"));

            // The old graph is removed before the new one is saved. The counts below check that no
            // lines, contacts or addresses of the old client remain.
            ViderCommeLaMAJComplete();
            Donnees.Enregistrer(ClientComplet("NOUVEAU"));

            Assert.Equal(new[] { "NOUVEAU" }, MappingClient.getAllClient(true, true).Select(c => c.Code));
            Assert.Equal(new[] { "CVNOUVEAU" }, MappingCommande.getAllCommande(true).Select(c => c.No));
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<CommandeLigne>().RowCount());
            Assert.Equal(new[] { "DVNOUVEAU" }, MappingDevis.getAllDevis(true).Select(d => d.No));
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<DevisLigne>().RowCount());
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<Contact>().RowCount());
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<AdresseClient>().RowCount());
        }

        [Fact]
        public void PiecesSupprimeesDansLERP_RetireesDeLeurClientAvecLeursLignes()
        {
            Donnees.ViderBase();
            Client client = ClientComplet("1");
            Commande garde = Donnees.Commande(client, "CV2", StatutCommande.LANCE, DateTime.Today, 5m, "BR", "");
            Donnees.Ligne(garde, 1, 1, 5m);
            Donnees.Devis(client, "DV2", StatutDevis.ECSAISIE, 5m, "BR", "");
            Donnees.Enregistrer(client);

            // Comme la mise à jour pour un numéro supprimé dans l'ERP : la pièce est retirée de
            // la liste de son client, puis le client est enregistré.
            Commande commande = MappingCommande.getCommandeByNo("CV1", false);
            // The owning client is reloaded with its lists, the order is removed from its list,
            // and the client is saved again. The order must then be gone from the base along with
            // its line, not merely detached.
            Client client1 = MappingClient.getClientByCode(commande.Client.Code, true);
            client1.LstCommandeClient.Remove(commande);
            MappingClient.AddOrUpdateClient(client1);
            Devis devis = MappingDevis.getDevisByNo("DV1", false);
            client1 = MappingClient.getClientByCode(devis.Client.Code, true);
            client1.LstDevisClient.Remove(devis);
            MappingClient.AddOrUpdateClient(client1);
            NHibernateHelper.Session.Clear();

            Assert.Equal(new[] { "CV2" }, MappingCommande.getAllCommande(false).Select(c => c.No));
            Assert.Equal(new[] { "DV2" }, MappingDevis.getAllDevis(false).Select(d => d.No));
            // CV2's line is the only order line left, since CV1's line went with its order. DV2
            // had no line, so no quote line remains.
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<CommandeLigne>().RowCount());
            Assert.Equal(0, NHibernateHelper.Session.QueryOver<DevisLigne>().RowCount());
        }

        [Fact]
        public void DevisPassesEnCommande_SupprimesSeuls()
        {
            Donnees.ViderBase();
            Client client = Donnees.Client("A", "Menuiserie Dupont", "BR", true);
            Donnees.Ligne(Donnees.Devis(client, "DV1", StatutDevis.ENCMD, 10m, "BR", ""), 1, 1, 10m);
            Donnees.Ligne(Donnees.Devis(client, "DV2", StatutDevis.COMCLIENT, 10m, "BR", ""), 1, 1, 10m);
            Donnees.Enregistrer(client);

            using (NHibernate.ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
            {
                // Runs inside the caller's transaction. Only the ENCMD quote DV1 and its line must
                // go, while the COMCLIENT quote DV2 and its line stay.
                MappingDevis.deleteAllDevisEnCommande();
                transaction.Commit();
            }

            Assert.Equal(new[] { "DV2" }, MappingDevis.getAllDevis(true).Select(d => d.No));
            Assert.Equal(1, NHibernateHelper.Session.QueryOver<DevisLigne>().RowCount());
        }

        [Fact]
        public void Commentaires_AjoutesOuMisAJourParLeurGuid()
        {
            Donnees.ViderBase();
            Guid guid = Guid.NewGuid();
            MappingCommentaire.AddOrUpdateLstCommentaire(new List<Commentaire> { new Commentaire { GUID = guid, NoDocument = "CV1", Text = "avant", Date = DateTime.Today } });
            NHibernateHelper.Session.Clear();

            // The comment is found again by its GUID after a reload, edited, and then saved in the
            // same list as a new comment.
            Commentaire existant = MappingCommentaire.getAllCommentaire().Single(c => c.GUID == guid);
            existant.Text = "après";
            MappingCommentaire.AddOrUpdateLstCommentaire(new List<Commentaire> { existant, new Commentaire { GUID = Guid.NewGuid(), NoDocument = "DV1", Text = "nouveau", Date = DateTime.Today } });
            NHibernateHelper.Session.Clear();

            // The existing GUID is updated rather than duplicated, so exactly two comments remain:
            // "après" and "nouveau".
            Assert.Equal(new[] { "après", "nouveau" }, MappingCommentaire.getAllCommentaire().Select(c => c.Text).OrderBy(t => t));
        }
    }
}
