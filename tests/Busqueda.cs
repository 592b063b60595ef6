using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Busqueda_Avanzada
{
    /// <summary>
    /// Starts Form1 as the accounting system does: settings written first, then the window shown.
    /// </summary>
    static class Busqueda
    {
        public const string Servidor = "Data Source=127.0.0.1,14330;User ID=sa;Password=x;Initial Catalog=";
        public static readonly string ProgramFiles = Path.Combine(Path.GetTempPath(), "busqueda-pf");

        /// <summary>
        /// Writes the name/value pairs into a new settings section and shows the form. A message box
        /// is closed after five seconds, so no test hangs on it.
        /// </summary>
        public static Form1 Abrir(params string[] settings)
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\VB and VBA Program Settings\Sistema_Contable\Busqueda", false);
            for (int i = 0; i < settings.Length; i += 2)
                Registro.SaveSetting("Sistema_Contable", "Busqueda", settings[i], settings[i + 1]);
            Timer vigia = new Timer { Interval = 5000 };
            vigia.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList().ForEach(f => f.Close());
            vigia.Start();
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            vigia.Dispose();
            return form;
        }

        public static string Setting(string name)
        {
            return Registro.GetSetting("Sistema_Contable", "Busqueda", name, "");
        }

        public static GridControl Grid(Form form)
        {
            return (GridControl)form.Controls["gridControl1"];
        }

        public static GridView View(Form form)
        {
            return (GridView)Grid(form).MainView;
        }

        /// <summary>
        /// The shown rows' values of one column.
        /// </summary>
        public static List<string> Filas(Form form, string columna)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[columna].Value.ToString()).ToList();
        }

        /// <summary>
        /// Focuses the shown row whose column holds the value, then clicks Aceptar.
        /// </summary>
        public static void Aceptar(Form form, string columna, string valor)
        {
            DataGridViewRow row = Grid(form).Rows.Cast<DataGridViewRow>().First(r => r.Visible && r.Cells[columna].Value.ToString() == valor);
            Grid(form).CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            ((Button)form.Controls["cmdAceptar"]).PerformClick();
        }
    }
}
