/*
 * One line of a devis (quote): dimensions, quantity and unit price, a computed line total, a back
 * reference to its parent Devis and an optional chassis image loaded from disk.
 */
using System;
using System.Windows.Media.Imaging;

namespace _dorviZo.Class
{
    public class DevisLigne
    {
        public virtual int Id { get; set; }

        public virtual int No_Line { get; set; }

        public virtual String Repere { get; set; }

        public virtual String Produit { get; set; }

        public virtual int Largeur { get; set; }
        public virtual int Longueur { get; set; }

        public virtual int Quantite { get; set; }
        public virtual decimal MontantUnitaireHT { get; set; }
        /// <summary>
        /// Computed on each read and never stored, for example 12.50 unit price times Quantite 4
        /// gives 50.00.
        /// </summary>
        public virtual decimal MontantTotalHT { get { return MontantUnitaireHT * Quantite; } }

        public virtual String Description { get; set; }

        //navigation pour ramener le devis meres
        public virtual Devis Devis { get; set; }

        public virtual String LienImageChassis { get; set; }

        public virtual BitmapImage ImageChassisConvert
        {
            get
            {
                // A null, empty or "." link yields no image, so callers must handle null.
                if(LienImageChassis != null && LienImageChassis != "." && LienImageChassis != "")
                {
                    // The link is appended to a fixed local folder, and each read builds a new
                    // BitmapImage from that file.
                    return new BitmapImage(new Uri(@"C:\Data\MELREZOCommercial\Images\Devis\" + LienImageChassis));
                }

                return null;
            }
        }
    }
}
