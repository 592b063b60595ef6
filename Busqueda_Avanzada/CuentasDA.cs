/*
 * Reads the account tree for the account search. Cuentas_Buscador_Arbol calls
 * sp_Cuentas_Buscador_Arbol_Sel over Configuracion.Connection and maps each row to a Cuentas
 * object through loadCuenta. Errors are shown in a message box and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Busqueda_Avanzada
{
	public static class CuentasDA
	{
		public static List<Cuentas> selectBy(int id1, int id2)
		{
			return null;
		}

		/// <summary>
		/// Returns an empty list for no rows and null on any exception. The reader is closed in
		/// finally on both paths.
		/// </summary>
		public static List<Cuentas> Cuentas_Buscador_Arbol(int Esta_Empresa, int IncluirNoImputables)
		{
			SqlDataReader dr = null;
			try
			{
				using (SqlConnection cn = new SqlConnection(Configuracion.Connection))
				{
					using (SqlCommand cmd = new SqlCommand())
					{
						cn.Open();
						List<Cuentas> list = new List<Cuentas>();
						cmd.Connection = cn;
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
						cmd.CommandText = "sp_Cuentas_Buscador_Arbol_Sel";
						cmd.CommandTimeout = 60;
						cmd.Parameters.AddWithValue("@Esta_Empresa", Esta_Empresa);
						cmd.Parameters.AddWithValue("@IncluirNoImputables", IncluirNoImputables);
						dr = cmd.ExecuteReader();
						while (dr.Read())
						{
							Cuentas toLoad = loadCuenta(dr);

							list.Add(toLoad);
						}
						return list;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "CuentasDA->Cuentas_Buscador_Arbol");
				return null;
			}
			finally
			{
				if (dr != null)
					dr.Close();
			}
		}

		/// <summary>
		/// Generadorid is read as Int32 here, while AgentesBusquedaDA reads its Generadorid as
		/// decimal. NULL columns keep the default.
		/// </summary>
		public static Cuentas loadCuenta(SqlDataReader dr)
		{
			Cuentas aCuentas = new Cuentas();
			if (!Convert.IsDBNull(dr["CuentaNumero"]))
				aCuentas.CuentaNumero = dr["CuentaNumero"].ToString();
			if (!Convert.IsDBNull(dr["CuentaNombre"]))
				aCuentas.CuentaNombre = dr["CuentaNombre"].ToString();
			if (!Convert.IsDBNull(dr["Generadorid"]))
				aCuentas.Generadorid = Convert.ToInt32(dr["Generadorid"]);

			return aCuentas;
		}
	}
}
