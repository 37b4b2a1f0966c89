/*
 * Loads the Entity Framework metadata from the resources of MTURNO's assembly and checks it
 * against the program's entity classes. The first theory checks that an entity set maps to a dbo
 * table of the same name, with the expected single key and the listed columns under their property
 * names. The second checks that each model property exists on the class with a matching CLR type.
 */
using System;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using Reportes;
using Xunit;

namespace REPORTES.Tests
{
    /// <summary>
    /// The Entity Framework model embedded in REPORTES (INFORESTModel.csdl/.ssdl/.msl), read
    /// without a server.
    /// </summary>
    public class ModeloTests
    {
        private static readonly MetadataWorkspace modelo = new MetadataWorkspace(new[] { "res://*/" }, new[] { typeof(MTURNO).Assembly });

        [Theory]
        [InlineData("MTURNO", "tTurno", "tTurno,fInicial,tUsuario")]
        [InlineData("TPARAMETRO", "tCodigoParametro", "tRazonSocial")]
        public void MapeaLaTablaConLaClaveYLasColumnasQueLeeElPrograma(string tabla, string clave, string columnas)
        {
            EntitySetMapping mapeo = modelo.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                .EntitySetMappings.Single(m => m.EntitySet.Name == tabla);
            // Single fails if the set has more than one type mapping or more than one fragment.
            MappingFragment fragmento = mapeo.EntityTypeMappings.Single().Fragments.Single();
            Assert.Equal("dbo", fragmento.StoreEntitySet.Schema);
            // A store set with no explicit table name uses its own name as the table.
            Assert.Equal(tabla, fragmento.StoreEntitySet.Table ?? fragmento.StoreEntitySet.Name);
            Assert.Equal(clave, mapeo.EntitySet.ElementType.KeyMembers.Single().Name);
            foreach (string columna in columnas.Split(','))
            {
                Assert.Equal(columna, fragmento.PropertyMappings.OfType<ScalarPropertyMapping>()
                    .Single(p => p.Property.Name == columna).Column.Name);
            }
        }

        [Theory]
        [InlineData(typeof(MTURNO))]
        [InlineData(typeof(TPARAMETRO))]
        public void CadaPropiedadDeLaClaseEstaEnElModeloConSuTipo(Type clase)
        {
            EntityType tipo = modelo.GetItem<EntityType>("INFORESTModel." + clase.Name, DataSpace.CSpace);
            // Equal counts, together with the lookup of each model property by name below, mean
            // the class has no property that the model lacks.
            Assert.Equal(clase.GetProperties().Length, tipo.Properties.Count);
            foreach (EdmProperty propiedad in tipo.Properties)
            {
                Type clr = clase.GetProperty(propiedad.Name).PropertyType;
                // Nullable types are unwrapped, so a DateTime? property matches a DateTime model
                // property.
                Assert.Equal(propiedad.PrimitiveType.ClrEquivalentType, Nullable.GetUnderlyingType(clr) ?? clr);
            }
        }
    }
}
