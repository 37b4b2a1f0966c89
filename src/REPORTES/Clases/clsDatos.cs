/*
 * Row shape for raw SQL queries, mapping two text columns by name.
 */
namespace Reportes.Clases
{
    public class clsDatos
    {
        public string Dato { get; set; }
        public string ttipodocumento{ get; set; }
    }
}
