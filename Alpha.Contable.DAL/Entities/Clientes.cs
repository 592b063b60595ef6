/*
 * Holds one client row: an integer generadorid plus the Nombre and Direccion strings, each a
 * property over its own private field with no checks on assignment.
 */
using System;
using System.Data.SqlClient;

namespace Alpha.Contable.DAL.Entities
{
    public class Clientes
    {

        private Int32 _generadorid;
        public Int32 generadorid
        {
            get { return _generadorid; }
            set { _generadorid = value; }
        }

        private String _Nombre;
        public String Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        private String _Direccion;
        public String Direccion
        {
            get { return _Direccion; }
            set { _Direccion = value; }
        }
    }

}
