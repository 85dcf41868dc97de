/*
 * Holds one client address with its contact details, two flags and a back reference to the owning
 * Client, and formats itself as three text lines.
 */
namespace _dorviZo.Class
{
public class AdresseClient
{

    public virtual int Id { get; set; }

    public virtual string Code { get; set; }

    public virtual string Addr1 { get; set; }

    public virtual string Addr2 { get; set; }

    public virtual string PostCode { get; set; }

    public virtual string City { get; set; }

    public virtual bool AddresseSurFicheClient { get; set; }

    public virtual string Telephone { get; set; }

    public virtual string Fax { get; set; }

    public virtual string Mail { get; set; }

    public virtual bool AdresseParDefautLivraison { get; set; }

    public virtual Client Client { get; set; }

    /// <summary>
    /// Null parts concatenate as empty text, so a missing Addr2 leaves a blank middle line.
    /// </summary>
    public override string ToString()
    {
        return Addr1 + "\n" + Addr2 + "\n" + PostCode + " " + City;
    }
}

}
