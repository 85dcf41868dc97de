/*
 * Checks the Entity Framework model behind NAVEntities without a database. The CSDL, SSDL and MSL
 * embedded in its assembly are loaded and the mapping views are generated. Each entity set is then
 * matched to a DbSet property of NAVEntities and compared with its class: type name, presence of a
 * key, and every property name with its CLR type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Xml;
using _dorviZo.NAVISION;
using Xunit;

namespace _dorviZo.Tests
{
    /// <summary>
    /// La base de l'ERP n'est pas joignable ici : le modèle de NAVEntities est chargé depuis les
    /// ressources de dorviZo, ses vues générées, et chaque type comparé à sa classe NAVISION.
    /// </summary>
    public class NAVModelTests
    {
        private static XmlReader[] Lire(string ressource)
        {
            // The name must equal the manifest resource name exactly. GetManifestResourceStream
            // returns null for an unknown name, and XmlReader.Create then throws.
            return new[] { XmlReader.Create(typeof(NAVEntities).Assembly.GetManifestResourceStream(ressource)) };
        }

        [Fact]
        public void ModeleNAV_VuesGenereesEtTypesConformesAuxClasses()
        {
            EdmItemCollection edm = new EdmItemCollection(Lire("NAVModel.csdl"));
            StoreItemCollection store = new StoreItemCollection(Lire("NAVModel.ssdl"));
            StorageMappingItemCollection mapping = new StorageMappingItemCollection(edm, store, Lire("NAVModel.msl"));
            List<EdmSchemaError> erreurs = new List<EdmSchemaError>();
            // GenerateViews collects mapping errors into the list instead of throwing, so an empty
            // list means the three files agree.
            mapping.GenerateViews(erreurs);
            Assert.Empty(erreurs);

            EntityContainer conteneur = edm.GetItems<EntityContainer>().Single();
            Assert.Equal("NAVEntities", conteneur.Name);
            // DbSet properties keyed by name give the expected entity set names and, through their
            // generic argument, the entity classes.
            Dictionary<string, Type> dbSets = typeof(NAVEntities).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .ToDictionary(p => p.Name, p => p.PropertyType.GetGenericArguments()[0]);
            Assert.Equal(dbSets.Keys.OrderBy(n => n), conteneur.BaseEntitySets.Select(s => s.Name).OrderBy(n => n));
            foreach (EntitySetBase ensemble in conteneur.BaseEntitySets)
            {
                Type classe = dbSets[ensemble.Name];
                EntityType type = (EntityType)ensemble.ElementType;
                Assert.Equal(classe.Name, type.Name);
                // Each entity type must declare a key, such as the composite keys of the NAVISION
                // classes.
                Assert.NotEmpty(type.KeyMembers);
                // Property names and CLR types must match one to one, e.g. "timestamp : Byte[]"
                // and "Document_Date : DateTime". An extra or retyped property on either side
                // fails the test.
                Assert.Equal(classe.GetProperties().Select(p => p.Name + " : " + p.PropertyType.Name).OrderBy(p => p),
                    type.Properties.Select(p => p.Name + " : " + ((PrimitiveType)p.TypeUsage.EdmType).ClrEquivalentType.Name).OrderBy(p => p));
            }
        }
    }
}
