/*
 * Searchable order list that starts with every order or with one client's orders. The list is
 * rebuilt from the number, reference and client-name boxes and six seller checkboxes when Enter is
 * pressed in a box, a checkbox is clicked, or Validate or Reset is used. Each rebuild replaces the
 * DataContext with a new list. Double-clicking a row opens that order's detail page.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour ListeCommande.xaml
    /// </summary>
    public partial class ListeCommande : Page
    {
        /// <summary>
        /// Default entry point: it sets French culture on this thread, then loads all orders with
        /// false passed.
        /// </summary>
        public ListeCommande()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            InitializeComponent();
            this.DataContext = MappingCommande.getAllCommande(false);
        }
        /// <summary>
        /// This does not chain to the parameterless constructor, so it sets no culture and loads no
        /// full list. The client's name is copied into the name box, so later filter runs query by
        /// that name.
        /// </summary>
        public ListeCommande(object data)
        {
            InitializeComponent();

            Client clientFiltre = MappingClient.getClientByCode(((Client)data).Code, true);

            txtSearchNameClient.Text = clientFiltre.Name;

            // The client's own order collection is shown until the first filter run replaces it.
            this.DataContext = clientFiltre.LstCommandeClient;
        }

        /// <summary>
        /// Builds the array of seller codes for the ticked boxes, which is empty when none is
        /// ticked. It passes that array with the three search texts to the mapping layer and binds
        /// the result.
        /// </summary>
        private void miseAJourListeCommandeAvecFiltre()
        {
            List<string> lstVendeur = new List<string>();
            // IsChecked is a bool?, so comparing it with true treats unchecked and indeterminate
            // the same way, as not ticked.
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

            List<Commande> lstCommandeFiltre = MappingCommande.getLstCommandeByFiltre(this.txtSearchNo.Text, this.txtSearchReference.Text, this.txtSearchNameClient.Text, lstVendeur.ToArray());

            this.DataContext = lstCommandeFiltre;
        }
        /// <summary>
        /// Everything is cleared before the reload, so the query runs with empty texts and no
        /// seller code, which also drops the client name set by the client constructor.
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

            miseAJourListeCommandeAvecFiltre();
        }

        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeCommandeAvecFiltre();
        }
        private void dataGridListeCommande_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no row selected there is nothing to open.
            if (dataGridListeCommande.SelectedItem == null)
                return;
            // The selected row is a Commande, and the detail page refetches it by its number.
            FicheCommande fiche = new FicheCommande(dataGridListeCommande.SelectedItem);
            this.NavigationService.Navigate(fiche);
        }


        #region Filtre
        /// <summary>
        /// Each search box filters only when Enter is pressed, not on every keystroke.
        /// </summary>
        private void txtSearchNo_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                miseAJourListeCommandeAvecFiltre();
        }
        private void txtSearchNameClient_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                miseAJourListeCommandeAvecFiltre();
        }
        private void txtSearchReference_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                miseAJourListeCommandeAvecFiltre();
        }
        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeCommandeAvecFiltre();
        }
        #endregion
    }
}
