using System;
using System.Windows.Media.Imaging;

namespace _dorviZo.Class
{
    public class CommandeLigne
    {
        public virtual int Id { get; set; }

        public virtual int No_Line { get; set; }

        public virtual string Repere { get; set; }

        public virtual string Produit { get; set; }

        public virtual int Largeur { get; set; }

        public virtual int Longueur { get; set; }

        public virtual int Quantite { get; set; }

        public virtual decimal MontantUnitaireHT { get; set; }

        public virtual decimal MontantTotalHT
        {
            get
            {
                // Quantity 3 at 12.50 gives 37.50; a zero quantity gives 0.
                return this.MontantUnitaireHT * this.Quantite;
            }
        }

        public virtual string Description { get; set; }

        public virtual Commande Commande { get; set; }

        public virtual string LienImageChassis { get; set; }

        public virtual BitmapImage ImageChassisConvert
        {
            get
            {
                // A null, empty or "." name yields no image; any other name is appended to a fixed
                // folder path.
                if (LienImageChassis != null && LienImageChassis != "." && LienImageChassis != "")
                    return new BitmapImage(new Uri(@"C:\Data\MELREZOCommercial\Images\Commandes\" + this.LienImageChassis));
                else
                    return null;
            }
        }
    }
}
