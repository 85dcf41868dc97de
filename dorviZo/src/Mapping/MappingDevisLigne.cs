/*
 * Removes every DevisLigne row in a single bulk HQL delete on the shared session.
 */
using _dorviZo.Class;
using NHibernate;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingDevisLigne
    {
        public static void DeleteAllDevisLigne()
        {
            NHibernateHelper.Session.CreateQuery("delete from DevisLigne").ExecuteUpdate();
        }
    }
}
