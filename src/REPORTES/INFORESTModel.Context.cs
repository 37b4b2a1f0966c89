/*
 * Opens the INFORESTEntities database through the named connection string and exposes MTURNO and
 * TPARAMETRO as queryable, updatable sets.
 */
namespace Reportes
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class INFORESTEntities : DbContext
    {
        public INFORESTEntities()
            : base("name=INFORESTEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First model building, so the model must come from the
            // connection-string metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<MTURNO> MTURNO { get; set; }
        public DbSet<TPARAMETRO> TPARAMETRO { get; set; }
    }
}
