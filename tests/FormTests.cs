/*
 * Checks that the chkAutoFiltros box on Form1 switches the grid view's auto-filter row and stores
 * its state in the Autofiltro setting. A later Form1 therefore starts with both the box and the
 * filter row off.
 */
using System.Windows.Forms;
using Xunit;

namespace Busqueda_Avanzada
{
    public class FormTests
    {
        [Fact]
        public void ColumnFilterSwitchIsSavedAndReadAtNextStart()
        {
            using (Form1 form = Busqueda.Abrir("Entidad", "xyz", "CS", Busqueda.Servidor + "bav_contable", "Autofiltro", "True"))
            {
                CheckBox box = (CheckBox)form.Controls["chkAutoFiltros"];
                Assert.True(box.Checked);
                Assert.True(Busqueda.View(form).OptionsView.ShowAutoFilterRow);
                // Unchecking has to write "False" to the setting at once, while the form is still
                // open, because the second form below depends on it.
                box.Checked = false;
                Assert.Equal("False", Busqueda.Setting("Autofiltro"));
                Assert.False(Busqueda.View(form).OptionsView.ShowAutoFilterRow);
                Assert.True(form.Visible);
                Assert.Equal("xyz", form.Controls["lblEntidad"].Text);
                Assert.Null(Busqueda.Grid(form).DataSource);
            }
            // A bare constructor followed by Show gets no Autofiltro argument, so the unchecked
            // state here can only come from the stored setting.
            using (Form1 form = new Form1())
            {
                form.Show();
                Assert.False(((CheckBox)form.Controls["chkAutoFiltros"]).Checked);
                Assert.False(Busqueda.View(form).OptionsView.ShowAutoFilterRow);
            }
        }
    }
}
