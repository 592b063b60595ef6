/*
 * Reads every row returned by the stored procedure sp_ClientesLoadAll into a list of Clientes
 * objects. selectAll walks the reader and hands each current row to loadClientes, which copies
 * three columns into a new object. On any exception the error is logged and passed to the base
 * class, and null is returned, so null means failure while an empty list means no rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Alpha.Persistence.Connection;
using Alpha.Contable.DAL.Entities;

namespace Alpha.Contable.DAL.DA
{
    public class ClientesDA:DaoBase
    {
        public List<Clientes> selectAll()
        {
            SqlDataReader dr = null;
            SqlCommand command = null;
            List<Clientes> ClientesList = new List<Clientes>();
            try
            {
                command = this.getSqlCommandSP("sp_ClientesLoadAll");
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    Clientes item = loadClientes(dr);
                    ClientesList.Add(item);
                }
                return (ClientesList);
            }
            catch (Exception e)
            {
                Util.Log.MyLog.getLog().Error("Error:" + e.Message);
                base.setError(e, _message);
                return (null);
            }
            finally
            {
                // dr is still null here if getSqlCommandSP or ExecuteReader threw, so the check
                // guards the Close on that path.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        public static Clientes loadClientes(SqlDataReader dr)
        {
            Clientes item = new Clientes();
            // A NULL column leaves the property at its default, 0 for generadorid and null for the
            // strings, instead of throwing on conversion.
            if (!Convert.IsDBNull(dr["generadorid"])) { item.generadorid = Convert.ToInt32(dr["generadorid"]); }
            if (!Convert.IsDBNull(dr["Nombre"])) { item.Nombre = dr["Nombre"].ToString(); }
            if (!Convert.IsDBNull(dr["Direccion"])) { item.Direccion = dr["Direccion"].ToString(); }

            return item;
        }

    }
}
