/*
 * Holds one search result row: seven properties, each a getter and setter over its own private
 * field, with no validation or conversion.
 */
namespace Busqueda_Avanzada
{
    /// <summary>
    /// Agent row for the clientes and proveedores searches. Generadorid is the value Seleccionar
    /// saves as Key.
    /// </summary>
    public class AgentesBusqueda
    {
        private decimal _Generadorid;
        private string _Nombre;
        private string _Direccion;
        private string _Ciudad;
        private string _Provincia;
        private string _Telefonos;
        private string _Otros_Datos;
        /// <summary>
        /// Only Generadorid is a value type, so it is 0 on a new row, while the six string
        /// properties start as null.
        /// </summary>
        public decimal Generadorid { get { return _Generadorid; } set { _Generadorid = value; } }
        public string Nombre { get { return _Nombre; } set { _Nombre = value; } }
        public string Direccion { get { return _Direccion; } set { _Direccion = value; } }
        public string Ciudad { get { return _Ciudad; } set { _Ciudad = value; } }
        public string Provincia { get { return _Provincia; } set { _Provincia = value; } }
        public string Telefonos { get { return _Telefonos; } set { _Telefonos = value; } }
        public string Otros_Datos { get { return _Otros_Datos; } set { _Otros_Datos = value; } }
    }
}
