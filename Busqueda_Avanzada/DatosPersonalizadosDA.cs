/*
 * Fetches result sets as untyped DataTables instead of entity lists. getCarpetas runs
 * sp_Movimientos_Estado_Carpeta and getCuentas runs sp_Cuentas_Buscador_Arbol_Sel, both over
 * Configuracion.Connection with a 90-second timeout. Each table's columns are whatever the
 * procedure returns. On failure each method shows the message and returns null.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace Busqueda_Avanzada
{
	public static class DatosPersonalizadosDA
	{
		/// <summary>
		/// The connection is opened before Fill, so the adapter leaves it open and the using block
		/// closes it.
		/// </summary>
		public static DataTable getCarpetas(int Id_Empresa, int Id_Agente, Nullable<int> ValorizadosUnicamente)
		{
			DataTable dt = new DataTable();
			SqlDataAdapter da = null;
			try
			{
				using (SqlConnection cn = new SqlConnection(Configuracion.Connection))
				{
					using (SqlCommand cmd = new SqlCommand())
					{
						cn.Open();

						cmd.Connection = cn;
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
						cmd.CommandText = "sp_Movimientos_Estado_Carpeta";
						cmd.CommandTimeout = 90;

						cmd.Parameters.AddWithValue("@Id_Empresa", Id_Empresa);
						cmd.Parameters.AddWithValue("@Id_Agente", Id_Agente);
						cmd.Parameters.AddWithValue("@ValorizadosUnicamente", ValorizadosUnicamente);

						da = new SqlDataAdapter(cmd);

						da.Fill(dt);

						return dt;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				return null;
			}
		}

		public static DataTable getCuentas(int Id_Empresa, int IncluirNoImputables)
		{
			DataTable dt = new DataTable();
			SqlDataAdapter da = null;
			try
			{
				using (SqlConnection cn = new SqlConnection(Configuracion.Connection))
				{
					using (SqlCommand cmd = new SqlCommand())
					{
						cn.Open();

						cmd.Connection = cn;
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
						cmd.CommandText = "sp_Cuentas_Buscador_Arbol_Sel";
						cmd.CommandTimeout = 90;

						cmd.Parameters.AddWithValue("@Esta_Empresa", Id_Empresa);
						cmd.Parameters.AddWithValue("@IncluirNoImputables", IncluirNoImputables);

						da = new SqlDataAdapter(cmd);

						da.Fill(dt);

						return dt;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				return null;
			}
		}

	}
}
