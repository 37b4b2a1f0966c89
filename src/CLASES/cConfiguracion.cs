namespace CLASES
{
    /// <summary>
    /// Heading data of the hotel or of the agency (Inmobiliaria).
    /// </summary>
    public class cEstablecimiento
    {
        public string Nombre { get; set; } = "";
        public string Slogan { get; set; } = "";
        public byte[] Logo { get; set; }
        public string Direccion { get; set; } = "";
        public string Telefono { get; set; } = "";
        public string Celular { get; set; } = "";
    }

    public static class cConfiguracion
    {
        public static cEstablecimiento Hotel { get; set; } = new cEstablecimiento();
        public static cEstablecimiento Inmobiliaria { get; set; } = new cEstablecimiento();
        public static string TextoCheckOut { get; set; } = "";
        // Printed after the dates, e.g. "14:00".
        public static string HoraCheckIn { get; set; } = "";
        public static string HoraCheckOut { get; set; } = "";
    }
}
