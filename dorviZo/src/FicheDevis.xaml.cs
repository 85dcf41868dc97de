/*
 * Quote detail page, built like the order detail page. It reloads the quote by its number, binds
 * it, lists its comments and prints it in A4 portrait. Unlike the order page, it does not force a
 * culture.
 */
using _dorviZo.Class;
using _dorviZo.Mapping;
using System.Collections.Generic;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace _dorviZo
{
    /// <summary>
    /// Logique d'interaction pour FicheDevis.xaml
    /// </summary>
    public partial class FicheDevis : Page
    {
        /// <summary>
        /// The loaded quote is kept in a field so the print handler can build its document from it.
        /// </summary>
        protected Devis devis;

        public FicheDevis()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The data argument must be a Devis, and its No drives both the refetch and the comment
        /// lookup.
        /// </summary>
        public FicheDevis(object data) :this()
        {
            this.devis = MappingDevis.getDevisByNo(((Devis)data).No, true);
            this.DataContext = this.devis;
            List<Commentaire> lstCommentaire = MappingCommentaire.getLstCommentaireByDocNo(this.devis.No);
            dgListCommentaire.ItemsSource = lstCommentaire;
        }

        private void btnImpression_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog() == true)
            {
                // These values are set after the user confirms, so they replace whatever
                // orientation and paper size were picked in the dialog.
                pd.PrintTicket.PageOrientation = PageOrientation.Portrait;
                pd.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                IDocumentPaginatorSource ip = this.devis.ToDocument();
                pd.PrintDocument(ip.DocumentPaginator, "Devis");
            }
        }
    }
}
