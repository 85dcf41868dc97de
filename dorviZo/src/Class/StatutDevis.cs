/*
 * Lists the four quote statuses that Devis turns into display labels.
 */
namespace _dorviZo.Class
{
    public enum StatutDevis
    {
        ECSAISIE = 1,
        COMCLIENT = 2,
        PERDU = 3,
        ENCMD = 4
    }
}
