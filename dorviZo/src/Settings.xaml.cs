/*
 * Settings page with two update buttons. Each clears the status display, sets three progress bars
 * to a 0–100 range and calls MiseAJourBDD.MAJ with the page itself: true from btnMAJ and false
 * from btnMAJPartial.
 */
using System.Windows;
using System.Windows.Controls;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour Settings.xaml
    /// </summary>
    public partial class Settings : Page
    {
        /// <summary>
        /// Not assigned in this class. Because MAJ receives the page, it can reach this public
        /// field.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bgWorker;

        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the status display so that a new run starts from a clean state. It shows the
        /// loading image, hides the refused and valid images and the download grid, and empties
        /// every progress label.
        /// </summary>
        private void RAZ()
        {
            imgGridDownloadChargement.Visibility = Visibility.Visible;

            imgGridDownloadRefuse.Visibility = Visibility.Collapsed;

            imgGridDownloadValide.Visibility = Visibility.Collapsed;

            gridTelechargementEtDecompression.Visibility = Visibility.Collapsed;

            lblAvancementClient.Content = "";

            lblAvancementAdresseClient.Content = "";

            lblAvancementCommande.Content = "";

            lblAvancementContact.Content = "";

            lblAvancementDevis.Content = "";

            lblInfoGridTelechargementEtDecompression.Content = "";
        }

        private void btnMAJ_Click(object sender, RoutedEventArgs e)
        {
            RAZ();
            // The ranges are set before MAJ runs, so reported progress is read on a 0–100 scale,
            // for example 50 fills half a bar. Only the client, order and quote bars get a range
            // here.
            progressBarAvancementClient.Minimum = 0;
            progressBarAvancementClient.Maximum = 100;
            progressBarAvancementCommande.Minimum = 0;
            progressBarAvancementCommande.Maximum = 100;
            progressBarAvancementDevis.Minimum = 0;
            progressBarAvancementDevis.Maximum = 100;
            MiseAJourBDD.MAJ(this, true);
        }

        private void btnMAJPartial_Click(object sender, RoutedEventArgs e)
        {
            RAZ();
            progressBarAvancementClient.Minimum = 0;
            progressBarAvancementClient.Maximum = 100;
            progressBarAvancementCommande.Minimum = 0;
            progressBarAvancementCommande.Maximum = 100;
            progressBarAvancementDevis.Minimum = 0;
            progressBarAvancementDevis.Maximum = 100;
            // Same steps as btnMAJ_Click. The only difference is the false flag passed to MAJ.
            MiseAJourBDD.MAJ(this, false);
        }
    }
}
