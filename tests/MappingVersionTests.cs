/*
 * Checks the stored database version: absent on an empty base, "v1.0" once added, replaced by
 * MAJVersionDataBase, and still readable after the shared session is closed.
 */
using _dorviZo.Mapping;
using Xunit;

namespace _dorviZo.Tests
{
    public class MappingVersionTests
    {
        [Fact]
        public void VersionDeLaBase_AjouteeLueEtMiseAJour()
        {
            Donnees.ViderBase();
            Assert.Null(MappingVersion.getVersionDataBase());

            MappingVersion.addVersionDataBase();
            NHibernateHelper.Session.Clear();
            Assert.Equal("v1.0", MappingVersion.getVersionDataBase().Value);

            MappingVersion.MAJVersionDataBase("v1.1");
            NHibernateHelper.Session.Clear();
            Assert.Equal("v1.1", MappingVersion.getVersionDataBase().Value);

            // Après la fermeture de la session partagée, la suivante est ouverte à la demande.
            NHibernateHelper.CloseSession();
            // This read succeeds only if a new session is opened on demand after CloseSession.
            Assert.Equal("v1.1", MappingVersion.getVersionDataBase().Value);
        }
    }
}
