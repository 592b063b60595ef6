/*
 * Exercises the connection path through the data-access INI: each test writes an INI with CONTABLE
 * and HISTORIAL entries under a temporary Program Files folder, then drives either the search form
 * or the library's client list directly and checks the rows that come back.
 */
using System.IO;
using Alpha.Contable.DAL;
using Xunit;

namespace Busqueda_Avanzada
{
    /// <summary>
    /// The data-access INI under Program Files (x86): CONTABLE and HISTORIAL in two databases.
    /// </summary>
    public class ConnectionTests
    {
        static void EscribirIni(string contable)
        {
            // Resets both static connection values before each INI is written, so every test
            // starts from null whatever ran before.
            Configuracion.Connection = Configuracion.HistConnection = null;
            System.Environment.SetEnvironmentVariable("ProgramFiles(x86)", Busqueda.ProgramFiles);
            Directory.CreateDirectory(Path.Combine(Busqueda.ProgramFiles, "Alpha 2000"));
            File.WriteAllText(Path.Combine(Busqueda.ProgramFiles, "Alpha 2000", "dataaccessconfig.ini"),
                "[CONTABLE]\nTipo=Net\nConnectionStringNet=" + contable +
                "\n[HISTORIAL]\nTipo=Net\nConnectionStringNet=" + Busqueda.Servidor + "bav_historial\n");
        }

        [Fact]
        public void WithoutCsTheSearchesConnectThroughTheIni()
        {
            EscribirIni(Busqueda.Servidor + "bav_contable");
            using (Form1 form = Busqueda.Abrir("Entidad", "clientes"))
                Assert.Equal("Cliente Dos,Cliente Uno", string.Join(",", Busqueda.Filas(form, "Nombre")));
            using (Form1 form = Busqueda.Abrir("Entidad", "despachos"))
                Assert.Equal(3, Busqueda.Filas(form, "DESPACHO").Count);
        }

        [Fact]
        public void LibraryListsClientsAndGivesNullWhenTheDatabaseIsUnreachable()
        {
            EscribirIni(Busqueda.Servidor + "bav_contable");
            Assert.Equal(new[] { "Cliente Dos", "Cliente Uno" }, SqlFactoryDA.getClientesDA().selectAll().ConvertAll(c => c.Nombre));
            // Port 1 on loopback with a five-second timeout makes the connection fail quickly, and
            // selectAll is then expected to give null rather than throw.
            EscribirIni("Data Source=127.0.0.1,1;Connect Timeout=5;Initial Catalog=bav_contable");
            Assert.Null(SqlFactoryDA.getClientesDA().selectAll());
        }
    }
}
