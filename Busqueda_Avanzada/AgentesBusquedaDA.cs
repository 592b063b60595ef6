/*
 * Loads search agents for a role. selectAll runs sp_AgentesBusquedaLoadAll over
 * Configuracion.Connection and turns each result row into an AgentesBusqueda through
 * loadAgentesBusqueda. Configuracion.Conectar must have set the connection string first. Any
 * failure is shown in a message box and handed back as null instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;

namespace Busqueda_Avanzada
{
	public static class AgentesBusquedaDA
	{
        public static List<AgentesBusqueda> selectBy(int id1, int id2)
		{
			return null;
		}

		/// <summary>
		/// Returns an empty list when the procedure yields no rows and null when anything throws,
		/// so callers must tell the two apart.
		/// </summary>
		public static List<AgentesBusqueda> selectAll(int id_Rol)
		{
			SqlDataReader dr = null;
			try
			{
				using (SqlConnection cn = new SqlConnection(Configuracion.Connection))
				{
					using (SqlCommand cmd = new SqlCommand())
					{
						cn.Open();
						List<AgentesBusqueda> list = new List<AgentesBusqueda>();
						cmd.Connection = cn;
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
						cmd.CommandText = "sp_AgentesBusquedaLoadAll";
						cmd.CommandTimeout = 20;
                        cmd.Parameters.AddWithValue("@Id_Rol", id_Rol);
						dr = cmd.ExecuteReader();
						while (dr.Read())
						{
                            AgentesBusqueda toLoad = loadAgentesBusqueda(dr);

							list.Add(toLoad);
						}
						return list;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "AgentesBusquedaDA->SelectAll");
				return null;
			}
			finally
			{
				// Runs on both the success and error paths, after the using blocks have disposed
				// the command and connection. dr is still null if the failure came before
				// ExecuteReader.
				if (dr != null)
					dr.Close();
			}
		}

		/// <summary>
		/// NULL columns are skipped and leave the property at its default. A column name missing
		/// from the result set makes the indexer throw, and selectAll catches that.
		/// </summary>
		public static AgentesBusqueda loadAgentesBusqueda(SqlDataReader dr)
        {
			AgentesBusqueda aAgentesBusqueda = new AgentesBusqueda();
			if (!Convert.IsDBNull(dr["Generadorid"]))
				aAgentesBusqueda.Generadorid = Convert.ToDecimal(dr["Generadorid"]);
			if (!Convert.IsDBNull(dr["Nombre"]))
				aAgentesBusqueda.Nombre = dr["Nombre"].ToString();
			if (!Convert.IsDBNull(dr["Direccion"]))
				aAgentesBusqueda.Direccion = dr["Direccion"].ToString();
			if (!Convert.IsDBNull(dr["Ciudad"]))
				aAgentesBusqueda.Ciudad = dr["Ciudad"].ToString();
			if (!Convert.IsDBNull(dr["Provincia"]))
                aAgentesBusqueda.Provincia = dr["Provincia"].ToString();
			if (!Convert.IsDBNull(dr["Telefonos"]))
				aAgentesBusqueda.Telefonos = dr["Telefonos"].ToString();
			if (!Convert.IsDBNull(dr["Otros_Datos"]))
				aAgentesBusqueda.Otros_Datos = dr["Otros_Datos"].ToString();

			return aAgentesBusqueda;
		}
     }
}
