/*
 * Models a client with its addresses, quotes, orders and contacts, and derives figures from those
 * lists on each read. The address getters pick the first address flagged AddresseSurFicheClient,
 * the quote getters split LstDevisClient on the PERDU status, and the revenue getters sum
 * MontantTotalHT of invoiced orders over yearly windows anchored on AppHelper.DateDebutAnnee.
 * Nothing is cached, so every read rescans the lists and reflects their current contents.
 */
namespace _dorviZo.Class
{
    using System.Collections.Generic;
    using System.Linq;

    public class Client
{

    public virtual int Id { get; set; }

    public virtual string Code { get; set; }

    public virtual string CodeClient { get; set; }

    public virtual string Name { get; set; }

    public virtual string Name2 { get; set; }

    public virtual string CodeVendeur { get; set; }

    public virtual string Telephone { get; set; }

    public virtual string Fax { get; set; }

    public virtual string Mail { get; set; }

    public virtual decimal RemiseChassis { get; set; }

    public virtual decimal RemiseTarif { get; set; }

    public virtual string ConditionPaiement { get; set; }

    public virtual string ModeReglement { get; set; }

    public virtual decimal AssuranceCredit { get; set; }

    public virtual bool IsClient { get; set; }

    public virtual string SecteurLivraison { get; set; }

    public virtual bool AccesConfigurateur { get; set; }

    public virtual bool AccesHerculePro { get; set; }

    public virtual bool AccesProDevis { get; set; }

    public virtual bool AccesTarifPapier { get; set; }

    /// <summary>
    /// Returns the flagged address formatted by AdresseClient.ToString, or an empty string when no
    /// address carries the flag; if several do, list order decides which one wins.
    /// </summary>
    public virtual string Adresse
    {
        get
        {
            AdresseClient ad = LstAdresseClient.FirstOrDefault(a => a.AddresseSurFicheClient);
            if (ad != null)
            {
                return ad.ToString();
            }
            return "";
        }
    }

    /// <summary>
    /// Same lookup as Adresse, returning only the postal code of the flagged address.
    /// </summary>
    public virtual string CodePostal
    {
        get
        {
            AdresseClient ad = LstAdresseClient.FirstOrDefault(a => a.AddresseSurFicheClient);
            if (ad != null)
            {
                return ad.PostCode;
            }
            return "";
        }
    }

    public virtual string City
    {
        get
        {
            AdresseClient ad = LstAdresseClient.FirstOrDefault(a => a.AddresseSurFicheClient);
            if (ad != null)
            {
                return ad.City;
            }
            return "";
        }
    }

    /// <summary>
    /// Sums invoiced orders dated from AppHelper.DateDebutAnnee onward with no upper bound; an
    /// empty order list gives 0.
    /// </summary>
    public virtual decimal ChiffreAffaireA
    {
        get
        {
            decimal montant = 0;
            List<Commande> lstcom = LstCommandeClient.Where(c => c.Statut == StatutCommande.FACTURE && c.DateCommande >= AppHelper.DateDebutAnnee).ToList();
            foreach (Commande com in lstcom)
            {
                montant += com.MontantTotalHT;
            }
            return montant;
        }
    }

    /// <summary>
    /// Sums every order whose status is anything other than FACTURE, whatever its date, so no order
    /// counted here appears in the invoiced totals.
    /// </summary>
    public virtual decimal MontantCmdEnCours
    {
        get
        {
            decimal montant = 0;
            List<Commande> lstcom = LstCommandeClient.Where(c => c.Statut != StatutCommande.FACTURE).ToList();
            foreach (Commande com in lstcom)
            {
                montant += com.MontantTotalHT;
            }
            return montant;
        }
    }

    /// <summary>
    /// Covers the year before the start date: with a start S, orders dated from S minus one year up
    /// to but not including S.
    /// </summary>
    public virtual decimal ChiffreAffaireA1
    {
        get
        {
            decimal montant = 0;
            // The end bound is exclusive, so an invoiced order dated exactly on
            // AppHelper.DateDebutAnnee counts only in ChiffreAffaireA.
            List<Commande> lstcom = LstCommandeClient.Where(c => c.Statut == StatutCommande.FACTURE && c.DateCommande < AppHelper.DateDebutAnnee && c.DateCommande >= AppHelper.DateDebutAnnee.AddYears(-1)).ToList();
            foreach (Commande com in lstcom)
            {
                montant += com.MontantTotalHT;
            }
            return montant;
        }
    }

    /// <summary>
    /// Covers the year before that, from S minus two years up to but not including S minus one
    /// year, so A, A1 and A2 do not overlap.
    /// </summary>
    public virtual decimal ChiffreAffaireA2
    {
        get
        {
            decimal montant = 0;
            // Same bounds as ChiffreAffaireA1, so an order exactly one year before the start date
            // counts only in A1.
            List<Commande> lstcom = LstCommandeClient.Where(c => c.Statut == StatutCommande.FACTURE && c.DateCommande < AppHelper.DateDebutAnnee.AddYears(-1) && c.DateCommande >= AppHelper.DateDebutAnnee.AddYears(-2)).ToList();
            foreach (Commande com in lstcom)
            {
                montant += com.MontantTotalHT;
            }
            return montant;
        }
    }

    public virtual IList<AdresseClient> LstAdresseClient { get; set; }

    /// <summary>
    /// Complement of the flagged address: every address without AddresseSurFicheClient, built as a
    /// fresh list on each read, so adding to the result does not change LstAdresseClient.
    /// </summary>
    public virtual IList<AdresseClient> LstAdresseClientSupplementaire 
    {
        get
        {
            return LstAdresseClient.Where(a => !a.AddresseSurFicheClient).ToList(); 
        }
    }

    public virtual IList<Devis> LstDevisClient { get; set; }

    //Devis du client dont on ne traite pas les devis perdus
    public virtual IList<Devis> LstDevisEnCours 
    {
        get
        {
            return LstDevisClient.Where(d => d.Statut != StatutDevis.PERDU).ToList();
        }
    }

    //Devis du client concernant les devis perdus
    public virtual IList<Devis> LstDevisPerdu
    {
        get
        {
            return LstDevisClient.Where(d => d.Statut == StatutDevis.PERDU).ToList();
        }
    }

    public virtual IList<Commande> LstCommandeClient { get; set; }

    public virtual IList<Contact> LstContact { get; set; }

    /// <summary>
    /// Starts all four lists empty so the derived getters work on a new client instead of failing
    /// on a null list.
    /// </summary>
    public Client()
    {
        LstAdresseClient = new List<AdresseClient>();
        LstDevisClient = new List<Devis>();
        LstCommandeClient = new List<Commande>();
        LstContact = new List<Contact>();
    }

}

}
