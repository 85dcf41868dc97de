/*
 * Lists clients on a page. The list is loaded once without filters, then reloaded when a check box
 * is clicked, Enter is pressed in a search box, or the validate or reset button is used. Every
 * reload goes through one method. It reads the name, postcode and city boxes, the seller check
 * boxes and the client/contact type boxes, queries MappingClient and replaces the page's
 * DataContext with the result. Double-clicking a row opens a FicheClient page for the selected
 * item.
 */
using System.Collections.Generic;
using System.Linq;
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace _dorviZo
{
    public partial class ListeClient : Page
    {
        public ListeClient()
        {
            InitializeComponent();
            // The two false arguments mirror the first two false flags passed by the filtered
            // query below.
            List<Class.Client> lstClient = MappingClient.getAllClient(false, false);
            this.DataContext = lstClient;

        }
        private void miseAJourListeClientAvecFiltre()
        {
            // Each checked seller box adds one fixed code, so with none checked an empty array is
            // passed on.
            List<string> lstCodeVendeur = new List<string>();

            if (checkBoxBruno.IsChecked == true)
            {
                lstCodeVendeur.Add("BR");
            }
            if (checkBoxWulfran.IsChecked == true)
            {
                lstCodeVendeur.Add("WF");
            }
            if (checkBoxCindy.IsChecked == true)
            {
                lstCodeVendeur.Add("CL");
            }
            if (checkBoxBenoit.IsChecked == true)
            {
                lstCodeVendeur.Add("BPO");
            }
            if (checkBoxFreddhy.IsChecked == true)
            {
                lstCodeVendeur.Add("FNT");
            }
            if (checkBoxStephane.IsChecked == true)
            {
                lstCodeVendeur.Add("BB");
            }

            // With both type boxes unchecked, both flags turn true, so clients and contacts are
            // both requested; otherwise each flag follows its box. Example: only Contact checked
            // gives bIsClient false and bIsContact true.
            bool bIsClient = false;
            bool bIsContact = false;
            if(checkBoxClient.IsChecked == false && checkBoxContact.IsChecked == false)
            {
                bIsClient = true;
                bIsContact = true;
            }
            if (checkBoxContact.IsChecked == true)
            {
                bIsContact = true;
            }
            if (checkBoxClient.IsChecked == true)
            {
                bIsClient = true;
            }

            List<Class.Client> lstClient = MappingClient.getLstClientByNamePostCodeCityVendeur(txtSearchName.Text, txtSearchPostCode.Text, txtSearchCity.Text, lstCodeVendeur.ToArray(),
                false, false, bIsClient, bIsContact);


            // Assigning a new list rebinds the grid rather than editing the old list.
            this.DataContext = lstClient;
        }
        private void checkBox_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeClientAvecFiltre();
        }
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return triggers a query, so ordinary typing does not reload the list.
            if(e.Key == Key.Return)
            {
                miseAJourListeClientAvecFiltre();
            }
        }
        private void Row_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The selected row object goes unchanged to the detail page.
            FicheClient fichClient = new FicheClient(dataGridListeClient.SelectedItem);
            NavigationService.Navigate(fichClient);
        }

        /// <summary>
        /// Clears the text and seller filters but leaves the Client and Contact type boxes as they
        /// are before reloading.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            txtSearchName.Text = "";
            txtSearchPostCode.Text = "";
            txtSearchCity.Text = "";
            checkBoxBruno.IsChecked = false;
            checkBoxWulfran.IsChecked = false;
            checkBoxCindy.IsChecked = false;
            checkBoxBenoit.IsChecked = false;
            checkBoxFreddhy.IsChecked = false;
            checkBoxStephane.IsChecked = false;
            miseAJourListeClientAvecFiltre();
        }

        private void btnValidate_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeClientAvecFiltre();
        }

        private void checkBoxType_Click(object sender, RoutedEventArgs e)
        {
            miseAJourListeClientAvecFiltre();
        }
    }
}
