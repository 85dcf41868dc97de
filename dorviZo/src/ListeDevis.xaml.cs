/*
 * Searchable quote list, built like the order list. It starts with every quote or with one
 * client's open quotes. It is refiltered from the number, reference and client-name boxes and six
 * seller checkboxes on Enter, a checkbox click, Validate or Reset. Each filter run binds a new
 * list, and a double-click opens the selected quote's detail page.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour ListeDevis.xaml
    /// </summary>
    public partial class ListeDevis : Page
    {
        public ListeDevis()
        {
            InitializeComponent();
            // Default entry point: it loads every quote with false passed and, unlike the order
            // list, sets no culture.
            this.DataContext = MappingDevis.getAllDevis(false);
        }
        /// <summary>
        /// Shows only the client's open quotes and puts the client's name in the search box. Any
        /// later filter run replaces that collection with the mapping layer's result for the texts
        /// and ticked sellers.
        /// </summary>
        public ListeDevis(object data)
        {
            InitializeComponent();

            Client clientFiltre = MappingClient.getClientByCode(((Client)data).Code, true);

            txtSearchNameClient.Text = clientFiltre.Name;

            this.DataContext = clientFiltre.LstDevisEnCours;
        }

        /// <summary>
        /// Uses the same checkbox-to-code mapping as the order list. When nothing is ticked, an
        /// empty array is sent.
        /// </summary>
        private void miseAJourListeDevisAvecFiltre()
        {
            List<string> lstVendeur = new List<string>();
            if (checkBoxBruno.IsChecked == true)
                lstVendeur.Add("BR");
            if (checkBoxWulfran.IsChecked == true)
                lstVendeur.Add("WF");
            if (checkBoxCindy.IsChecked == true)
                lstVendeur.Add("CL");
            if (checkBoxBenoit.IsChecked == true)
                lstVendeur.Add("BPO");
            if (checkBoxFreddhy.IsChecked == true)
                lstVendeur.Add("FNT");
            if (checkBoxStephane.IsChecked == true)
                lstVendeur.Add("BB");

            List<Devis> lstDevisFiltre = MappingDevis.getLstDevisByFiltre(this.txtSearchNo.Text, this.txtSearchReference.Text, this.txtSearchNameClient.Text, lstVendeur.ToArray());

            this.DataContext = lstDevisFiltre;
        }
        /// <summary>
        /// Clearing every input before the reload also removes the client name filled in by the
        /// client constructor.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            this.txtSearchNameClient.Text = "";
            this.txtSearchNo.Text = "";
            this.txtSearchReference.Text = "";
            this.checkBoxBruno.IsChecked = false;
            this.checkBoxWulfran.IsChecked = false;
            this.checkBoxCindy.IsChecked = false;
            this.checkBoxBenoit.IsChecked = false;
            this.checkBoxFreddhy.IsChecked = false;
            this.checkBoxStephane.IsChecked = false;

            miseAJourListeDevisAvecFiltre();
        }

        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeDevisAvecFiltre();
        }
        private void dataGridListeDevis_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Nothing opens while no row is selected.
            if (dataGridListeDevis.SelectedItem == null)
                return;
            // The selected row is a Devis, and the detail page refetches it by its number and
            // loads its comments.
            FicheDevis fiche = new FicheDevis(dataGridListeDevis.SelectedItem);
            this.NavigationService.Navigate(fiche);
        }

        #region Filtre
        /// <summary>
        /// Each search box applies the filter only when Enter is pressed.
        /// </summary>
        private void txtSearchNo_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if(e.Key == Key.Enter)
                miseAJourListeDevisAvecFiltre();
        }
        private void txtSearchNameClient_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                miseAJourListeDevisAvecFiltre();
        }
        private void txtSearchReference_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                miseAJourListeDevisAvecFiltre();
        }
        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeDevisAvecFiltre();
        }
        #endregion
    }
}
