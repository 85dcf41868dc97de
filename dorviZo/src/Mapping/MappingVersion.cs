/*
 * Reads and writes the database version, kept as one Version row whose Code is "VERSION_BDD".
 */
using _dorviZo.Class;
using NHibernate;
using NHibernate.Criterion;
using System;

namespace _dorviZo.Mapping
{
    public static class MappingVersion
    {
        public static Class.Version getVersionDataBase()
        {
            // Returns null when the row does not exist yet.
            return NHibernateHelper.Session.CreateCriteria(typeof(Class.Version))
                                         .Add(Restrictions.Eq("Code", "VERSION_BDD"))
                                         .UniqueResult<Class.Version>();
        }

        /// <summary>
        /// Creates the row with value "v1.0".
        /// </summary>
        public static void addVersionDataBase()
        {
            Class.Version version = new Class.Version();
            version.Code = "VERSION_BDD";
            version.Value = "v1.0";

            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                NHibernateHelper.Session.SaveOrUpdate(version);
                Transaction.Commit();
            }
        }

        /// <summary>
        /// The row must already exist, so addVersionDataBase has to be called first on an empty
        /// database.
        /// </summary>
        public static void MAJVersionDataBase(String version)
        {
            Class.Version VersionBDD = getVersionDataBase();
            VersionBDD.Value = version;
            using (ITransaction Transaction = NHibernateHelper.Session.BeginTransaction())
            {
                NHibernateHelper.Session.SaveOrUpdate(VersionBDD);
                Transaction.Commit();
            }
        }
    }
}
