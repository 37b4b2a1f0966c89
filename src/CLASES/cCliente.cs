/*
 * Plain holders for a client, its locality and the user who leaves a note. A client keeps Nombre
 * and DNI as settable properties, while its contact data and locality are set once in the
 * constructor and then read through accessor methods that offer no way to change them.
 */
namespace CLASES
{
    public class cLocalidad
    {
        public cLocalidad(string nombre)
        {
            Nombre = nombre;
        }
        public string Nombre { get; set; }
    }

    public class cCliente
    {
        private string _direccion, _telefono, _celular, _mail, _profesion;
        private cLocalidad _localidad;

        /// <summary>
        /// Omitted contact fields default to empty text; only the locality gets a replacement when
        /// null.
        /// </summary>
        public cCliente(string nombre, string dni, string direccion = "", string telefono = "", string celular = "",
            string mail = "", string profesion = "", cLocalidad localidad = null)
        {
            Nombre = nombre;
            DNI = dni;
            _direccion = direccion;
            _telefono = telefono;
            _celular = celular;
            _mail = mail;
            _profesion = profesion;
            // A missing locality becomes one with an empty name, so oLocalidad() never returns
            // null and callers can read its Nombre without a check.
            _localidad = localidad ?? new cLocalidad("");
        }
        public string Nombre { get; set; }
        // Text: the callers only print it.
        public string DNI { get; set; }
        public string Direccion()
        {
            return _direccion;
        }
        public string Telefono()
        {
            return _telefono;
        }
        public string Celular()
        {
            return _celular;
        }
        public string Mail()
        {
            return _mail;
        }
        public string Profesion()
        {
            return _profesion;
        }
        public cLocalidad oLocalidad()
        {
            return _localidad;
        }
    }

    /// <summary>
    /// Who leaves a note.
    /// </summary>
    public class cUsuario
    {
        public cUsuario(string nombre)
        {
            Nombre = nombre;
        }
        public string Nombre { get; set; }
    }
}
