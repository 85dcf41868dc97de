/*
 * Gives NHibernate access through one session factory, built lazily on first use from the default
 * configuration, and one cached shared session. OpenSession hands out independent sessions, while
 * Session reuses the cached one until CloseSession clears it.
 */
using NHibernate;
using NHibernate.Cfg;

namespace _dorviZo
{
    public class NHibernateHelper
    {
        private static ISessionFactory _sessionFactory;
        private static ISession _session;

        private static ISessionFactory SessionFactory
        {
            get
            {
                // The factory is built only once, and later calls return the cached instance.
                if (_sessionFactory == null)
                {
                    var configuration = new Configuration();
                    configuration.Configure();
                    _sessionFactory = configuration.BuildSessionFactory();
                }

                return _sessionFactory;
            }
        }

        public static ISession Session
        {
            get
            {
                if (_session == null)
                {
                    _session = OpenSession();
                }

                return _session;
            }
        }

        /// <summary>
        /// Returns a new session on each call, separate from the shared one, so the caller must
        /// close it.
        /// </summary>
        public static ISession OpenSession()
        {
            return SessionFactory.OpenSession();
        }

        /// <summary>
        /// This closes the shared session; the next use of Session opens a new one.
        /// </summary>
        public static void CloseSession()
        {
            // Requires that Session has been read since the last close; otherwise _session is null
            // here.
            _session.Close();
            _session = null;
        }
    }
}
