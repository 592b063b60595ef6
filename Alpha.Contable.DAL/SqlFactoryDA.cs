/*
 * Builds on first use and caches, in static fields, one data source, one connection and one
 * ClientesDA for the whole process. Each getter first calls loadDataSource, so the data source
 * exists before a connection is given it. getClientesDA takes its connection from getConnection,
 * so the DA shares the cached connection instance with every other caller of getConnection.
 */
using Alpha.Persistence.Connection;
using System.IO;
using Alpha.Util;
using Alpha.Contable.DAL.DA;

namespace Alpha.Contable.DAL
{
    public class SqlFactoryDA
    {
        private static DaoSqlConnection _conn;

        private static IDataSource _dataSource;

        private static ClientesDA _clientesDA;

       public static void loadDataSource()
        {
            // Only the first call does any work, so the INI path chosen then stays fixed even if
            // the files change later.
            if (_dataSource==null)
            {
                _dataSource = new DataSourceDam();
                _dataSource.NombreEntidad = "CONTABLE";
                // Prefers dataaccessconfigContable.INI under Alpha 2000 in the folder from
                // SpecialFolder.ProgramFilesx86, and falls back to the general
                // dataaccessconfig.INI when that file is absent.
                if (File.Exists(Path.Combine(SpecialFolder.ProgramFilesx86(), @"Alpha 2000\dataaccessconfigContable.INI")))
                {
                    _dataSource.RutaDac = Path.Combine(SpecialFolder.ProgramFilesx86(), @"Alpha 2000\dataaccessconfigContable.INI");
                }
                else
                {
                    _dataSource.RutaDac = Path.Combine(SpecialFolder.ProgramFilesx86(), @"Alpha 2000\dataaccessconfig.INI");
                }
            }
        }

       public static IDaoSqlConnection getConnection()
       {
           loadDataSource();
           if (_conn == null)
           {
               _conn = new DaoSqlConnection();
               _conn.setDataSource(_dataSource);
           }
           return _conn;
       }

       #region DA
       public static ClientesDA getClientesDA()
       {
           loadDataSource();
           if (_clientesDA == null)
           {
               _clientesDA = new ClientesDA();
               _clientesDA.setConnection(getConnection());
           }
           return _clientesDA;
       }
       #endregion
    }
}
