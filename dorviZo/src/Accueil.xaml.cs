/*
 * Home page that switches the current thread to French culture, binds its view to a new
 * InfoAccueil instance and hides two revenue group boxes when their application settings say so.
 */
using System.Windows.Controls;
using _dorviZo.Class;
using System.Threading;
using System.Globalization;
using System.Configuration;
using System.Windows;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour Accueil.xaml
    /// </summary>
    public partial class Accueil : Page
    {
        public Accueil()
        {
            // Set before InitializeComponent and the data context so that anything formatted on
            // this thread from here on, this page's construction included, uses French
            // conventions.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            InitializeComponent();
            this.DataContext = new InfoAccueil();
            // The test is an exact, case-sensitive match on "Non"; a missing key gives null, so
            // the box stays visible. This setting controls groupBoxCACindy.
            if(ConfigurationManager.AppSettings["ChiffreAffaireClaire"] == "Non")
            {
                groupBoxCACindy.Visibility = Visibility.Collapsed;
            }
            if (ConfigurationManager.AppSettings["ChiffreAffaireMarc"] == "Non")
            {
                groupBoxCABenoit.Visibility = Visibility.Collapsed;
            }
        }
    }
}
