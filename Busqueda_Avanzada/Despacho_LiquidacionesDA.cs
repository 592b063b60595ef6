/*
 * Reads the Despacho_Liquidaciones rows for one IDN_DESPACHO from the database at
 * Configuracion.HistConnection. selectAll runs the stored procedure, passes each reader row to
 * loadDespacho_Liquidaciones and collects the objects in a list. Any exception becomes a message
 * box and a null return, which Form1 treats as a load failure before closing; a query with no rows
 * returns an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows;
using System.Data.Common;


namespace Busqueda_Avanzada
{
 public static class Despacho_LiquidacionesDA
{


public static List<Despacho_Liquidaciones> selectBy(int id1, int id2) {
    return null;
    }
public static List<Despacho_Liquidaciones> selectAll(string IDN_DESPACHO) {
    SqlDataReader dr=null;
    try {
                using (SqlConnection cn = new SqlConnection(Configuracion.HistConnection))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        cn.Open();
                        List<Busqueda_Avanzada.Despacho_Liquidaciones> list = new List<Busqueda_Avanzada.Despacho_Liquidaciones>();
                        command.Connection = cn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "sp_Despacho_LiquidacionesLoadAll";
                        // Ten seconds; a slower procedure raises a SqlException, which the catch
                        // below turns into null.
                        command.CommandTimeout = 10;
                        // The key goes in as a string, so AddWithValue sends it as nvarchar.
                        command.Parameters.AddWithValue("@IDN_DESPACHO", IDN_DESPACHO);
                        dr = command.ExecuteReader();
                        while (dr.Read())
                        {
                            Despacho_Liquidaciones item = loadDespacho_Liquidaciones(dr);
                            list.Add(item);
                        }
                        return list;
                    }
                }
    }
    catch (Exception e) {
        System.Windows.Forms.MessageBox.Show(e.Message, "Despacho_LiquidacionesDA->SelectAll");
        return null;
        }
    finally {
        // Runs on both the return and the catch path, so the reader is closed even when mapping a
        // row throws partway through the loop.
        if (dr != null) { dr.Close(); }
        }
    }





/// <summary>
/// Copies eight named columns from the reader's current row as text, skipping DBNull so that
/// property keeps its default. All eight columns must be in the result set; a missing name makes
/// the reader indexer throw IndexOutOfRangeException, which selectAll reports and returns as null.
/// </summary>
public static Despacho_Liquidaciones loadDespacho_Liquidaciones(SqlDataReader dr) {
    Despacho_Liquidaciones ObjDespacho_Liquidaciones=new Despacho_Liquidaciones();
    if(!Convert.IsDBNull(dr["NRO_LINEA"])) {
        ObjDespacho_Liquidaciones.NRO_LINEA=dr["NRO_LINEA"].ToString();
        }
    if(!Convert.IsDBNull(dr["CODIGO_CONCEPTO"])) {
        ObjDespacho_Liquidaciones.CODIGO_CONCEPTO=dr["CODIGO_CONCEPTO"].ToString();
        }
    if(!Convert.IsDBNull(dr["LTAXABR"])) {
        ObjDespacho_Liquidaciones.LTAXABR=dr["LTAXABR"].ToString();
        }
    if(!Convert.IsDBNull(dr["TIPO_OBLIGACION"])) {
        ObjDespacho_Liquidaciones.TIPO_OBLIGACION=dr["TIPO_OBLIGACION"].ToString();
        }
    if(!Convert.IsDBNull(dr["MONTO_CONCEPTO"])) {
        // ToString formats a numeric or date value with the current culture, and the result is
        // stored as text.
        ObjDespacho_Liquidaciones.MONTO_CONCEPTO=dr["MONTO_CONCEPTO"].ToString();
        }
    if(!Convert.IsDBNull(dr["IDN_DESPACHO"])) {
        ObjDespacho_Liquidaciones.IDN_DESPACHO=dr["IDN_DESPACHO"].ToString();
        }
    if(!Convert.IsDBNull(dr["MOTIVO_GARANTIA"])) {
        ObjDespacho_Liquidaciones.MOTIVO_GARANTIA=dr["MOTIVO_GARANTIA"].ToString();
        }
    if(!Convert.IsDBNull(dr["FECHA_VENCIMIENTO_MOTIVO"])) {
        ObjDespacho_Liquidaciones.FECHA_VENCIMIENTO_MOTIVO=dr["FECHA_VENCIMIENTO_MOTIVO"].ToString();
        }
    return ObjDespacho_Liquidaciones;
    }

}
}
