using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace _dorviZo.Class
{
    public class Devis
    {
        public virtual int Id { get; set; }
        public virtual StatutDevis Statut { get; set; }
        /// <summary>
        /// Maps each of the four StatutDevis members to its French label, and any other value to an
        /// empty string. A new Devis has Statut 0, which matches no member, so its status shows as
        /// empty until one is set.
        /// </summary>
        public virtual string StatutDevisText 
        {
            get
            {
                switch (Statut)
                {
                    case StatutDevis.ECSAISIE: return "En cours de saisie";
                    case StatutDevis.COMCLIENT: return "Communiqué au client";
                    case StatutDevis.PERDU: return "Perdu";
                    case StatutDevis.ENCMD: return "Passé en commande";
                    default: return "";
                }
            }
        }
        public virtual Client Client { get; set; }
        public virtual string NomClient { get; set; }
        public virtual string No { get; set; }
        public virtual DateTime DateDevis { get; set; }
        /// <summary>
        /// ToShortDateString follows the current thread culture, so the date printed in the header
        /// box changes with the machine's regional settings.
        /// </summary>
        public virtual string DateFormat
        {
            get
            {
                return this.DateDevis.ToShortDateString();
            }
        }
        public virtual string NoProjet { get; set; }
        public virtual bool LivraisonSurChantier { get; set; }
        public virtual string ModeLivraison { get; set; }
        public virtual DateTime DateLivraison { get; set; }
        public virtual string Reference { get; set; }
        public virtual string ContactInterne { get; set; }
        public virtual string NomLivraison { get; set; }
        public virtual string Addr1Livraison { get; set; }
        public virtual string Addr2Livraison { get; set; }
        public virtual string CodePostalLivraison { get; set; }
        public virtual string VilleLivraison { get; set; }
        public virtual string TelephoneLivraison { get; set; }
        public virtual string FaxLivraison { get; set; }
        public virtual string MailLivraison { get; set; }
        public virtual string NomFacturation { get; set; }
        public virtual string Addr1Facturation { get; set; }
        public virtual string Addr2Facturation { get; set; }
        public virtual string CodePostalFacturation { get; set; }
        public virtual string VilleFacturation { get; set; }
        public virtual string TelephoneFacturation { get; set; }
        public virtual string FaxFacturation { get; set; }
        public virtual string MailFacturation { get; set; }
        public virtual string ContactClient { get; set; }
        /// <summary>
        /// Escompte is an absolute amount subtracted from MontantTotalHT, not a rate: HT 500 with
        /// Escompte 50 gives a taxable base of 450.
        /// </summary>
        public virtual decimal Escompte { get; set; }
        public virtual decimal MontantTotalHT { get; set; }
        public virtual string CodeVendeur { get; set; }
        public virtual decimal TVA
        {
            get
            {
                // VAT is a fixed 20 % of the discounted base. The totals block hard-codes the
                // label "TVA 20 %", so a rate change must update both places. For HT 250 and
                // Escompte 0, TVA is 50.
                return 0.2m * (this.MontantTotalHT - this.Escompte);
            }
        }
        public virtual decimal MontantTotalTTC 
        {
            get
            {
                // The TTC total subtracts the discount again before adding VAT, so HT 1000,
                // Escompte 100 gives 900 + 180 = 1080. The HT line printed on the document is the
                // amount net of the discount.
                return this.MontantTotalHT - this.Escompte + this.TVA;
            }
        }
        public virtual IList<DevisLigne> LstDevisLigne { get; set; }
        public virtual string FormatAdresseLivraison
        {
            get
            {
                // Builds a multi-line block: name, first address line, the optional second line,
                // postcode and city, a phone/fax line, then mail. When both phone and fax are
                // empty, that line stays blank. With only a fax, the line starts with a space, as
                // " Fax : " followed by the number.
                string res = "";
                res += this.NomLivraison;
                res += "\n";
                res += this.Addr1Livraison;
                // An empty or null second address line is left out.
                res += !string.IsNullOrEmpty(this.Addr2Livraison) ? "\n" + this.Addr2Livraison : "";
                res += "\n";
                res += this.CodePostalLivraison;
                res += " ";
                res += this.VilleLivraison;
                res += "\n";
                res += !string.IsNullOrEmpty(this.TelephoneLivraison) ? "Tél : " + this.TelephoneLivraison : "";
                res += !string.IsNullOrEmpty(this.FaxLivraison) ? " Fax : " + this.FaxLivraison : "";
                res += "\n";
                res += this.MailLivraison;
                return res;
            }
        }
        public virtual string FormatAdresseFacturation
        {
            get
            {
                // Same layout as the delivery address, plus a closing attention line. That line is
                // added even when ContactClient is null or empty, and then reads just "A
                // l'attention de ".
                string res = "";
                res += this.NomFacturation;
                res += "\n";
                res += this.Addr1Facturation;
                res += !string.IsNullOrEmpty(this.Addr2Facturation) ? "\n" + this.Addr2Facturation : "";
                res += "\n";
                res += this.CodePostalFacturation;
                res += " ";
                res += this.VilleFacturation;
                res += "\n";
                res += !string.IsNullOrEmpty(this.TelephoneFacturation) ? "Tél : " + this.TelephoneFacturation : "";
                res += !string.IsNullOrEmpty(this.FaxFacturation) ? " Fax : " + this.FaxFacturation : "";
                res += "\n";
                res += this.MailFacturation;
                res += "\nA l'attention de " + this.ContactClient;
                return res;
            }
        }
        public Devis()
        {
            this.LstDevisLigne = new List<DevisLigne>();
        }
        public virtual FlowDocument ToDocument()
        {
            FlowDocument doc = new FlowDocument();
            // Sets a column width of 755 device-independent units (1/96 inch each), so the content
            // is not split into the narrow default columns a FlowDocument otherwise lays out.
            doc.ColumnWidth = 755;
            doc.FontSize = 12;

            // A Paragraph only holds inline content, so each table is wrapped in a Figure, an
            // inline that can carry blocks. KeepTogether asks pagination not to split the block
            // across pages.
            Paragraph pnlEntete = new Paragraph();
            pnlEntete.KeepTogether = true;
            Figure tabEntete = new Figure();
            pnlEntete.Inlines.Add(tabEntete);

            // The outer header grid has two columns and three rows: logo beside the number box,
            // reference beside the internal contact, and delivery beside billing address.
            Table pnlTabEntete = new Table();
            tabEntete.Blocks.Add(pnlTabEntete);
            pnlTabEntete.Columns.Add(new TableColumn());
            pnlTabEntete.Columns.Add(new TableColumn());
            pnlTabEntete.RowGroups.Add(new TableRowGroup());

            TableRow rowEntete1 = new TableRow();
            string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The logo path is built by cutting the executable's full path at "dorviZo.exe". If
            // the assembly file has another name, IndexOf returns -1 and Substring throws. The
            // image must sit in an Images folder next to the executable.
            rowEntete1.Cells.Add(new TableCell(new BlockUIContainer(new Image { Source = new BitmapImage(new Uri(path.Substring(0, path.IndexOf("dorviZo.exe")) + "Images\\logo.jpg")), Width = 200, HorizontalAlignment = System.Windows.HorizontalAlignment.Left })));
            // A bordered two-by-three box. The labels come first, then the quote and project
            // numbers under them, then the date under the quote number with a blank cell beside
            // it.
            Table NoDevis = new Table();
            NoDevis.Columns.Add(new TableColumn());
            NoDevis.Columns.Add(new TableColumn());
            NoDevis.RowGroups.Add(new TableRowGroup());
            NoDevis.RowGroups[0].Rows.Add(new TableRow());
            NoDevis.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Devis n°"))));
            NoDevis.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Projet n°"))));
            NoDevis.RowGroups[0].Rows.Add(new TableRow());
            NoDevis.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.No))));
            NoDevis.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.NoProjet))));
            NoDevis.RowGroups[0].Rows.Add(new TableRow());
            NoDevis.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run(this.DateFormat))));
            NoDevis.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run(" "))));
            NoDevis.BorderThickness = new System.Windows.Thickness(1);
            NoDevis.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));
            rowEntete1.Cells.Add(new TableCell(NoDevis));
            pnlTabEntete.RowGroups[0].Rows.Add(rowEntete1);

            TableRow rowEntete2 = new TableRow();
            rowEntete2.Cells.Add(new TableCell(new Paragraph(new Run("Référence : " + this.Reference))));
            rowEntete2.Cells.Add(new TableCell(new Paragraph(new Run("Votre contact : " + this.ContactInterne))));
            pnlTabEntete.RowGroups[0].Rows.Add(rowEntete2);

            TableRow rowEntete3 = new TableRow();

            // Each address is a one-column table, with a title row above the multi-line text built
            // by the matching Format property.
            Table entete31 = new Table();
            entete31.Columns.Add(new TableColumn());
            entete31.RowGroups.Add(new TableRowGroup());
            entete31.RowGroups[0].Rows.Add(new TableRow());
            entete31.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Adresse de livraison"))));
            entete31.RowGroups[0].Rows.Add(new TableRow());
            entete31.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.FormatAdresseLivraison))));
            rowEntete3.Cells.Add(new TableCell(entete31));

            Table entete32 = new Table();
            entete32.Columns.Add(new TableColumn());
            entete32.RowGroups.Add(new TableRowGroup());
            entete32.RowGroups[0].Rows.Add(new TableRow());
            entete32.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Adresse de facturation"))));
            entete32.RowGroups[0].Rows.Add(new TableRow());
            entete32.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.FormatAdresseFacturation))));
            rowEntete3.Cells.Add(new TableCell(entete32));
            pnlTabEntete.RowGroups[0].Rows.Add(rowEntete3);

            doc.Blocks.Add(pnlEntete);

            // Each line becomes its own self-contained block, kept together on one page, in list
            // order.
            foreach (var ligne in this.LstDevisLigne)
            {
                Paragraph pnlLigne = new Paragraph();
                pnlLigne.KeepTogether = true;
                Figure tabLigne = new Figure();
                pnlLigne.Inlines.Add(tabLigne);

                Table pnlTabligne = new Table();
                // CellSpacing 0 makes the neighbouring cell borders touch, so the grey grid draws
                // as single lines rather than double ones.
                pnlTabligne.CellSpacing = 0;
                pnlTabligne.BorderThickness = new System.Windows.Thickness(1);
                pnlTabligne.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                tabLigne.Blocks.Add(pnlTabligne);

                // Seven columns match the seven header labels below. Only the product column gets
                // a fixed width of 250; the rest are left at their default width.
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns.Add(new TableColumn());
                pnlTabligne.Columns[1].Width = new System.Windows.GridLength(250);
                TableRowGroup rowLigne1 = new TableRowGroup();
                pnlTabligne.RowGroups.Add(rowLigne1);
                TableRow rowLigne11 = new TableRow();
                rowLigne1.Rows.Add(rowLigne11);
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Repère"))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Produit"))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Largeur"))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Hauteur"))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Prix HT U."))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Quantité"))));
                rowLigne11.Cells.Add(new TableCell(new Paragraph(new Run("Prix HT"))));
                // Every header and value cell gets a 1-unit mid-grey border, while the table
                // itself keeps its black outer border.
                foreach (TableCell cell in rowLigne11.Cells)
                {
                    cell.BorderThickness = new System.Windows.Thickness(1);
                    cell.BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                }
                TableRow rowLigne12 = new TableRow();
                rowLigne1.Rows.Add(rowLigne12);
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Repere))));
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Produit))));
                // Dimensions and quantity use plain ToString for the current culture, with no unit
                // added.
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Largeur.ToString()))));
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Longueur.ToString()))));
                // The format "#,##0.00" groups the thousands with the culture's separator. For
                // example, 12.5 prints as "12,50" in French.
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.MontantUnitaireHT.ToString("#,##0.00") + " €"))));
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Quantite.ToString()))));
                // The line total is printed as stored rather than computed from unit price and
                // quantity. The totals block further down reads the quote's own MontantTotalHT; it
                // does not sum the lines.
                rowLigne12.Cells.Add(new TableCell(new Paragraph(new Run(ligne.MontantTotalHT.ToString("#,##0.00") + " €"))));
                foreach (TableCell cell in rowLigne12.Cells)
                {
                    cell.BorderThickness = new System.Windows.Thickness(1);
                    cell.BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                }
                TableRow rowLigne13 = new TableRow();
                rowLigne1.Rows.Add(rowLigne13);
                rowLigne13.Cells.Add(new TableCell(new Paragraph(new Run(" "))));
                rowLigne13.Cells.Add(new TableCell(new Paragraph(new Run("Désignation"))));
                // The spans 2 + 5 cover all seven columns. Thickness is given as left, top, right,
                // bottom. The left cell has no bottom border and the image cell below has no top
                // border, so the two read as one framed box beside the "Désignation" title and its
                // description.
                rowLigne13.Cells[0].ColumnSpan = 2;
                rowLigne13.Cells[1].ColumnSpan = 5;
                rowLigne13.Cells[0].BorderThickness = new System.Windows.Thickness(1, 1, 1, 0);
                rowLigne13.Cells[0].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                rowLigne13.Cells[1].BorderThickness = new System.Windows.Thickness(1);
                rowLigne13.Cells[1].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));

                TableRow rowLigne2 = new TableRow();
                rowLigne1.Rows.Add(rowLigne2);
                // The picture comes from the line's ImageChassisConvert and fills the two left
                // columns under Repère and Produit. The description takes the remaining five.
                Image image = new Image { Source = ligne.ImageChassisConvert };
                rowLigne2.Cells.Add(new TableCell(new BlockUIContainer(image)));
                rowLigne2.Cells.Add(new TableCell(new Paragraph(new Run(ligne.Description))));
                rowLigne2.Cells[0].ColumnSpan = 2;
                rowLigne2.Cells[1].ColumnSpan = 5;
                rowLigne2.Cells[0].BorderThickness = new System.Windows.Thickness(1, 0, 1, 1);
                rowLigne2.Cells[0].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                rowLigne2.Cells[1].BorderThickness = new System.Windows.Thickness(1);
                rowLigne2.Cells[1].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));

                doc.Blocks.Add(pnlLigne);
            }

            Paragraph pnlTotal = new Paragraph();
            pnlTotal.KeepTogether = true;
            Figure tabTotal = new Figure();
            pnlTotal.Inlines.Add(tabTotal);

            // Two columns with an empty left cell, so the bordered totals box sits in the right
            // half, under the lines.
            Table pnlTabTotal = new Table();
            tabTotal.Blocks.Add(pnlTabTotal);
            pnlTabTotal.Columns.Add(new TableColumn());
            pnlTabTotal.Columns.Add(new TableColumn());
            pnlTabTotal.RowGroups.Add(new TableRowGroup());
            pnlTabTotal.RowGroups[0].Rows.Add(new TableRow());
            pnlTabTotal.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run(" "))));
            // Three stacked amounts: net HT, VAT and TTC, each formatted "#,##0.00" with a euro
            // sign. With HT 2000 and Escompte 0, they read 2 000,00, 400,00 and 2 400,00 in
            // French.
            Table Total = new Table();
            Total.Columns.Add(new TableColumn());
            Total.RowGroups.Add(new TableRowGroup());
            Total.RowGroups[0].Rows.Add(new TableRow());
            Total.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Montant HT : " + (MontantTotalHT - Escompte).ToString("#,##0.00") + " €"))));
            Total.RowGroups[0].Rows.Add(new TableRow());
            Total.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run("TVA 20 % : " + TVA.ToString("#,##0.00") + " €"))));
            Total.RowGroups[0].Rows.Add(new TableRow());
            Total.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run("Montant TTC : " + MontantTotalTTC.ToString("#,##0.00") + " €"))));
            Total.BorderThickness = new System.Windows.Thickness(1);
            Total.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));
            pnlTabTotal.RowGroups[0].Rows[0].Cells.Add(new TableCell(Total));
            doc.Blocks.Add(pnlTotal);

            return doc;
        }
    }
}
