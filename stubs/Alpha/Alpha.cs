// Stand-in for the maker's Alpha.* libraries (not the real ones): only the members that the
// program and Alpha.Contable.DAL call. DamNet reads the data-access INI for real, the
// persistence classes open the INI entity's SQL Server connection, and the log writes to
// standard error.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using Alpha.DamNet;

namespace Alpha.Util
{
    public static class SpecialFolder
    {
        /// <summary>
        /// The 32-bit program folder: the ProgramFiles(x86) variable where set, else the
        /// framework's own folder.
        /// </summary>
        public static string ProgramFilesx86()
        {
            string pf = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            return string.IsNullOrEmpty(pf) ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) : pf;
        }
    }

    public static class Validation
    {
        public static bool isValidNumeric(string valor)
        {
            decimal numero;
            return decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero);
        }
    }
}

namespace Alpha.Util.Log
{
    public class MyLog
    {
        private static readonly MyLog log = new MyLog();

        public static MyLog getLog()
        {
            return log;
        }

        public void Error(string mensaje)
        {
            Console.Error.WriteLine("ERROR " + mensaje);
        }
    }
}

namespace Alpha.DamNet
{
    public enum Tipos { Otro, Net }

    public class DatosConexionNet
    {
        public Tipos Tipo { get; set; }
        public string ConnectionStringNet { get; set; }
    }

    /// <summary>
    /// Reads the data-access INI: one [ENTIDAD] section per entity with Tipo= and
    /// ConnectionStringNet= lines.
    /// </summary>
    public class DamNetMain
    {
        private string rutaDAC;

        public void setRutaDAC(string ruta)
        {
            rutaDAC = ruta;
        }

        /// <summary>
        /// The entity's entry, or null when the file or its section is missing.
        /// </summary>
        public DatosConexionNet getDatosConexion(string entidad)
        {
            string[] lineas;
            try
            {
                lineas = File.ReadAllLines(rutaDAC);
            }
            catch (IOException)
            {
                return null;
            }
            DatosConexionNet datos = null;
            string seccion = null;
            foreach (string linea in lineas)
            {
                string l = linea.Trim();
                int igual = l.IndexOf('=');
                if (l.StartsWith("["))
                    seccion = l.Trim('[', ']');
                else if (igual > 0 && string.Equals(seccion, entidad, StringComparison.OrdinalIgnoreCase))
                {
                    if (datos == null)
                        datos = new DatosConexionNet();
                    string clave = l.Substring(0, igual).Trim(), valor = l.Substring(igual + 1).Trim();
                    if (clave.Equals("Tipo", StringComparison.OrdinalIgnoreCase))
                        datos.Tipo = valor.Equals("Net", StringComparison.OrdinalIgnoreCase) ? Tipos.Net : Tipos.Otro;
                    else if (clave.Equals("ConnectionStringNet", StringComparison.OrdinalIgnoreCase))
                        datos.ConnectionStringNet = valor;
                }
            }
            return datos;
        }
    }
}

namespace Alpha.Persistence.Connection
{
    public interface IDataSource
    {
        string NombreEntidad { get; set; }
        string RutaDac { get; set; }
    }

    /// <summary>
    /// A data source whose connection string is the entity's entry in the INI at RutaDac.
    /// </summary>
    public class DataSourceDam : IDataSource
    {
        public string NombreEntidad { get; set; }
        public string RutaDac { get; set; }
    }

    public interface IDaoSqlConnection
    {
        SqlConnection getSqlConnection();
    }

    public class DaoSqlConnection : IDaoSqlConnection
    {
        private IDataSource _dataSource;

        public void setDataSource(IDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Opens a new connection to the data source's entity.
        /// </summary>
        public SqlConnection getSqlConnection()
        {
            DamNetMain dNet = new DamNetMain();
            dNet.setRutaDAC(_dataSource.RutaDac);
            DatosConexionNet dcon = dNet.getDatosConexion(_dataSource.NombreEntidad);
            if (dcon == null || dcon.Tipo != Tipos.Net)
                throw new InvalidOperationException("Entidad " + _dataSource.NombreEntidad + " sin conexion Net en " + _dataSource.RutaDac);
            SqlConnection cn = new SqlConnection(dcon.ConnectionStringNet);
            cn.Open();
            return cn;
        }
    }

    public abstract class DaoBase
    {
        protected string _message;
        private IDaoSqlConnection _connection;

        public void setConnection(IDaoSqlConnection connection)
        {
            _connection = connection;
        }

        protected SqlCommand getSqlCommandSP(string procedimiento)
        {
            SqlCommand command = new SqlCommand(procedimiento, _connection.getSqlConnection());
            command.CommandType = CommandType.StoredProcedure;
            return command;
        }

        protected void setError(Exception e, string message)
        {
            _message = e.Message;
        }
    }
}
