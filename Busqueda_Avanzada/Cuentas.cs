/*
 * Carries one row for the cuentas search: number and name as text plus an integer Generadorid,
 * which Form1 hides in the grid but returns as the selection key.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;

namespace Busqueda_Avanzada
{
    public class Cuentas
    {
        private string _CuentaNumero;
        private string _CuentaNombre;
        private int _Generadorid;
        public string CuentaNumero { get { return _CuentaNumero; } set { _CuentaNumero = value; } }
        public string CuentaNombre { get { return _CuentaNombre; } set { _CuentaNombre = value; } }
        public int Generadorid { get { return _Generadorid; } set { _Generadorid = value; } }
    }
}
