/*
 * Lists one client's lost quotes without any filters. The client is refetched by code and its
 * lost-quote collection is bound. A double-click opens the quote detail page for the selected row.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Windows;
using System.Windows.Controls;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour ListeDevisPerdu.xaml
    /// </summary>
    public partial class ListeDevisPerdu : Page
    {
        /// <summary>
        /// Built this way, the page never sets a DataContext, so nothing is bound.
        /// </summary>
        public ListeDevisPerdu()
        {
            InitializeComponent();
        }
        public ListeDevisPerdu(object data)
        {
            InitializeComponent();
            // The data argument must be a Client, and only its Code is used for the refetch.
            Client clientFiltre = MappingClient.getClientByCode(((Client)data).Code, true);
            this.DataContext = clientFiltre.LstDevisPerdu;
        }

        private void dataGridListeDevis_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (dataGridListeDevis.SelectedItem == null)
                return;
            // Lost quotes open in the same detail page as open quotes, which refetches them by
            // number.
            FicheDevis fiche = new FicheDevis(dataGridListeDevis.SelectedItem);
            this.NavigationService.Navigate(fiche);
        }
    }
}
