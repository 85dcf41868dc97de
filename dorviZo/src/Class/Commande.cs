using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace _dorviZo.Class
{
    public class Commande
    {
        public virtual int Id { get; set; }

        public virtual StatutCommande Statut { get; set; }

        /// <summary>
        /// Maps the six listed statuses to French labels; any other StatutCommande value falls out
        /// of the switch and yields the empty string.
        /// </summary>
        public virtual string StatutCommandeText
        {
            get
            {
                switch (Statut)
                {
                    case StatutCommande.ATTENTE48H:
                        return "Délai modification 48H";
                    case StatutCommande.ECSAISIE:
                        return "En cours de saisie - Règlement à le commande non effectué";
                    case StatutCommande.ENVOYCLIENT:
                        return "Planifié, en attente d'envoi";
                    case StatutCommande.FACTURE:
                        return "Facturé";
                    case StatutCommande.LANCE:
                        return "En fabrication";
                    case StatutCommande.LIVRE:
                        return "Livré";
                }
                return "";
            }
        }

        public virtual Client Client { get; set; }

        /// <summary>
        /// Stored as its own string, apart from Client; this class never copies one into the other.
        /// </summary>
        public virtual string NomClient { get; set; }

        public virtual string No { get; set; }

        public virtual DateTime DateCommande { get; set; }

        /// <summary>
        /// Uses the current culture's short date pattern; an unset DateCommande is
        /// DateTime.MinValue and prints with the year 0001.
        /// </summary>
        public virtual string DateFormat
        {
            get
            {
                return DateCommande.ToShortDateString();
            }
        }

        public virtual string NoProjet { get; set; }

        public virtual bool LivraisonSurChantier { get; set; }

        public virtual string ModeLivraison { get; set; }

        public virtual DateTime DateLivraison { get; set; }

        /// <summary>
        /// Same formatting as DateFormat, applied to DateLivraison.
        /// </summary>
        public virtual string DateLivraisonFormat
        {
            get
            {
                return DateLivraison.ToShortDateString();
            }
        }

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
        /// An amount in the same unit as MontantTotalHT, not a rate, because TVA and
        /// MontantTotalTTC subtract it directly from the pre-tax total.
        /// </summary>
        public virtual decimal Escompte { get; set; }

        /// <summary>
        /// Stored rather than computed; this class never sums the lines' totals into it, so the
        /// printed line prices and the footer can disagree if the caller does not keep them in
        /// step.
        /// </summary>
        public virtual decimal MontantTotalHT { get; set; }

        public virtual string CodeVendeur { get; set; }

        public virtual decimal TVA
        {
            get
            {
                // The VAT base is the discounted amount: HT 1000 and Escompte 100 give 0.2 × 900 =
                // 180.
                return 0.2m * (this.MontantTotalHT - this.Escompte);
            }
        }

        /// <summary>
        /// Always 1.2 times the discounted base, since TVA is 0.2 of that base: HT 500 with no
        /// Escompte gives 500 + 100 = 600; an Escompte above HT makes both TVA and TTC negative.
        /// </summary>
        public virtual decimal MontantTotalTTC
        {
            get
            {
                return (this.MontantTotalHT - this.Escompte) + this.TVA;
            }
        }

        public virtual IList<CommandeLigne> LstCommandeLigne { get; set; }

        /// <summary>
        /// Builds one text block with "\n" separators; null parts concatenate as empty text. The
        /// second address line appears only when non-empty, and the phone and fax parts are each
        /// optional, so with neither the fourth line is blank and the mail still follows it.
        /// </summary>
        public virtual string FormatAdresseLivraison
        {
            get
            {
                return
                    this.NomLivraison + "\n" +
                    this.Addr1Livraison + (!string.IsNullOrEmpty(this.Addr2Livraison) ? "\n" + this.Addr2Livraison : "") + '\n' +
                    this.CodePostalLivraison + " " + this.VilleLivraison + '\n' +
                    (!string.IsNullOrEmpty(this.TelephoneLivraison) ? "Tél : " + this.TelephoneLivraison : "") + (!string.IsNullOrEmpty(this.FaxLivraison) ? " Fax : " + this.FaxLivraison : "") + "\n" +
                    this.MailLivraison;
            }
        }

        /// <summary>
        /// Same layout as the delivery block plus a final "A l'attention de" line, which is always
        /// added even when ContactClient is empty.
        /// </summary>
        public virtual string FormatAdresseFacturation
        {
            get
            {
                return
                    this.NomFacturation + "\n" +
                    this.Addr1Facturation + (!string.IsNullOrEmpty(this.Addr2Facturation) ? "\n" + this.Addr2Facturation : "") + '\n' +
                    this.CodePostalFacturation + " " + this.VilleFacturation + '\n' +
                    (!string.IsNullOrEmpty(this.TelephoneFacturation) ? "Tél : " + this.TelephoneFacturation : "") + (!string.IsNullOrEmpty(this.FaxFacturation) ? " Fax : " + this.FaxFacturation : "") + "\n" +
                    this.MailFacturation + '\n' +
                    "A l'attention de " + this.ContactClient;
            }
        }

        public Commande()
        {
            this.LstCommandeLigne = new List<CommandeLigne>();
        }

        /// <summary>
        /// Builds the whole printout in one pass. Each section is a Paragraph holding a Figure
        /// holding a Table, and setting KeepTogether on that Paragraph asks the paginator not to
        /// split the section across pages. Sections are added in order: header, one per order line,
        /// then totals.
        /// </summary>
        public virtual FlowDocument ToDocument()
        {
            // create a new FlowDocument
            var doc = new FlowDocument();

            // layout the page
            doc.ColumnWidth = 755;
            // ColumnWidth is in device-independent units of 1/96 inch, so 755 is about 7.9 inches.
            doc.FontSize = 12;

            // add the header table
            var groupHeader = new Paragraph();
            groupHeader.KeepTogether = true;
            var fig = new Figure();
            groupHeader.Inlines.Add(fig);
            var table = new Table();
            fig.Blocks.Add(table);

            // The outer header table has two columns: logo and reference box on the first row,
            // reference and contact on the second, the two address tables on the third.
            table.Columns.Add(new TableColumn());
            table.Columns.Add(new TableColumn());

            table.RowGroups.Add(new TableRowGroup());

            var row = new TableRow();
            // The logo path is cut just before "dorviZo.exe" in the running assembly's path and
            // Images\logo.jpg is appended, so the image must sit in an Images folder beside the
            // executable; if the name is not found IndexOf returns -1 and Substring throws.
            string p = System.Reflection.Assembly.GetExecutingAssembly().Location;
            row.Cells.Add(new TableCell(
                            new BlockUIContainer(
                                new Image
                                {
                                    Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(p.Substring(0, p.IndexOf("dorviZo.exe")) + @"Images\logo.jpg")),
                                    Width = 200,
                                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                                }))
            {

            });
            // A bordered 2×3 grid: labels on the first row, order and project numbers on the
            // second, the order date with a blank cell on the third.
            var tableHeader = new Table();
            tableHeader.Columns.Add(new TableColumn());
            tableHeader.Columns.Add(new TableColumn());

            tableHeader.RowGroups.Add(new TableRowGroup());
            tableHeader.RowGroups[0].Rows.Add(new TableRow());
            tableHeader.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Commande n°"))));
            tableHeader.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Projet n°"))));
            tableHeader.RowGroups[0].Rows.Add(new TableRow());
            tableHeader.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.No))));
            tableHeader.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.NoProjet))));
            tableHeader.RowGroups[0].Rows.Add(new TableRow());
            tableHeader.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run(this.DateFormat))));
            tableHeader.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run(" "))));
            tableHeader.BorderThickness = new Thickness(1);
            tableHeader.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));

            row.Cells.Add(new TableCell(tableHeader));
            table.RowGroups[0].Rows.Add(row);

            // Empty Reference or ContactInterne still prints the label followed by nothing.
            row = new TableRow();
            row.Cells.Add(new TableCell(new Paragraph(new Run("Référence : " + Reference))));
            row.Cells.Add(new TableCell(new Paragraph(new Run("Votre contact : " + ContactInterne))));
            table.RowGroups[0].Rows.Add(row);

            // Each address is a one-column table whose first row is the title and whose second row
            // is the formatted block from the matching property.
            row = new TableRow();
            var tableAdresseL = new Table();
            tableAdresseL.Columns.Add(new TableColumn());
            tableAdresseL.RowGroups.Add(new TableRowGroup());
            tableAdresseL.RowGroups[0].Rows.Add(new TableRow());
            tableAdresseL.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Adresse de livraison"))));
            tableAdresseL.RowGroups[0].Rows.Add(new TableRow());
            tableAdresseL.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.FormatAdresseLivraison))));
            row.Cells.Add(new TableCell(tableAdresseL));

            var tableAdresseF = new Table();
            tableAdresseF.Columns.Add(new TableColumn());
            tableAdresseF.RowGroups.Add(new TableRowGroup());
            tableAdresseF.RowGroups[0].Rows.Add(new TableRow());
            tableAdresseF.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Adresse de facturation"))));
            tableAdresseF.RowGroups[0].Rows.Add(new TableRow());
            tableAdresseF.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run(this.FormatAdresseFacturation))));
            row.Cells.Add(new TableCell(tableAdresseF));

            table.RowGroups[0].Rows.Add(row);

            // Only the outer Paragraph is added to the document; every table above is nested
            // inside its Figure.
            doc.Blocks.Add(groupHeader);

            // Each line becomes its own kept-together block, so a line's prices, designation and
            // image stay on the same page.
            foreach (var cmdL in this.LstCommandeLigne)
            {
                var groupLigne = new Paragraph();
                groupLigne.KeepTogether = true;
                var figL = new Figure();
                groupLigne.Inlines.Add(figL);

                var tableL = new Table();
                // CellSpacing 0 makes neighbouring cell borders touch, giving a single grid
                // instead of separated boxes.
                tableL.CellSpacing = 0;
                tableL.BorderThickness = new Thickness(1);
                tableL.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                figL.Blocks.Add(tableL);

                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                tableL.Columns.Add(new TableColumn());
                // Widens only the second column, which holds the product name; the other six share
                // the remaining width.
                tableL.Columns[1].Width = new GridLength(250);

                var tableLTitre = new TableRowGroup();
                tableL.RowGroups.Add(tableLTitre);

                var rowLTitre = new TableRow();
                tableLTitre.Rows.Add(rowLTitre);

                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Repère"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Produit"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Largeur"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Hauteur"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Prix HT Unitaire"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Quantité"))));
                rowLTitre.Cells.Add(new TableCell(new Paragraph(new Run("Prix HT"))));
                // Header and value cells get a gray border on all sides, inside the table's black
                // outer border.
                foreach (var c in rowLTitre.Cells)
                {
                    c.BorderThickness = new Thickness(1);
                    c.BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                }

                var rowLCarac = new TableRow();
                tableLTitre.Rows.Add(rowLCarac);

                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Repere))));
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Produit))));
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Largeur.ToString()))));
                // The Hauteur column is filled from Longueur.
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Longueur.ToString()))));
                // The format "#,##0.00" groups the thousands with the culture's separator, so
                // 1234.5 prints as "1 234,50" and 50 as "50,00" in French.
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.MontantUnitaireHT.ToString("#,##0.00") + " €"))));
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Quantite.ToString()))));
                rowLCarac.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.MontantTotalHT.ToString("#,##0.00") + " €"))));
                foreach (var c in rowLCarac.Cells)
                {
                    c.BorderThickness = new Thickness(1);
                    c.BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                }

                // The last two rows pair a left cell spanning two columns with a right cell
                // spanning five, which together cover all seven columns.
                var rowLDesc = new TableRow();
                tableLTitre.Rows.Add(rowLDesc);
                rowLDesc.Cells.Add(new TableCell(new Paragraph(new Run(" "))));
                rowLDesc.Cells.Add(new TableCell(new Paragraph(new Run("Désignation"))));
                rowLDesc.Cells[0].ColumnSpan = 2;
                rowLDesc.Cells[1].ColumnSpan = 5;
                // The top-left cell has no bottom border and the cell below has no top border, so
                // the blank cell and the chassis image read as one framed box.
                rowLDesc.Cells[0].BorderThickness = new Thickness(1, 1, 1, 0);
                rowLDesc.Cells[0].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                rowLDesc.Cells[1].BorderThickness = new Thickness(1);
                rowLDesc.Cells[1].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));

                var rowLDescC = new TableRow();
                tableLTitre.Rows.Add(rowLDescC);
                // ImageChassisConvert returns null when the line has no image name, leaving an
                // empty Image in the cell.
                var imgLine = new Image()
                {
                    Source = cmdL.ImageChassisConvert
                };
                rowLDescC.Cells.Add(new TableCell(new BlockUIContainer(imgLine)));
                rowLDescC.Cells.Add(new TableCell(new Paragraph(new Run(cmdL.Description))));
                rowLDescC.Cells[0].ColumnSpan = 2;
                rowLDescC.Cells[1].ColumnSpan = 5;
                rowLDescC.Cells[0].BorderThickness = new Thickness(1, 0, 1, 1);
                rowLDescC.Cells[0].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                rowLDescC.Cells[1].BorderThickness = new Thickness(1);
                rowLDescC.Cells[1].BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));

                doc.Blocks.Add(groupLigne);
            }

            // Built like the header: two columns, with a blank first cell that pushes the totals
            // box into the right-hand column.
            var groupFooter = new Paragraph();
            groupFooter.KeepTogether = true;
            var figF = new Figure();
            groupFooter.Inlines.Add(figF);
            var tableF = new Table();
            figF.Blocks.Add(tableF);

            tableF.Columns.Add(new TableColumn());
            tableF.Columns.Add(new TableColumn());

            tableF.RowGroups.Add(new TableRowGroup());

            tableF.RowGroups[0].Rows.Add(new TableRow());
            tableF.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run(" "))));

            var tableTotal = new Table();
            tableTotal.Columns.Add(new TableColumn());
            tableTotal.RowGroups.Add(new TableRowGroup());
            tableTotal.RowGroups[0].Rows.Add(new TableRow());
            tableTotal.RowGroups[0].Rows[0].Cells.Add(new TableCell(new Paragraph(new Run("Montant HT : " + (this.MontantTotalHT - this.Escompte).ToString("#,##0.00") + " €"))));
            tableTotal.RowGroups[0].Rows.Add(new TableRow());
            // HT is printed net of the discount, so HT + TVA = TTC: with HT 1000 and Escompte 100
            // it shows 900 + 180 = 1080.
            tableTotal.RowGroups[0].Rows[1].Cells.Add(new TableCell(new Paragraph(new Run("TVA 20 % : " + this.TVA.ToString("#,##0.00") + " €"))));
            tableTotal.RowGroups[0].Rows.Add(new TableRow());
            // Reads MontantTotalTTC, which is recomputed from MontantTotalHT, Escompte and TVA at
            // this moment.
            tableTotal.RowGroups[0].Rows[2].Cells.Add(new TableCell(new Paragraph(new Run("Montant TTC : " + this.MontantTotalTTC.ToString("#,##0.00") + " €"))));

            tableTotal.BorderThickness = new Thickness(1);
            tableTotal.BorderBrush = new SolidColorBrush(Color.FromRgb(0, 0, 0));

            tableF.RowGroups[0].Rows[0].Cells.Add(new TableCell(tableTotal));

            doc.Blocks.Add(groupFooter);

            // The document is freshly built on every call, so changes made to the order afterwards
            // do not appear in it.
            return doc;
        }
    }
}
