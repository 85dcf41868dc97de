using System.Windows;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Les pages se chargent dans le Frame, où elles naviguent entre elles par leur
            // NavigationService ; l'application s'ouvre sur l'accueil.
            frmPrincipal.Navigate(new Accueil());
        }

        private void btnAccueil_Click(object sender, RoutedEventArgs e)
        {
            frmPrincipal.Navigate(new Accueil());
        }

        private void btnListeClient_Click(object sender, RoutedEventArgs e)
        {
            frmPrincipal.Navigate(new ListeClient());
        }

        private void btnListeCommande_Click(object sender, RoutedEventArgs e)
        {
            frmPrincipal.Navigate(new ListeCommande());
        }

        private void btnListeDevis_Click(object sender, RoutedEventArgs e)
        {
            frmPrincipal.Navigate(new ListeDevis());
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            frmPrincipal.Navigate(new Settings());
        }
    }
}
