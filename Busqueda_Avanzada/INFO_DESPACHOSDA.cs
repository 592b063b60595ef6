/*
 * Lists operations from the historical database. selectAll runs sp_Consulta_Operaciones_Sel over
 * Configuracion.HistConnection, with no parameters and a 10-second timeout, and maps each row to
 * INFO_DESPACHOS through loadINFO_DESPACHOS. Configuracion.Conectar must set HistConnection
 * beforehand, either from the HISTORIAL entry or from the explicit string. Exceptions are reported
 * in a message box and become a null result.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Busqueda_Avanzada
{
	public static class INFO_DESPACHOSDA
	{
		/// <summary>
		/// Returns an empty list when no rows come back and null on any error, including a timeout
		/// or an unreachable server.
		/// </summary>
		public static List<INFO_DESPACHOS> selectAll()
		{
			SqlDataReader dr = null;
			try
			{
				using (SqlConnection cn = new SqlConnection(Configuracion.HistConnection))
				{
					using (SqlCommand cmd = new SqlCommand())
					{
						cn.Open();
						List<INFO_DESPACHOS> list = new List<INFO_DESPACHOS>();
						cmd.Connection = cn;
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
						cmd.CommandText = "sp_Consulta_Operaciones_Sel";
						cmd.CommandTimeout = 10;
						dr = cmd.ExecuteReader();
						while (dr.Read())
						{
							INFO_DESPACHOS toLoad = loadINFO_DESPACHOS(dr);

							list.Add(toLoad);
						}
						return list;
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "INFO_DESPACHOSDA->SelectAll");
				return null;
			}
			finally
			{
				// Closes the reader on both the success and error paths. dr is still null if the
				// failure happened before ExecuteReader.
				if (dr != null)
					dr.Close();
			}
		}

		/// <summary>
		/// All thirteen columns must be present in the result set, since each is looked up by name.
		/// Only FECHA_OFICIALIZACION is converted, with Convert.ToDateTime; the rest become
		/// strings.
		/// </summary>
		public static INFO_DESPACHOS loadINFO_DESPACHOS(SqlDataReader dr)
		{
			INFO_DESPACHOS aINFO_DESPACHOS = new INFO_DESPACHOS();
			if (!Convert.IsDBNull(dr["DESPACHO"]))
				aINFO_DESPACHOS.DESPACHO = dr["DESPACHO"].ToString();
			if (!Convert.IsDBNull(dr["DESTINACION"]))
				aINFO_DESPACHOS.DESTINACION = dr["DESTINACION"].ToString();
			if (!Convert.IsDBNull(dr["IDENTIFICADOR_PROPIO"]))
				aINFO_DESPACHOS.IDENTIFICADOR_PROPIO = dr["IDENTIFICADOR_PROPIO"].ToString();
			if (!Convert.IsDBNull(dr["COMPRADOR_VENDEDOR"]))
				aINFO_DESPACHOS.COMPRADOR_VENDEDOR = dr["COMPRADOR_VENDEDOR"].ToString();
			if (!Convert.IsDBNull(dr["CUIT_IMPO_EXPO"]))
				aINFO_DESPACHOS.CUIT_IMPO_EXPO = dr["CUIT_IMPO_EXPO"].ToString();
			if (!Convert.IsDBNull(dr["DIVISA_FOB"]))
				aINFO_DESPACHOS.DIVISA_FOB = dr["DIVISA_FOB"].ToString();
			if (!Convert.IsDBNull(dr["MONTO_FOB"]))
				aINFO_DESPACHOS.MONTO_FOB = dr["MONTO_FOB"].ToString();
			if (!Convert.IsDBNull(dr["PESO_BRUTO_BULTOS"]))
				aINFO_DESPACHOS.PESO_BRUTO_BULTOS = dr["PESO_BRUTO_BULTOS"].ToString();
			if (!Convert.IsDBNull(dr["FECHA_OFICIALIZACION"]))
				aINFO_DESPACHOS.FECHA_OFICIALIZACION = Convert.ToDateTime(dr["FECHA_OFICIALIZACION"]);
			if (!Convert.IsDBNull(dr["ESTADO_DESPACHO"]))
				aINFO_DESPACHOS.ESTADO_DESPACHO = dr["ESTADO_DESPACHO"].ToString();
			if (!Convert.IsDBNull(dr["RESPONSABLE"]))
				aINFO_DESPACHOS.RESPONSABLE = dr["RESPONSABLE"].ToString();
			if (!Convert.IsDBNull(dr["NOTAS"]))
				aINFO_DESPACHOS.NOTAS = dr["NOTAS"].ToString();
			if (!Convert.IsDBNull(dr["Identificador_Externo"]))
				aINFO_DESPACHOS.Identificador_Externo = dr["Identificador_Externo"].ToString();

			return aINFO_DESPACHOS;
		}

	}
}
