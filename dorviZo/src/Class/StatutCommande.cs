/*
 * Lists order statuses, each with an explicitly assigned numeric value.
 */
namespace _dorviZo.Class
{
    public enum StatutCommande
    {
        ECSAISIE = 0,
        ENVOYCLIENT = 60000,
        ATTENTE48H = 120000,
        LANCE = 70000,
        LIVRE = 4,
        FACTURE = 5,
    }
}
