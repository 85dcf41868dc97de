/*
 * Order detail page that sets French culture on the current thread and reloads the order by its
 * number. It binds the order and fills the comment grid with the comments stored under that
 * number. The print button sends the order's own document to an A4 portrait print job.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Collections.Generic;
using System.Globalization;
using System.Printing;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour FicheCommande.xaml
    /// </summary>
    public partial class FicheCommande : Page
    {
        protected Commande commande;
        public FicheCommande()
        {
            // Culture is set before InitializeComponent, so any value this thread formats from now
            // on uses French number and date conventions.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");

            InitializeComponent();

            // Touch panning in the scroll viewer follows vertical movement only.
            scrollViewer.PanningMode = PanningMode.VerticalOnly;
        }
        /// <summary>
        /// This chains to the parameterless constructor, so culture and scrolling are set up first.
        /// The data argument must be a Commande, and its No is used both to refetch the order and
        /// to look up its comments.
        /// </summary>
        public FicheCommande(object data) :this()
        {
            this.commande = MappingCommande.getCommandeByNo(((Commande)data).No, true);
            this.DataContext = this.commande;

            List<Commentaire> lstCommentaire = MappingCommentaire.getLstCommentaireByDocNo(this.commande.No);
            dgListCommentaire.ItemsSource = lstCommentaire;
        }

        private void btnImpression_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog pd = new PrintDialog();
            // ShowDialog returns a bool?, so printing happens only on an explicit true, that is,
            // when the user confirms.
            if (pd.ShowDialog() == true)
            {
                // These settings are written to the ticket after the dialog closes, so they
                // override the orientation and paper size the user chose there.
                pd.PrintTicket.PageOrientation = PageOrientation.Portrait;
                pd.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                // The document comes from the stored order field rather than the DataContext, and
                // that field stays null if the page was built without data.
                IDocumentPaginatorSource ip = this.commande.ToDocument();
                pd.PrintDocument(ip.DocumentPaginator, "Commande");
            }
        }
    }
}
