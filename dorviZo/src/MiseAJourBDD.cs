/*
 * Downloads a zipped export over FTP, extracts it, parses its semicolon-separated files into
 * client, contact, address, order, quote and comment objects, and writes them to the database
 * through the mapping classes, showing each stage on the settings window. MAJ builds one instance
 * and chains BackgroundWorkers: the download worker starts the client parser on success, and the
 * client parser then starts five parsers that attach their rows to the clients it built. A save
 * worker starts at once and polls completion flags every five seconds, then writes the client
 * graph, the comments and the requested deletions. Full mode empties the tables first and builds
 * only new objects; partial mode loads existing rows and updates them in place by code. A failed
 * download or client parse sets an error flag that ends the save worker without writing anything.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using FluentFTP;
using Ionic.Zip;
using NHibernate;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;

namespace _dorviZo
{
    /// <summary>
    /// Holds the state of one update run; a new instance is made by each MAJ call, so the flags and
    /// lists below belong to that run alone.
    /// </summary>
    public class MiseAJourBDD
    {

        /// <summary>
        /// Window whose grids, progress bars, labels and buttons report the run; it is set in MAJ
        /// before any worker starts.
        /// </summary>
        private Settings setting;

        /// <summary>
        /// Parses Client.csv; it is started by the download completion handler, and its own
        /// completion handler starts the five workers below that depend on lstClientNAV.
        /// </summary>
        private BackgroundWorker bgWorkerClient;

        private BackgroundWorker bgWorkerAdresseClient;

        private BackgroundWorker bgWorkerContact;

        private BackgroundWorker bgWorkerCommande;

        private BackgroundWorker bgWorkerDevis;

        private BackgroundWorker bgWorkerCommentaire;

        /// <summary>
        /// Waits for the parsers and then writes to the database; MAJ starts it straight away
        /// rather than chaining it.
        /// </summary>
        private BackgroundWorker bgWorkerSaveToBDD;

        /// <summary>
        /// Runs DownloadFichierMAJ then UnarchiveFichierMAJ, and is the first worker in the chain.
        /// </summary>
        private BackgroundWorker bgWorkerDownloadAndUnArchive;

        /// <summary>
        /// Completion flags are set by the RunWorkerCompleted handlers and polled by
        /// BgWorker_DoWork_SaveToBdd; saving starts only when all six are true.
        /// </summary>
        private bool bgWorkerClientFinished = false;

        private bool bgWorkerAdresseClientFinished = false;
        private bool bgWorkerCommandeFinished = false;
        private bool bgWorkerDevisFinished = false;

        private bool bgWorkerContactFinished = false;

        private bool bgWorkerCommentaireFinished = false;

        /// <summary>
        /// True for a full reload, where tables are emptied and every parsed object is new; false
        /// for a partial update that matches existing rows.
        /// </summary>
        private bool MajComplete = false;

        /// <summary>
        /// Set when the download or the client parse fails; it makes the save worker stop polling
        /// and return 1 without writing.
        /// </summary>
        private bool MajEnErreur = false;

        /// <summary>
        /// Clients built by DecryptCSVClientFile; the other parsers look up owners here by Code and
        /// add their objects to these clients' collections, so this list is the graph that gets
        /// saved.
        /// </summary>
        private List<Client> lstClientNAV = null;

        /// <summary>
        /// Orders parsed in this run that have a known client; order lines are matched to their
        /// order only through this list.
        /// </summary>
        private List<Commande> lstCommandeNAV = null;

        private List<Devis> lstDevisNAV = null;

        private List<Contact> lstContactNAV = null;

        /// <summary>
        /// Comments to save, both updated existing ones and new ones keyed by GUID.
        /// </summary>
        private List<Commentaire> lstCommentaireNAV = null;

        /// <summary>
        /// Document numbers read from the optional deletion file; the save worker removes orders
        /// starting with "CV" and quotes starting with "DV".
        /// </summary>
        private List<string> lstDeleteSalesHeader = null;


        /// <summary>
        /// Fetches the full or the partial archive, depending on MajComplete, into a fixed local
        /// path that UnarchiveFichierMAJ reads next. It runs on a worker thread, so any UI change
        /// has to go through the window's dispatcher.
        /// </summary>
        private void DownloadFichierMAJ()
        {
            string NomFichier;
            // The local file name is the same in both modes, so a partial download overwrites a
            // previous full one.
            if (MajComplete)
            {
                NomFichier = "ExportNAVComplet.zip";
            }
            else
            {
                NomFichier = "ExportNAVPartiel.zip";
            }
            try
            {
                using (var ftp = new FtpClient("ftp.cluster010.ovh.net"))
                {
                    ftp.Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD");

                    ftp.Connect();

                    // The first argument is the local destination and the second is the remote
                    // path on the server.
                    ftp.DownloadFile(@"C:\ExportNAV\ExportNAV.zip", @"/www/ExportNAV/" + NomFichier);

                    ftp.Disconnect();
                }
            }
            catch (Exception e)
            {
                // This catch runs on the worker thread, so the window's controls are updated
                // through Dispatcher.Invoke, which waits until the UI thread has applied the
                // change.
                setting.Dispatcher.Invoke(() =>
                {
                    setting.imgGridDownloadChargement.Visibility = Visibility.Hidden;
                    setting.imgGridDownloadRefuse.Visibility = Visibility.Visible;
                    setting.lblInfoGridTelechargementEtDecompression.Content = "Impossible de télécharger le fichier.";
                });
                // Rethrowing puts the exception in e.Error for the completion handler, which then
                // sets MajEnErreur and stops the chain before any parser runs.
                throw;
            }
        }

        /// <summary>
        /// Extracts every archive entry into the Files folder with the archive password, then
        /// copies the order and quote images into the application's image folders, replacing files
        /// of the same name.
        /// </summary>
        private void UnarchiveFichierMAJ()
        {
            using (ZipFile zip = new ZipFile(@"C:\ExportNAV\ExportNAV.zip"))
            {
                zip.Password = "ZIP_PASSWORD";
                // GetFullPath keeps the trailing separator, so the StartsWith test below only
                // accepts paths inside the Files folder itself.
                string dossierExtraction = Path.GetFullPath(@"C:\ExportNAV\Files\");
                foreach (ZipEntry entry in zip)
                {
                    // Combining the entry name with the folder and normalising it resolves any
                    // ".." segments before the check.
                    string cheminEntree = Path.GetFullPath(Path.Combine(dossierExtraction, entry.FileName));
                    // For example, an entry named "..\x.csv" resolves to C:\ExportNAV\x.csv, which
                    // does not start with C:\ExportNAV\Files\, so the whole extraction stops with
                    // an IOException and the download worker fails.
                    if (!cheminEntree.StartsWith(dossierExtraction, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("Chemin d'archive invalide : " + entry.FileName);
                    }
                    // Existing files are overwritten without prompting; MAJ has already deleted
                    // the Files folder, so only files from this archive end up there.
                    entry.Extract(dossierExtraction, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            // Directory.GetFiles throws if the Images\Commandes folder is missing from the
            // archive, which fails the download worker.
            foreach (string fichier in Directory.GetFiles(@"C:\ExportNAV\Files\Images\Commandes\"))
            {
                // The last segment of a backslash split is the file name, e.g.
                // C:\ExportNAV\Files\Images\Commandes\a.png gives a.png; true allows overwriting.
                File.Copy(fichier, @"C:\Data\MELREZOCommercial\Images\Commandes\" + fichier.Split('\\')[fichier.Split('\\').Length - 1], true);
            }
            foreach (string fichier in Directory.GetFiles(@"C:\ExportNAV\Files\Images\Devis\"))
            {
                File.Copy(fichier, @"C:\Data\MELREZOCommercial\Images\Devis\" + fichier.Split('\\')[fichier.Split('\\').Length - 1], true);
            }
        }

        /// <summary>
        /// Builds lstClientNAV from Client.csv, one client per line, with 19 fields in a fixed
        /// column order. Every other parser depends on this list, so it has to run, and finish,
        /// first.
        /// </summary>
        private void DecryptCSVClientFile()
        {
            // In partial mode the existing clients are loaded from the database so that lines can
            // update them instead of creating duplicates.
            if (MajComplete)
            {
                lstClientNAV = new List<Client>();
            }
            else
            {
                lstClientNAV = MappingClient.getAllClient(true, true);
            }
            int i = 0;
            FileInfo fileInfoClient = new FileInfo(@"C:\ExportNAV\Files\Client.csv");
            // Estimates the line count by assuming about 150 bytes per line, using integer
            // division of the length: a 30,000-byte file gives 200, so after 50 lines progress is
            // 50 / 200 * 100 = 25%.
            double count = fileInfoClient.Length / 150;
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\Client.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string clientCSV = sr.ReadLine();
                    Client client;
                    if (MajComplete)
                    {
                        client = new Client();
                    }
                    else {
                        // Column 0 is the client code used as the match key; a code absent from
                        // the database produces a new client.
                        client = lstClientNAV.FirstOrDefault(c => c.Code == clientCSV.Split(';')[0]);
                        if (client == null)
                        {
                            client = new Client();
                        }
                    }
                    
                    client.Code = clientCSV.Split(';')[0];
                    client.CodeClient = clientCSV.Split(';')[1];
                    client.Name = clientCSV.Split(';')[2];
                    client.Name2 = clientCSV.Split(';')[3];
                    client.CodeVendeur = clientCSV.Split(';')[4];
                    client.Telephone = clientCSV.Split(';')[5];
                    client.Fax = clientCSV.Split(';')[6];
                    client.Mail = clientCSV.Split(';')[7];
                    client.RemiseChassis = decimal.Parse(clientCSV.Split(';')[8]);
                    client.RemiseTarif = decimal.Parse(clientCSV.Split(';')[9]);
                    client.ConditionPaiement = clientCSV.Split(';')[10];
                    client.ModeReglement = clientCSV.Split(';')[11];
                    client.AssuranceCredit = decimal.Parse(clientCSV.Split(';')[12]);
                    // Flags are true only for the exact text "1"; any other value, including an
                    // empty one, gives false.
                    client.IsClient = clientCSV.Split(';')[13] == "1" ? true : false;
                    client.SecteurLivraison = clientCSV.Split(';')[14];
                    client.AccesConfigurateur = clientCSV.Split(';')[15] == "1" ? true : false;
                    client.AccesHerculePro = clientCSV.Split(';')[16] == "1" ? true : false;
                    client.AccesProDevis = clientCSV.Split(';')[17] == "1" ? true : false;
                    client.AccesTarifPapier = clientCSV.Split(';')[18] == "1" ? true : false;

                    // An Id of 0 marks a client not loaded from the database, which is then added
                    // to the list; a matched client is already in it.
                    if (client.Id == 0)
                    {
                        lstClientNAV.Add(client);
                    }
                    i++;
                    // The percentage is an estimate from the byte-based count and is passed to the
                    // UI thread through ProgressChanged.
                    bgWorkerClient.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Reads Contact.csv and attaches each contact to the client whose code is in column 5.
        /// Lines whose client code is not in lstClientNAV are parsed but then dropped.
        /// </summary>
        private void DecryptCSVContactFile()
        {
            // Always starts empty, even in partial mode; existing contacts are found through each
            // client's LstContact instead.
            lstContactNAV = new List<Contact>();
            int i = 0;
            FileInfo fileInfoContact = new FileInfo(@"C:\ExportNAV\Files\Contact.csv");
            // Same estimate as the client file, assuming about 90 bytes per contact line.
            double count = fileInfoContact.Length / 90;
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\Contact.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string contactCSV = sr.ReadLine();

                    // Searches the clients built by DecryptCSVClientFile, so this worker must not
                    // start before that list is filled.
                    Client client = lstClientNAV.FirstOrDefault(c => c.Code == contactCSV.Split(';')[5]);

                    Contact contact;
                    if (MajComplete)
                    {
                        contact = new Contact();
                    }
                    else
                    {
                        // In partial mode an existing contact is matched by its code within its
                        // client; with no client, the null-conditional gives null and a new
                        // contact is made.
                        contact = client?.LstContact.FirstOrDefault(c => c.Code == contactCSV.Split(';')[0]);
                        if (contact == null)
                        {
                            contact = new Contact();
                        }
                    }
                    
                    contact.Code = contactCSV.Split(';')[0];
                    contact.Name = contactCSV.Split(';')[1];
                    contact.Phone = contactCSV.Split(';')[2];
                    contact.PortablePhone = contactCSV.Split(';')[3];
                    contact.Mail = contactCSV.Split(';')[4];
                    // Only contacts with a known client are linked and kept; the others are
                    // discarded.
                    if (client != null)
                    {
                        contact.Client = client;

                        if (contact.Id == 0)
                        {
                            client.LstContact.Add(contact);
                        }
                        lstContactNAV.Add(contact);
                    }
                    i++;
                    bgWorkerContact.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Reads ClientAdresse.csv and attaches each address to the client whose code is in column
        /// 10; addresses go into no list of their own and are saved only through their client.
        /// </summary>
        private void DecryptCSVAdresseClientFile()
        {
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\ClientAdresse.csv"))
            {
                int i = 0;
                FileInfo fileInfoClientAdresse = new FileInfo(@"C:\ExportNAV\Files\ClientAdresse.csv");
                double count = fileInfoClientAdresse.Length / 97;
                while (sr.Peek() > -1)
                {
                    string clientAdresseCSV = sr.ReadLine();
                    // A line whose client code is unknown is parsed and then lost, because nothing
                    // refers to it afterwards.
                    Client client = lstClientNAV.FirstOrDefault(c => c.Code == clientAdresseCSV.Split(';')[10]);
                    AdresseClient adresseClient;
                    if (MajComplete)
                    {
                        adresseClient = new AdresseClient();
                    }
                    else {
                        adresseClient = client?.LstAdresseClient.FirstOrDefault(a => a.Code == clientAdresseCSV.Split(';')[0]);
                        if (adresseClient == null)
                        {
                            adresseClient = new AdresseClient();
                        }
                    }
                    
                    adresseClient.Code = clientAdresseCSV.Split(';')[0];
                    adresseClient.Addr1 = clientAdresseCSV.Split(';')[1];
                    adresseClient.Addr2 = clientAdresseCSV.Split(';')[2];
                    adresseClient.PostCode = clientAdresseCSV.Split(';')[3];
                    adresseClient.City = clientAdresseCSV.Split(';')[4];
                    adresseClient.AddresseSurFicheClient = clientAdresseCSV.Split(';')[5] == "1" ? true : false;
                    adresseClient.Telephone = clientAdresseCSV.Split(';')[6];
                    adresseClient.Fax = clientAdresseCSV.Split(';')[7];
                    adresseClient.Mail = clientAdresseCSV.Split(';')[8];
                    adresseClient.AdresseParDefautLivraison = clientAdresseCSV.Split(';')[9] == "1" ? true : false;
                    // New addresses are added to the client's collection; matched ones are already
                    // in it and were updated in place above.
                    if (client != null)
                    {
                        adresseClient.Client = client;

                        if (adresseClient.Id == 0)
                        {
                            client.LstAdresseClient.Add(adresseClient);
                        }
                    }
                    i++;
                    bgWorkerAdresseClient.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Parses Commande.csv, then CommandeLigne.csv. Orders are attached to clients by column 1
        /// and collected in lstCommandeNAV, and each line is then attached to its order by number,
        /// so the header file has to be read first.
        /// </summary>
        private void DecryptCSVCommandeFile()
        {
            lstCommandeNAV = new List<Commande>();
            int i = 0;
            FileInfo fileInfoCommande = new FileInfo(@"C:\ExportNAV\Files\Commande.csv");
            FileInfo fileInfoCommandeLigne = new FileInfo(@"C:\ExportNAV\Files\CommandeLigne.csv");
            // One counter covers both files: e.g. 33,000 bytes / 330 + 45,000 bytes / 450 = 100 +
            // 100 = 200 expected lines, so progress reaches about 50% at the end of the header
            // file.
            double count = fileInfoCommande.Length / 330 + fileInfoCommandeLigne.Length / 450;

            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\Commande.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string commandeCSV = sr.ReadLine();
                    Client client = lstClientNAV.FirstOrDefault(c => c.Code == commandeCSV.Split(';')[1]);
                    Commande commande;
                    if (MajComplete)
                    {
                        commande = new Commande();
                    }
                    else {
                        // In partial mode an order is matched by its number (column 2) within its
                        // client's orders.
                        commande = client?.LstCommandeClient.FirstOrDefault(c => c.No == commandeCSV.Split(';')[2]);
                        if (commande == null)
                        {
                            commande = new Commande();
                        }
                    }
                    // Column 0 is the status code; a value matching none of these cases leaves
                    // Statut at its current value.
                    switch (commandeCSV.Split(';')[0])
                    {
                        case "ATTENTE48H": commande.Statut = StatutCommande.ATTENTE48H; break;
                        case "ECSAISIE": commande.Statut = StatutCommande.ECSAISIE; break;
                        case "ENVOYCLIENT": commande.Statut = StatutCommande.ENVOYCLIENT; break;
                        case "FACTURE": commande.Statut = StatutCommande.FACTURE; break;
                        case "LANCE": commande.Statut = StatutCommande.LANCE; break;
                        case "LIVRE": commande.Statut = StatutCommande.LIVRE; break;
                    }
                    commande.No = commandeCSV.Split(';')[2];
                    commande.DateCommande = DateTime.Parse(commandeCSV.Split(';')[3]);
                    commande.NoProjet = commandeCSV.Split(';')[4];
                    commande.LivraisonSurChantier = commandeCSV.Split(';')[5] == "1" ? true : false;
                    commande.ModeLivraison = commandeCSV.Split(';')[6];
                    commande.DateLivraison = DateTime.Parse(commandeCSV.Split(';')[7]);
                    commande.Reference = commandeCSV.Split(';')[8];
                    commande.ContactInterne = commandeCSV.Split(';')[9];

                    commande.NomLivraison = commandeCSV.Split(';')[10];
                    commande.Addr1Livraison = commandeCSV.Split(';')[11];
                    commande.Addr2Livraison = commandeCSV.Split(';')[12];
                    commande.CodePostalLivraison = commandeCSV.Split(';')[13];
                    commande.VilleLivraison = commandeCSV.Split(';')[14];
                    commande.TelephoneLivraison = commandeCSV.Split(';')[15];
                    commande.FaxLivraison = commandeCSV.Split(';')[16];
                    commande.MailLivraison = commandeCSV.Split(';')[17];

                    commande.NomFacturation = commandeCSV.Split(';')[18];
                    commande.Addr1Facturation = commandeCSV.Split(';')[19];
                    commande.Addr2Facturation = commandeCSV.Split(';')[20];
                    commande.CodePostalFacturation = commandeCSV.Split(';')[21];
                    commande.VilleFacturation = commandeCSV.Split(';')[22];
                    commande.TelephoneFacturation = commandeCSV.Split(';')[23];
                    commande.FaxFacturation = commandeCSV.Split(';')[24];
                    commande.MailFacturation = commandeCSV.Split(';')[25];

                    commande.ContactClient = commandeCSV.Split(';')[26];
                    commande.Escompte = decimal.Parse(commandeCSV.Split(';')[27]);
                    commande.MontantTotalHT = decimal.Parse(commandeCSV.Split(';')[28]);
                    commande.CodeVendeur = commandeCSV.Split(';')[29];

                    if (client != null)
                    {
                        commande.Client = client;
                        commande.NomClient = client.Name;

                        if (commande.Id == 0)
                        {
                            client.LstCommandeClient.Add(commande);
                        }

                        lstCommandeNAV.Add(commande);
                    }
                    i++;
                    bgWorkerCommande.ReportProgress((int)(i / count * 100));
                }
            }
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\CommandeLigne.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string commandeLigneCSV = sr.ReadLine();
                    // Column 0 holds the order number; only orders parsed in this run with a known
                    // client can receive lines.
                    Commande commande = lstCommandeNAV.FirstOrDefault(c => c.No == commandeLigneCSV.Split(';')[0]);
                    CommandeLigne commandeLigne;
                    if (MajComplete)
                    {
                        commandeLigne = new CommandeLigne();
                    }
                    else {
                        // Lines are matched by their line number within the order; int.Parse
                        // throws on a non-numeric value, which fails the whole order worker.
                        commandeLigne = commande?.LstCommandeLigne.FirstOrDefault(l => l.No_Line == int.Parse(commandeLigneCSV.Split(';')[1]));
                        if (commandeLigne == null)
                        {
                            commandeLigne = new CommandeLigne();
                        }
                    }
                    
                    commandeLigne.No_Line = int.Parse(commandeLigneCSV.Split(';')[1]);
                    commandeLigne.Repere = commandeLigneCSV.Split(';')[2];
                    commandeLigne.Produit = commandeLigneCSV.Split(';')[3];
                    commandeLigne.Largeur = int.Parse(commandeLigneCSV.Split(';')[4]);
                    commandeLigne.Longueur = int.Parse(commandeLigneCSV.Split(';')[5]);
                    commandeLigne.Quantite = int.Parse(commandeLigneCSV.Split(';')[6]);
                    commandeLigne.MontantUnitaireHT = decimal.Parse(commandeLigneCSV.Split(';')[7]);
                    // The pipe character stands for a line break in the export and is turned back
                    // into CRLF here.
                    commandeLigne.Description = commandeLigneCSV.Split(';')[8].Replace("|", "\r\n");
                    commandeLigne.LienImageChassis = commandeLigneCSV.Split(';')[9];
                    if (commande != null)
                    {
                        commandeLigne.Commande = commande;
                        if (commandeLigne.Id == 0)
                        {
                            commande.LstCommandeLigne.Add(commandeLigne);
                        }
                    }
                    // i keeps counting from the header pass, so the percentage continues from
                    // where the order file left off.
                    i++;
                    bgWorkerCommande.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Same two-pass process as DecryptCSVCommandeFile, applied to quotes and quote lines, with
        /// the quote's own status codes.
        /// </summary>
        private void DecryptCSVDevisFile()
        {
            lstDevisNAV = new List<Devis>();
            int i = 0;
            FileInfo fileInfoDevis = new FileInfo(@"C:\ExportNAV\Files\Devis.csv");
            FileInfo fileInfoDevisLigne = new FileInfo(@"C:\ExportNAV\Files\DevisLigne.csv");
            // For example, 66,000 / 330 + 46,000 / 460 = 200 + 100 = 300 expected lines shared by
            // both passes.
            double count = fileInfoDevis.Length / 330 + fileInfoDevisLigne.Length / 460;

            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\Devis.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string devisCSV = sr.ReadLine();
                    Client client = lstClientNAV.FirstOrDefault(c => c.Code == devisCSV.Split(';')[1]);
                    Devis devis;
                    if (MajComplete)
                    {
                        devis = new Devis();
                    }
                    else {
                        // In partial mode a quote is matched by its number within the client's
                        // quotes; otherwise a new one is made.
                        devis = client?.LstDevisClient.FirstOrDefault(d => d.No == devisCSV.Split(';')[2]);
                        if (devis == null)
                        {
                            devis = new Devis();
                        }
                    }
                    
                    // Unknown status codes leave Statut unchanged.
                    switch (devisCSV.Split(';')[0])
                    {
                        case "ECSAISIE": devis.Statut = StatutDevis.ECSAISIE; break;
                        case "COMCLIENT": devis.Statut = StatutDevis.COMCLIENT; break;
                        case "PERDU": devis.Statut = StatutDevis.PERDU; break;
                        case "ENCMD": devis.Statut = StatutDevis.ENCMD; break;
                    }
                    devis.No = devisCSV.Split(';')[2];
                    devis.DateDevis = DateTime.Parse(devisCSV.Split(';')[3]);
                    devis.NoProjet = devisCSV.Split(';')[4];
                    devis.LivraisonSurChantier = devisCSV.Split(';')[5] == "1" ? true : false;
                    devis.ModeLivraison = devisCSV.Split(';')[6];
                    devis.DateLivraison = DateTime.Parse(devisCSV.Split(';')[7]);
                    devis.Reference = devisCSV.Split(';')[8];
                    devis.ContactInterne = devisCSV.Split(';')[9];

                    devis.NomLivraison = devisCSV.Split(';')[10];
                    devis.Addr1Livraison = devisCSV.Split(';')[11];
                    devis.Addr2Livraison = devisCSV.Split(';')[12];
                    devis.CodePostalLivraison = devisCSV.Split(';')[13];
                    devis.VilleLivraison = devisCSV.Split(';')[14];
                    devis.TelephoneLivraison = devisCSV.Split(';')[15];
                    devis.FaxLivraison = devisCSV.Split(';')[16];
                    devis.MailLivraison = devisCSV.Split(';')[17];

                    devis.NomFacturation = devisCSV.Split(';')[18];
                    devis.Addr1Facturation = devisCSV.Split(';')[19];
                    devis.Addr2Facturation = devisCSV.Split(';')[20];
                    devis.CodePostalFacturation = devisCSV.Split(';')[21];
                    devis.VilleFacturation = devisCSV.Split(';')[22];
                    devis.TelephoneFacturation = devisCSV.Split(';')[23];
                    devis.FaxFacturation = devisCSV.Split(';')[24];
                    devis.MailFacturation = devisCSV.Split(';')[25];

                    devis.ContactClient = devisCSV.Split(';')[26];
                    devis.Escompte = decimal.Parse(devisCSV.Split(';')[27]);
                    devis.MontantTotalHT = decimal.Parse(devisCSV.Split(';')[28]);
                    devis.CodeVendeur = devisCSV.Split(';')[29];

                    if (client != null)
                    {
                        devis.Client = client;
                        devis.NomClient = client.Name;

                        if (devis.Id == 0)
                        {
                            client.LstDevisClient.Add(devis);
                        }
                        lstDevisNAV.Add(devis);
                    }
                    i++;
                    bgWorkerDevis.ReportProgress((int)(i / count * 100));
                }
            }
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\DevisLigne.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string devisLigneCSV = sr.ReadLine();
                    // Lines look up their quote only among quotes parsed in this run with a known
                    // client.
                    Devis devis = lstDevisNAV.FirstOrDefault(c => c.No == devisLigneCSV.Split(';')[0]);
                    DevisLigne devisLigne;
                    if (MajComplete)
                    {
                        devisLigne = new DevisLigne();
                    }
                    else
                    {
                        devisLigne = devis?.LstDevisLigne.FirstOrDefault(l => l.No_Line == int.Parse(devisLigneCSV.Split(';')[1]));
                        if (devisLigne == null)
                        {
                            devisLigne = new DevisLigne();
                        }
                    }
                    
                    devisLigne.No_Line = int.Parse(devisLigneCSV.Split(';')[1]);
                    devisLigne.Repere = devisLigneCSV.Split(';')[2];
                    devisLigne.Produit = devisLigneCSV.Split(';')[3];
                    devisLigne.Largeur = int.Parse(devisLigneCSV.Split(';')[4]);
                    devisLigne.Longueur = int.Parse(devisLigneCSV.Split(';')[5]);
                    devisLigne.Quantite = int.Parse(devisLigneCSV.Split(';')[6]);
                    devisLigne.MontantUnitaireHT = decimal.Parse(devisLigneCSV.Split(';')[7]);
                    devisLigne.Description = devisLigneCSV.Split(';')[8].Replace("|", "\r\n");
                    devisLigne.LienImageChassis = devisLigneCSV.Split(';')[9];
                    if (devis != null)
                    {
                        devisLigne.Devis = devis;
                        if (devisLigne.Id == 0)
                        {
                            devis.LstDevisLigne.Add(devisLigne);
                        }
                    }
                    i++;
                    bgWorkerDevis.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Builds lstCommentaireNAV from Commentaire.csv, keyed by the GUID in column 0. Unlike the
        /// other parsers, it matches against the database in both modes and does not depend on the
        /// client list.
        /// </summary>
        private void DecryptCSVCommentaireFile()
        {
            lstCommentaireNAV = new List<Commentaire>();
            // Loaded even in full mode, and comments are not among the tables emptied before
            // saving, so existing comments are updated rather than duplicated.
            List<Commentaire> lstCommentaireBDD = MappingCommentaire.getAllCommentaire();
            int i = 0;
            FileInfo fileInfoCommentaire = new FileInfo(@"C:\ExportNAV\Files\Commentaire.csv");
            double count = fileInfoCommentaire.Length / 110;
            using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\Commentaire.csv"))
            {
                while (sr.Peek() > -1)
                {
                    string commentaireCSV = sr.ReadLine();
                    // new Guid throws a FormatException on text that is not a GUID, which ends
                    // this worker with an error.
                    Commentaire commentaire = lstCommentaireBDD.FirstOrDefault(c => c.GUID == new Guid(commentaireCSV.Split(';')[0]));
                    if (commentaire == null)
                    {
                        commentaire = new Commentaire();
                        commentaire.GUID = new Guid(commentaireCSV.Split(';')[0]);
                    }                    
                    commentaire.NoDocument = commentaireCSV.Split(';')[1];
                    commentaire.Text = commentaireCSV.Split(';')[2];
                    commentaire.Date = DateTime.Parse(commentaireCSV.Split(';')[3]);
                    commentaire.CanalCom = commentaireCSV.Split(';')[4];
                    commentaire.ContactClient = commentaireCSV.Split(';')[5];
                    commentaire.ContactInterne = commentaireCSV.Split(';')[6];
                    lstCommentaireNAV.Add(commentaire);
                    i++;
                    bgWorkerCommentaire.ReportProgress((int)(i / count * 100));
                }
            }
        }

        /// <summary>
        /// Reads the optional deletion file and keeps column 1 of each line, the number of a
        /// document to remove.
        /// </summary>
        private void DecryptCSVDeleteSalesHeaderFile()
        {
            lstDeleteSalesHeader = new List<string>(); 
            // The file can be missing from the archive, in which case the list stays empty and no
            // deletion happens.
            if (File.Exists(@"C:\ExportNAV\Files\DeleteSalesHeader.csv"))
            {
                using (StreamReader sr = new StreamReader(@"C:\ExportNAV\Files\DeleteSalesHeader.csv"))
                {
                    while (sr.Peek() > -1)
                    {
                        string deleteCSV = sr.ReadLine();                        
                        // Every line needs at least two fields; otherwise indexing throws and the
                        // order worker fails.
                        lstDeleteSalesHeader.Add(deleteCSV.Split(';')[1]);
                    }
                }
            }      
        }

        /// <summary>
        /// Entry point that starts an update run and returns at once; the work goes on in the
        /// workers. It changes the window's controls directly, so it has to be called on the thread
        /// that owns them. It returns false only when there is no internet connection; later
        /// failures are shown on the window.
        /// </summary>
        public static bool MAJ(Settings setting, bool complete)
        {
            bool result = true;
            MiseAJourBDD majBDD = new MiseAJourBDD();
            majBDD.MajComplete = complete;
            // Removes files left by an earlier run, so the parsers cannot read stale data if
            // extraction fails partway.
            if (System.IO.Directory.Exists(@"C:\ExportNAV\Files"))
            {
                Directory.Delete(@"C:\ExportNAV\Files", true);
            }
            majBDD.setting = setting;
            majBDD.setting.gridTelechargementEtDecompression.Visibility = Visibility.Visible;
            // Without a connection, nothing is started and the buttons stay enabled.
            if (!CheckForInternetConnection())
            {
                result = false;
                majBDD.setting.imgGridDownloadChargement.Visibility = Visibility.Hidden;
                majBDD.setting.imgGridDownloadRefuse.Visibility = Visibility.Visible;
                majBDD.setting.lblInfoGridTelechargementEtDecompression.Content = "Aucune connexion internet.";
            }
            else
            {
                majBDD.setting.lblInfoGridTelechargementEtDecompression.Content = "Téléchargement du fichier ...";
                majBDD.setting.btnMAJ.IsEnabled = false;
                majBDD.setting.btnMAJPartial.IsEnabled = false;
                // The download worker is started before the other workers are created; its
                // completion handler is posted back to this thread and runs after MAJ returns, by
                // which time bgWorkerClient exists.
                majBDD.bgWorkerDownloadAndUnArchive = new BackgroundWorker();
                majBDD.bgWorkerDownloadAndUnArchive.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_DownloadAndUnArchive);
                majBDD.bgWorkerDownloadAndUnArchive.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_DownloadAndUnArchive);
                majBDD.bgWorkerDownloadAndUnArchive.WorkerSupportsCancellation = false;
                majBDD.bgWorkerDownloadAndUnArchive.WorkerReportsProgress = true;
                majBDD.bgWorkerDownloadAndUnArchive.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_DownloadAndUnArchive);
                majBDD.bgWorkerDownloadAndUnArchive.RunWorkerAsync();
                // The parser workers are only configured here; they are started by completion
                // handlers further down the chain.
                majBDD.bgWorkerClient = new BackgroundWorker();
                majBDD.bgWorkerClient.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_Client);
                majBDD.bgWorkerClient.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_Client);
                majBDD.bgWorkerClient.WorkerSupportsCancellation = false;
                majBDD.bgWorkerClient.WorkerReportsProgress = true;
                majBDD.bgWorkerClient.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_Client);
                majBDD.bgWorkerAdresseClient = new BackgroundWorker();
                majBDD.bgWorkerAdresseClient.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_AdresseClient);
                majBDD.bgWorkerAdresseClient.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_AdresseClient);
                majBDD.bgWorkerAdresseClient.WorkerSupportsCancellation = false;
                majBDD.bgWorkerAdresseClient.WorkerReportsProgress = true;
                majBDD.bgWorkerAdresseClient.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_AdresseClient);
                majBDD.bgWorkerContact = new BackgroundWorker();
                majBDD.bgWorkerContact.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_Contact);
                majBDD.bgWorkerContact.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_Contact);
                majBDD.bgWorkerContact.WorkerSupportsCancellation = false;
                majBDD.bgWorkerContact.WorkerReportsProgress = true;
                majBDD.bgWorkerContact.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_Contact);
                majBDD.bgWorkerCommande = new BackgroundWorker();
                majBDD.bgWorkerCommande.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_Commande);
                majBDD.bgWorkerCommande.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_Commande);
                majBDD.bgWorkerCommande.WorkerSupportsCancellation = false;
                majBDD.bgWorkerCommande.WorkerReportsProgress = true;
                majBDD.bgWorkerCommande.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_Commande);
                majBDD.bgWorkerDevis = new BackgroundWorker();
                majBDD.bgWorkerDevis.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_Devis);
                majBDD.bgWorkerDevis.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_Devis);
                majBDD.bgWorkerDevis.WorkerSupportsCancellation = false;
                majBDD.bgWorkerDevis.WorkerReportsProgress = true;
                majBDD.bgWorkerDevis.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_Devis);
                majBDD.bgWorkerCommentaire = new BackgroundWorker();
                majBDD.bgWorkerCommentaire.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_Commentaire);
                majBDD.bgWorkerCommentaire.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_Commentaire);
                majBDD.bgWorkerCommentaire.WorkerSupportsCancellation = false;
                majBDD.bgWorkerCommentaire.WorkerReportsProgress = true;
                majBDD.bgWorkerCommentaire.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_Commentaire);
                // The save worker has no dependency-based start; it waits by polling the
                // completion flags.
                majBDD.bgWorkerSaveToBDD = new BackgroundWorker();
                majBDD.bgWorkerSaveToBDD.RunWorkerCompleted += new RunWorkerCompletedEventHandler(majBDD.BgWorker_RunWorkerCompleted_SaveToBdd);
                majBDD.bgWorkerSaveToBDD.ProgressChanged += new ProgressChangedEventHandler(majBDD.BgWorker_ProgressChanged_SaveToBdd);
                majBDD.bgWorkerSaveToBDD.WorkerSupportsCancellation = false;
                majBDD.bgWorkerSaveToBDD.WorkerReportsProgress = true;
                majBDD.bgWorkerSaveToBDD.DoWork += new DoWorkEventHandler(majBDD.BgWorker_DoWork_SaveToBdd);
                // Started immediately, so one thread-pool thread sleeps in a loop for as long as
                // the download and parsing take.
                majBDD.bgWorkerSaveToBDD.RunWorkerAsync();
            }
            // True means the run was started, not that the update succeeded.
            return result;

        }

        /// <summary>
        /// Each DoWork sets Result to 0 on success; an exception leaves Result unset and puts the
        /// exception in e.Error.
        /// </summary>
        void BgWorker_DoWork_Client(object sender, DoWorkEventArgs e)
        {
            DecryptCSVClientFile();
            e.Result = 0;
        }

        /// <summary>
        /// Download and extraction run in sequence on the same worker, so extraction always reads
        /// the file just downloaded.
        /// </summary>
        void BgWorker_DoWork_DownloadAndUnArchive(object sender, DoWorkEventArgs e)
        {
            DownloadFichierMAJ();
            // 50 tells the progress handler that the download is done and extraction is starting.
            bgWorkerDownloadAndUnArchive.ReportProgress(50);
            UnarchiveFichierMAJ();
            e.Result = 0;
        }

        void BgWorker_DoWork_AdresseClient(object sender, DoWorkEventArgs e)
        {
            DecryptCSVAdresseClientFile();
            e.Result = 0;
        }

        void BgWorker_DoWork_Contact(object sender, DoWorkEventArgs e)
        {
            DecryptCSVContactFile();
            e.Result = 0;
        }

        void BgWorker_DoWork_Commande(object sender, DoWorkEventArgs e)
        {
            DecryptCSVCommandeFile();
            // The deletion file is read by the order worker, so lstDeleteSalesHeader is ready once
            // bgWorkerCommandeFinished is set.
            DecryptCSVDeleteSalesHeaderFile();
            e.Result = 0;
        }

        void BgWorker_DoWork_Devis(object sender, DoWorkEventArgs e)
        {
            DecryptCSVDevisFile();
            e.Result = 0;
        }

        void BgWorker_DoWork_Commentaire(object sender, DoWorkEventArgs e)
        {
            DecryptCSVCommentaireFile();
            e.Result = 0;
        }

        /// <summary>
        /// Waits until every parser has finished or the run has failed, then writes everything to
        /// the database. In full mode the tables are emptied first, each in its own transaction;
        /// the client graph is then saved, followed by the comments and the listed deletions.
        /// </summary>
        void BgWorker_DoWork_SaveToBdd(object sender, DoWorkEventArgs e)
        {
            // Polls every five seconds; workers other than the client one set their flag even when
            // they fail, so a failed address, contact, order, quote or comment parse still lets
            // saving go ahead with what was parsed.
            while (!MajEnErreur && (!bgWorkerAdresseClientFinished || !bgWorkerClientFinished || !bgWorkerCommandeFinished || !bgWorkerDevisFinished || !bgWorkerContactFinished || !bgWorkerCommentaireFinished))
            {
                System.Threading.Thread.Sleep(5000);
            }
            // Result 1 makes the completion handler show the error message.
            if (MajEnErreur)
            {
                e.Result = 1;
                return;
            }
            // The value only signals that saving has begun, so the window can switch back to the
            // download panel.
            bgWorkerSaveToBDD.ReportProgress(1);
            // Child tables are emptied before the tables they belong to: contacts and addresses,
            // order lines before orders, quote lines before quotes, and clients last.
            if (MajComplete) {
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingClient.DeleteAllContact();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingClient.DeleteAllAdresseClient();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingCommandeLigne.DeleteAllCommandeLigne();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingCommande.DeleteAllCommande();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingDevisLigne.DeleteAllDevisLigne();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingDevis.DeleteAllDevis();
                    transaction.Commit();
                }
                using (ITransaction transaction = NHibernateHelper.Session.BeginTransaction())
                {
                    MappingClient.DeleteAllClient();
                    transaction.Commit();
                }
            }           
            // Saves clients together with the contacts, addresses, orders, quotes and lines
            // attached to their collections, since the parsers reached those objects only through
            // their client.
            MappingClient.AddOrUpdateLstClient(lstClientNAV);
            // Comments are saved separately because they are not attached to any client.
            MappingCommentaire.AddOrUpdateLstCommentaire(lstCommentaireNAV);
            // Deletions run after the save, so a document that appears both in the export and in
            // the deletion file ends up removed.
            foreach(string noPiece in lstDeleteSalesHeader)
            {
                // The number's prefix selects the document type: "CV" for orders, "DV" for quotes;
                // any other prefix is ignored.
                if(noPiece.StartsWith("CV"))
                {
                    Commande commande = MappingCommande.getCommandeByNo(noPiece, false);
                    if (commande != null)
                    {
                        //Suppression du commande
                        Client client = MappingClient.getClientByCode(commande.Client.Code, true);
                        // The order is removed from its client's collection and the client is
                        // saved, instead of the order being deleted directly.
                        client.LstCommandeClient.Remove(commande);
                        MappingClient.AddOrUpdateClient(client);
                    }                    
                }else if (noPiece.StartsWith("DV"))
                {
                    Devis devis = MappingDevis.getDevisByNo(noPiece, false);
                    if (devis != null)
                    {
                        //Suppression du devis
                        Client client = MappingClient.getClientByCode(devis.Client.Code, true);
                        client.LstDevisClient.Remove(devis);
                        MappingClient.AddOrUpdateClient(client);
                    }                    
                }
            }
            
            e.Result = 0;
        }

        /// <summary>
        /// Runs on the UI thread once saving ends, and re-enables both update buttons whatever the
        /// outcome.
        /// </summary>
        void BgWorker_RunWorkerCompleted_SaveToBdd(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is checked first because reading e.Result when the worker threw raises an
            // exception.
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.imgGridDownloadChargement.Visibility = Visibility.Hidden;
                setting.imgGridDownloadValide.Visibility = Visibility.Visible;
                setting.lblInfoGridTelechargementEtDecompression.Content = "Mise à jour terminé avec succès.";
                setting.btnMAJ.IsEnabled = true;
                setting.btnMAJPartial.IsEnabled = true;
            }
            else
            {
                setting.imgGridDownloadChargement.Visibility = Visibility.Hidden;
                setting.imgGridDownloadRefuse.Visibility = Visibility.Visible;
                setting.lblInfoGridTelechargementEtDecompression.Content = "Mise à jour terminé avec erreurs.";
                setting.btnMAJ.IsEnabled = true;
                setting.btnMAJPartial.IsEnabled = true;
            }
        }

        /// <summary>
        /// On success, switches to the file-processing panel and starts the client parser, the next
        /// link of the chain.
        /// </summary>
        void BgWorker_RunWorkerCompleted_DownloadAndUnArchive(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.gridTelechargementEtDecompression.Visibility = Visibility.Hidden;
                setting.gridTraitementFichier.Visibility = Visibility.Visible;
                bgWorkerClient.RunWorkerAsync();
            }
            else
            {
                setting.imgGridDownloadChargement.Visibility = Visibility.Hidden;
                setting.imgGridDownloadRefuse.Visibility = Visibility.Visible;
                setting.lblInfoGridTelechargementEtDecompression.Content = "Mise à jour terminé avec erreurs.";
                // Without the client parser, no completion flag is ever set, so this flag is the
                // only thing that ends the waiting save worker.
                MajEnErreur = true;
            }
        }

        /// <summary>
        /// Shows the client parse result and, on success, starts the five parsers that depend on
        /// lstClientNAV.
        /// </summary>
        void BgWorker_RunWorkerCompleted_Client(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementClient.Visibility = Visibility.Hidden;
            setting.lblAvancementClient.Visibility = Visibility.Visible;
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementClient.Content = "Terminée avec succès";
                // These five start together and run in parallel, each adding objects to the shared
                // client collections.
                bgWorkerCommande.RunWorkerAsync();
                bgWorkerDevis.RunWorkerAsync();
                bgWorkerAdresseClient.RunWorkerAsync();
                bgWorkerContact.RunWorkerAsync();
                bgWorkerCommentaire.RunWorkerAsync();
                // Set only on success; on failure it stays false and MajEnErreur ends the wait
                // instead.
                bgWorkerClientFinished = true;
            }
            else
            {
                setting.lblAvancementClient.Content = "Terminée avec des erreurs";
                MajEnErreur = true;
            }
        }

        /// <summary>
        /// The flag is set whether or not parsing succeeded; the error only changes the label.
        /// </summary>
        void BgWorker_RunWorkerCompleted_AdresseClient(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementAdresseClient.Visibility = Visibility.Hidden;
            setting.lblAvancementAdresseClient.Visibility = Visibility.Visible;
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementAdresseClient.Content = "Terminée avec succès";
            }
            else
            {
                setting.lblAvancementAdresseClient.Content = "Terminée avec des erreurs";
            }
            // Set last, after the UI update, so the save worker sees it only once the label is
            // final.
            bgWorkerAdresseClientFinished = true;
        }

        void BgWorker_RunWorkerCompleted_Contact(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementContact.Visibility = Visibility.Hidden;
            setting.lblAvancementContact.Visibility = Visibility.Visible;
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementContact.Content = "Terminée avec succès";
            }
            else
            {
                setting.lblAvancementContact.Content = "Terminée avec des erreurs";
            }
            bgWorkerContactFinished = true;
        }

        void BgWorker_RunWorkerCompleted_Commande(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementCommande.Visibility = Visibility.Hidden;
            setting.lblAvancementCommande.Visibility = Visibility.Visible;
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementCommande.Content = "Terminée avec succès";
            }
            else
            {
                setting.lblAvancementCommande.Content = "Terminée avec des erreurs";
            }
            bgWorkerCommandeFinished = true;
        }

        void BgWorker_RunWorkerCompleted_Devis(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementDevis.Visibility = Visibility.Hidden;
            setting.lblAvancementDevis.Visibility = Visibility.Visible;
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementDevis.Content = "Terminée avec succès";
            }
            else
            {
                setting.lblAvancementDevis.Content = "Terminée avec des erreurs";
            }
            bgWorkerDevisFinished = true;
        }

        void BgWorker_RunWorkerCompleted_Commentaire(object sender, RunWorkerCompletedEventArgs e)
        {
            setting.progressBarAvancementCommentaire.Visibility = Visibility.Hidden;
            setting.lblAvancementCommentaire.Visibility = Visibility.Visible;            
            if (e.Error == null && (int)e.Result == 0)
            {
                setting.lblAvancementCommentaire.Content = "Terminée avec succès";
            }
            else
            {
                setting.lblAvancementCommentaire.Content = "Terminée avec des erreurs";
            }
            bgWorkerCommentaireFinished = true;
        }

        /// <summary>
        /// Shows the bar on its first report and sets it to the estimated percentage.
        /// </summary>
        void BgWorker_ProgressChanged_Client(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementClient.Visibility = Visibility.Visible;
            setting.progressBarAvancementClient.Value = e.ProgressPercentage; ;
        }

        /// <summary>
        /// Only 50 is sent by the download worker, and it switches the label to the extraction
        /// message.
        /// </summary>
        void BgWorker_ProgressChanged_DownloadAndUnArchive(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage >= 50)
            {
                setting.lblInfoGridTelechargementEtDecompression.Content = "Décompression du fichier ...";
            }
        }

        /// <summary>
        /// Called once with value 1 when saving starts; it hides the processing panel and shows the
        /// status grid with the saving message.
        /// </summary>
        void BgWorker_ProgressChanged_SaveToBdd(object sender, ProgressChangedEventArgs e)
        {
            setting.lblInfoGridTelechargementEtDecompression.Content = "Enregistrement en cours...";
            setting.gridTelechargementEtDecompression.Visibility = Visibility.Visible;
            setting.gridTraitementFichier.Visibility = Visibility.Hidden;
        }

        void BgWorker_ProgressChanged_AdresseClient(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementAdresseClient.Visibility = Visibility.Visible;
            setting.progressBarAvancementAdresseClient.Value = e.ProgressPercentage; ;
        }

        void BgWorker_ProgressChanged_Contact(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementContact.Visibility = Visibility.Visible;
            setting.progressBarAvancementContact.Value = e.ProgressPercentage; ;
        }

        void BgWorker_ProgressChanged_Commande(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementCommande.Visibility = Visibility.Visible;
            setting.progressBarAvancementCommande.Value = e.ProgressPercentage; ;
        }

        void BgWorker_ProgressChanged_Devis(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementDevis.Visibility = Visibility.Visible;
            setting.progressBarAvancementDevis.Value = e.ProgressPercentage; ;
        }

        void BgWorker_ProgressChanged_Commentaire(object sender, ProgressChangedEventArgs e)
        {
            setting.progressBarAvancementCommentaire.Visibility = Visibility.Visible;
            setting.progressBarAvancementCommentaire.Value = e.ProgressPercentage; ;
        }

        /// <summary>
        /// Deletes the files directly inside a folder but leaves subfolders and the folder itself;
        /// a missing folder is a no-op.
        /// </summary>
        private void SuppressionImage(string repertoire)
        {
            if (System.IO.Directory.Exists(repertoire))
            {
                string[] files = System.IO.Directory.EnumerateFiles(repertoire).ToArray();
                foreach (string file in files)
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Returns true if an HTTP request to a fixed public URL returns a response stream; any
        /// exception, including an HTTP error status, gives false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (var client = new WebClient())
                {
                    // Opening the stream is enough for the test; nothing is read from it and it is
                    // closed at once.
                    using (var stream = client.OpenRead("http://clients3.google.com/generate_204"))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // Every failure is reported as no connection, with no distinction between DNS,
                // timeout or HTTP errors.
                return false;
            }
        }
    }
}
