/*
 * Opens Form1 once for each Entidad listing and checks which rows it reads from the contable or
 * historial databases. It also checks which columns are hidden or renamed and what is left in the
 * Key setting after a choice. Abrir takes name/value pairs such as Carpeta, Key or Empresa,
 * Aceptar picks a row by a column value, and Setting reads a stored value back. Key is read after
 * the using block has closed the form.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Busqueda_Avanzada
{
    public class SearchTests
    {
        const string Contable = Busqueda.Servidor + "bav_contable";
        const string Historial = Busqueda.Servidor + "bav_historial";

        /// <summary>
        /// Both roles take the same path, and nombres gives the expected order of the Nombre
        /// column. For example, clientes lists Cliente Dos before Cliente Uno.
        /// </summary>
        [Theory]
        [InlineData("clientes", "Cliente Dos,Cliente Uno", "102")]
        [InlineData("proveedores", "Proveedor Uno", "501")]
        public void AgentsOfTheRoleAreListedAndAceptarWritesGeneradorid(string entidad, string nombres, string elegido)
        {
            using (Form1 form = Busqueda.Abrir("Entidad", entidad, "CS", Contable))
            {
                Assert.Equal(nombres, string.Join(",", Busqueda.Filas(form, "Nombre")));
                // Generadorid is hidden in the grid, yet Aceptar still matches on it, and the
                // matched value becomes Key.
                Assert.False(Busqueda.Grid(form).Columns["Generadorid"].Visible);
                Busqueda.Aceptar(form, "Generadorid", elegido);
            }
            Assert.Equal(elegido, Busqueda.Setting("Key"));
        }

        [Fact]
        public void DispatchesOfTheCarpetaAreListedAndSelectionWritesDespacho()
        {
            // The carpeta value holds an apostrophe, so filtering by it must work with a quote
            // inside the value.
            using (Form1 form = Busqueda.Abrir("Entidad", "despachos", "CS", Historial, "Carpeta", "O'BRIEN"))
            {
                Assert.Equal("24001IC04000002B,24001IC04000001A", string.Join(",", Busqueda.Filas(form, "DESPACHO")));
                Assert.Equal("CARPETA", Busqueda.Grid(form).Columns["IDENTIFICADOR_PROPIO"].HeaderText);
                Assert.False(Busqueda.Grid(form).Columns["CUIT_IMPO_EXPO"].Visible);
                // Carpeta reads back empty while the form is open, even though the form was opened
                // with it.
                Assert.Equal("", Busqueda.Setting("Carpeta"));
                Busqueda.Aceptar(form, "DESPACHO", "24001IC04000001A");
            }
            Assert.Equal("24001IC04000001A", Busqueda.Setting("Key"));
            // With no Carpeta the dispatches are not narrowed, so three rows appear instead of the
            // two above.
            using (Form1 form = Busqueda.Abrir("Entidad", "despachos", "CS", Historial))
                Assert.Equal(3, Busqueda.Filas(form, "DESPACHO").Count);
        }

        [Fact]
        public void ChargesOfTheDispatchInKeyAreListedAndEnterLeavesKeyEmpty()
        {
            using (Form1 form = Busqueda.Abrir("Entidad", "despacho_liquidaciones", "CS", Historial, "Key", "24001IC04000001A"))
            {
                Assert.Equal("DERECHOS,TASA EST", string.Join(",", Busqueda.Filas(form, "LTAXABR")));
                Assert.False(form.Controls["cmdAceptar"].Visible);
                // 0x100 is the WM_KEYDOWN message. Sending Return through PreProcessMessage closes
                // the form even though cmdAceptar is hidden.
                Message enter = Message.Create(Busqueda.Grid(form).Handle, 0x100, (System.IntPtr)Keys.Return, System.IntPtr.Zero);
                Busqueda.Grid(form).PreProcessMessage(ref enter);
                Assert.True(form.IsDisposed);
            }
            // Enter in this listing writes nothing back, so Key ends empty although the form was
            // opened with a dispatch in it.
            Assert.Equal("", Busqueda.Setting("Key"));
        }

        [Fact]
        public void FolderTotalsAreListedForANumericEmpresaOnly()
        {
            using (Form1 form = Busqueda.Abrir("Entidad", "carpetas", "CS", Contable, "Empresa", "1"))
            {
                // The totals are compared as decimals and Estado as an int, so the row values must
                // keep those types.
                DataTable carpetas = (DataTable)Busqueda.Grid(form).DataSource;
                Assert.Equal(2, carpetas.Rows.Count);
                Assert.Equal(new object[] { "C-001", 100m, 40.5m, 9.5m, 200m, 1 },
                    new[] { "Carpeta", "t_Anticipos", "t_Compras", "t_Rendiciones", "t_Facturas", "Estado" }.Select(c => carpetas.Rows[0][c]));
                Assert.Equal("Total Facturas", Busqueda.Grid(form).Columns["t_Facturas"].HeaderText);
                // Unlike the other listings, choosing a folder leaves the form open and Key empty.
                Busqueda.Aceptar(form, "Carpeta", "C-002");
                Assert.False(form.IsDisposed);
            }
            Assert.Equal("", Busqueda.Setting("Key"));
            // An Empresa that is not numeric leaves the grid with no data source.
            using (Form1 form = Busqueda.Abrir("Entidad", "carpetas", "CS", Contable, "Empresa", "uno"))
                Assert.Null(Busqueda.Grid(form).DataSource);
        }

        [Fact]
        public void ImputableAccountsOfTheCompanyAreListedAndSelectionWritesGeneradorid()
        {
            using (Form1 form = Busqueda.Abrir("Entidad", "cuentas", "CS", Contable, "Empresa", "1"))
            {
                Assert.Equal("Caja,Bancos", string.Join(",", Busqueda.Filas(form, "CuentaNombre")));
                Busqueda.Aceptar(form, "CuentaNombre", "Bancos");
            }
            Assert.Equal("9", Busqueda.Setting("Key"));
            // getCuentas for these arguments returns three rows while the grid shows only two, so
            // the form filters them further.
            Assert.Equal(3, DatosPersonalizadosDA.getCuentas(1, 1).Rows.Count);
        }
    }
}
