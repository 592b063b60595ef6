/*
 * Holds the two connection strings that the data-access classes read: Connection for the working
 * database and HistConnection for the historical one. Conectar fills them either from an explicit
 * string or by looking up named entries in an INI configuration file under Program Files (x86).
 */
using System;
using Alpha.DamNet;
using Alpha.Util;
using System.IO;

namespace Busqueda_Avanzada
{
	class Configuracion
	{
		public static string Connection;
		public static string HistConnection;

        public static void Conectar(string Entidad, string hconeccionStringReg)
        {
			DatosConexionNet dcon;
			DamNetMain dNet = new DamNetMain();
			
			try
			{
				string pf = SpecialFolder.ProgramFilesx86();

				// dataaccessconfigContable.ini takes priority when it exists; otherwise the
				// general dataaccessconfig.ini is used.
				if (File.Exists(Path.Combine(SpecialFolder.ProgramFilesx86(), @"Alpha 2000\dataaccessconfigContable.INI")))
					dNet.setRutaDAC(pf + @"\Alpha 2000\dataaccessconfigContable.ini");
				else
					dNet.setRutaDAC(pf + @"\Alpha 2000\dataaccessconfig.ini");

                // Only an empty string triggers the INI lookup. Any other value is used as it is
                // for both connections.
                if (hconeccionStringReg == string.Empty)
                {               
                    dcon = dNet.getDatosConexion("HISTORIAL");
                    // An entry that is missing or not of the Net type leaves the field unchanged.
                    if (dcon != null && dcon.Tipo == Alpha.DamNet.Tipos.Net)
                    {
                        HistConnection = dcon.ConnectionStringNet;
                    }

                    dcon = dNet.getDatosConexion(Entidad);
                    if (dcon != null && dcon.Tipo == Alpha.DamNet.Tipos.Net)
                    {
                        Connection = dcon.ConnectionStringNet;
                    }
                } else
                {
                    HistConnection = hconeccionStringReg;
                    Connection = hconeccionStringReg;
                }
			}
			catch (Exception e)
			{
				string s = e.StackTrace.ToString();
                System.Windows.Forms.MessageBox.Show("Error de Conexion\n\n" + s + "\n" + e.Message.ToString());
			}
		}
	}
}
