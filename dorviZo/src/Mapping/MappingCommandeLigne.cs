/*
 * Removes every CommandeLigne row in a single bulk HQL delete on the shared session.
 */
using _dorviZo.Class;
using NHibernate;
using NHibernate.Criterion;
using System.Linq;

namespace _dorviZo.Mapping
{
    public static class MappingCommandeLigne
    {
        public static void DeleteAllCommandeLigne()
        {
            NHibernateHelper.Session.CreateQuery("delete from CommandeLigne").ExecuteUpdate();
        }
    }
}
