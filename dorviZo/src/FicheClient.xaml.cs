/*
 * Client detail page that reloads the passed client by its code and binds the result. Its three
 * buttons open the order list, the open-quote list and the lost-quote list. Each of those pages
 * receives the bound client as its filter.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Windows;
using System.Windows.Controls;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour FicheClient.xaml
    /// </summary>
    public partial class FicheClient : Page
    {
        public FicheClient()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The data argument must be a Client, and only its Code is read, so the page shows the
        /// lookup's fresh record rather than the passed row.
        /// </summary>
        public FicheClient(object data) :this()
        {
            Client clientFiltre = MappingClient.getClientByCode(((Client)data).Code, true);
            this.DataContext = clientFiltre;
        }

        private void btnNbCommande_Click(object sender, RoutedEventArgs e)
        {
            // This passes the bound Client, which the list page casts back to Client to read its
            // Code, so it needs a page built with the data constructor.
            ListeCommande listeCommande = new ListeCommande(this.DataContext);
            this.NavigationService.Navigate(listeCommande);
        }

        private void btnNbDevisEnCours_Click(object sender, RoutedEventArgs e)
        {
            ListeDevis listeDevis = new ListeDevis(this.DataContext);
            this.NavigationService.Navigate(listeDevis);
        }

        private void btnNbDevisPerdu_Click(object sender, RoutedEventArgs e)
        {
            ListeDevisPerdu listeDevisPerdu = new ListeDevisPerdu(this.DataContext);
            this.NavigationService.Navigate(listeDevisPerdu);
        }
    }
}
