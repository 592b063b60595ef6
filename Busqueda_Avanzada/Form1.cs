/*
 * Shows a read-only grid of the record kind named by the Entidad setting under
 * Sistema_Contable/Busqueda. It hands the user's choice back by writing it to the Key setting and
 * exiting the application. Form1_Load reads the connection string and options, fills the grid for
 * clientes, proveedores, despachos, despacho_liquidaciones, carpetas or cuentas, and adjusts
 * captions and visibility. The Aceptar button, a double-click on the grid and the Enter key all
 * lead to Seleccionar, which chooses the key column by entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alpha.Util;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Data;

namespace Busqueda_Avanzada
{
  public class Form1 : Form
  {
    private IContainer components;
    private GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private SimpleButton cmdAceptar;
    private TextEdit textEdit1;
    private CheckBox chkAutoFiltros;
    private Label lblEntidad;
    private ImageCollection imageCollection1;
    private DevExpress.XtraTreeList.TreeList treeList1;
    private TreeView treeView1;
    private string entidad;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The grid view is read-only with no row adding or deleting and its find panel always visible.
    /// DoubleClick shares Aceptar's handler, and textEdit1, treeList1 and treeView1 are created
    /// hidden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
      this.gridControl1 = new GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.cmdAceptar = new SimpleButton();
      this.textEdit1 = new TextEdit();
      this.chkAutoFiltros = new CheckBox();
      this.lblEntidad = new Label();
      this.imageCollection1 = new ImageCollection(this.components);
      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
      this.treeView1 = new TreeView();
      ((ISupportInitialize) this.gridControl1).BeginInit();
      ((ISupportInitialize) this.gridView1).BeginInit();
      ((ISupportInitialize) this.textEdit1.Properties).BeginInit();
      ((ISupportInitialize) this.imageCollection1).BeginInit();
      ((ISupportInitialize) this.treeList1).BeginInit();
      this.SuspendLayout();
      this.gridControl1.Location = new System.Drawing.Point(0, 33);
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.Size = new System.Drawing.Size(853, 455);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new BaseView[]
      {
        this.gridView1
      });
      this.gridControl1.ProcessGridKey += new KeyEventHandler(this.gridControl1_ProcessGridKey);
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      this.gridView1.OptionsBehavior.Editable = false;
      this.gridView1.OptionsFind.AlwaysVisible = true;
      this.gridView1.OptionsView.ShowAutoFilterRow = true;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowHorzLines = false;
      this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView1_CustomUnboundColumnData);
      this.gridView1.KeyPress += new KeyPressEventHandler(this.gridView1_KeyPress);
      this.gridView1.DoubleClick += new EventHandler(this.cmdAceptar_Click);
      this.cmdAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.cmdAceptar.Location = new System.Drawing.Point(721, 46);
      this.cmdAceptar.Name = "cmdAceptar";
      this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
      this.cmdAceptar.TabIndex = 1;
      this.cmdAceptar.Text = "Aceptar";
      this.cmdAceptar.Click += new EventHandler(this.cmdAceptar_Click);
      this.textEdit1.Location = new System.Drawing.Point(721, 100);
      this.textEdit1.Name = "textEdit1";
      this.textEdit1.Size = new System.Drawing.Size(100, 20);
      this.textEdit1.TabIndex = 2;
      this.textEdit1.Visible = false;
      this.chkAutoFiltros.AutoSize = true;
      this.chkAutoFiltros.BackColor = System.Drawing.SystemColors.ControlLight;
      this.chkAutoFiltros.Location = new System.Drawing.Point(500, 49);
      this.chkAutoFiltros.Name = "chkAutoFiltros";
      this.chkAutoFiltros.Size = new System.Drawing.Size(151, 17);
      this.chkAutoFiltros.TabIndex = 3;
      this.chkAutoFiltros.Text = "Mostrar filtros de columnas";
      this.chkAutoFiltros.UseVisualStyleBackColor = false;
      this.chkAutoFiltros.CheckedChanged += new EventHandler(this.chkAutoFiltros_CheckedChanged);
      this.lblEntidad.BackColor = System.Drawing.SystemColors.Control;
      this.lblEntidad.BorderStyle = BorderStyle.Fixed3D;
      this.lblEntidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.lblEntidad.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.lblEntidad.Location = new System.Drawing.Point(3, 3);
      this.lblEntidad.Name = "lblEntidad";
      this.lblEntidad.Size = new System.Drawing.Size(846, 26);
      this.lblEntidad.TabIndex = 4;
      this.lblEntidad.Text = "Entidad";
      this.lblEntidad.Click += new EventHandler(this.label1_Click);
      this.imageCollection1.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollection1.ImageStream");
      this.imageCollection1.Images.SetKeyName(0, "folder_closed2.png");
      this.imageCollection1.Images.SetKeyName(1, "folder_closed.png");
      this.treeList1.Location = new System.Drawing.Point(486, 206);
      this.treeList1.Name = "treeList1";
      this.treeList1.Size = new System.Drawing.Size(367, 285);
      this.treeList1.TabIndex = 5;
      this.treeList1.Visible = false;
      this.treeView1.Location = new System.Drawing.Point(12, 116);
      this.treeView1.Name = "treeView1";
      this.treeView1.Size = new System.Drawing.Size(468, 345);
      this.treeView1.TabIndex = 6;
      this.treeView1.Visible = false;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(853, 491);
      this.Controls.Add(this.treeView1);
      this.Controls.Add(this.treeList1);
      this.Controls.Add(this.lblEntidad);
      this.Controls.Add(this.chkAutoFiltros);
      this.Controls.Add(this.textEdit1);
      this.Controls.Add(this.cmdAceptar);
      this.Controls.Add(this.gridControl1);
      this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (Form1);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Busqueda Avanzada    -  Sistema Contable   -  Alpha 2000";
      this.Load += new EventHandler(this.Form1_Load);
      this.Activated += new EventHandler(this.Form1_Activated);
      ((ISupportInitialize) this.gridControl1).EndInit();
      ((ISupportInitialize) this.gridView1).EndInit();
      ((ISupportInitialize) this.textEdit1.Properties).EndInit();
      ((ISupportInitialize) this.imageCollection1).EndInit();
      ((ISupportInitialize) this.treeList1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public Form1()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Configuracion.Conectar runs before any data-access call below, and Key, Carpeta and Empresa
    /// are captured into locals before Key and Carpeta are blanked.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {
      string cs = Registro.GetSetting("Sistema_Contable", "Busqueda", "CS", "");
      if (cs == null)
        cs = string.Empty;
      Configuracion.Conectar("CONTABLE", cs);
      // An empty connection only warns; loading continues regardless.
      if (Configuracion.Connection == "")
        MessageBox.Show("Error en la Cadena de Conexion, Entidad CONTABLE");
      this.entidad = Registro.GetSetting("Sistema_Contable", "Busqueda", "Entidad", "");
      // A missing Entidad reads as empty, which no search below matches.
      if (this.entidad == null)
      {
        this.Close();
      }
      else
      {
        string autofiltro = Registro.GetSetting("Sistema_Contable", "Busqueda", "Autofiltro", "");
        // A missing Autofiltro reads as empty and leaves the filter row off. Only the exact text
        // "True", as written by chkAutoFiltros_CheckedChanged, counts as on.
        if (autofiltro == null)
          this.chkAutoFiltros.Checked = true;
        else if (autofiltro == "True")
          this.chkAutoFiltros.Checked = true;
        else
          this.chkAutoFiltros.Checked = false;
        string key = Registro.GetSetting("Sistema_Contable", "Busqueda", "Key", "");
        string carpeta = Registro.GetSetting("Sistema_Contable", "Busqueda", "Carpeta", "");
        string empresa = Registro.GetSetting("Sistema_Contable", "Busqueda", "Empresa", "");
        // Clearing right after reading means these values serve this launch only, and Key stays
        // empty unless Seleccionar writes a choice.
        Registro.SaveSetting("Sistema_Contable", "Busqueda", "Key", "");
        Registro.SaveSetting("Sistema_Contable", "Busqueda", "Carpeta", "");
        // Applied again here because CheckedChanged runs only when Checked actually changes from
        // its default of false.
        this.gridView1.OptionsView.ShowAutoFilterRow = this.chkAutoFiltros.Checked;
        this.lblEntidad.Text = this.entidad;
        string entidadMinusculas;
        // Matching is case-insensitive, so "Cuentas" and "cuentas" take the same branch, while the
        // label keeps the original spelling.
        if ((entidadMinusculas = this.entidad.ToLower()) != null)
        {
          if (entidadMinusculas != "clientes")
          {
            if (entidadMinusculas != "proveedores")
            {
              if (entidadMinusculas == "despachos")
              {
                List<INFO_DESPACHOS> list = INFO_DESPACHOSDA.selectAll();
                if (list == null)
                {
                  MessageBox.Show("Error cargando Despachos");
                  this.Close();
                }
                else
                {
                  this.gridControl1.DataSource = list;
                  this.gridView1.GridControl = this.gridControl1;
                  // Columns are looked up by the property names of the bound element type, since
                  // the grid generates one column per property.
                  this.gridView1.Columns["DESPACHO"].MinWidth = 120;
                  this.gridView1.Columns["DESTINACION"].Caption = "DEST";
                  this.gridView1.Columns["DESTINACION"].MaxWidth = 40;
                  this.gridView1.Columns["IDENTIFICADOR_PROPIO"].Caption = "CARPETA";
                  this.gridView1.Columns["IDENTIFICADOR_PROPIO"].MinWidth = 80;
                  this.gridView1.Columns["CUIT_IMPO_EXPO"].Visible = false;
                  this.gridView1.Columns["COMPRADOR_VENDEDOR"].Visible = true;
                  this.gridView1.Columns["PESO_BRUTO_BULTOS"].Visible = false;
                  this.gridView1.Columns["DIVISA_FOB"].Caption = "DIV";
                  this.gridView1.Columns["DIVISA_FOB"].MaxWidth = 30;
                  this.gridView1.Columns["MONTO_FOB"].Caption = "FOB";
                  this.gridView1.Columns["ESTADO_DESPACHO"].Caption = "ESTADO CONSULTA";
                  this.gridView1.Columns["RESPONSABLE"].Caption = "RESPONSABLE CONSULTA";
                  this.gridView1.Columns["FECHA_OFICIALIZACION"].Caption = "FECHA";
                  this.gridView1.Columns["FECHA_OFICIALIZACION"].MaxWidth = 70;
                  // Without a Carpeta the list stays unfiltered; otherwise only rows whose
                  // IDENTIFICADOR_PROPIO equals it are shown.
                  if (carpeta == string.Empty)
                    return;
                  // Single quotes are doubled so they stay inside the filter's string literal: a
                  // Carpeta of A'B becomes [IDENTIFICADOR_PROPIO] = 'A''B'.
                  ViewColumnFilterInfo filter = new ViewColumnFilterInfo(this.gridView1.Columns["IDENTIFICADOR_PROPIO"], new ColumnFilterInfo("[IDENTIFICADOR_PROPIO] = '" + carpeta.Replace("'", "''") + "'"));
                  this.gridView1.ActiveFilter.Add(filter);
                  return;
                }
              }
              else if (entidadMinusculas == "despacho_liquidaciones")
              {
                // Key here is the despacho read before it was cleared, and it filters the lines on
                // the server.
                List<Despacho_Liquidaciones> list = Despacho_LiquidacionesDA.selectAll(key);
                if (list == null)
                {
                  MessageBox.Show("Error cargando Despacho Liquidaciones");
                  this.Close();
                  return;
                }
                this.gridControl1.DataSource = list;
                this.gridView1.GridControl = this.gridControl1;
                this.gridView1.Columns["NRO_LINEA"].Visible = false;
                this.gridView1.Columns["LTAXABR"].Caption = "CONCEPTO";
                this.gridView1.Columns["TIPO_OBLIGACION"].Caption = "OBLIGACION";
                this.gridView1.Columns["MONTO_CONCEPTO"].Caption = "IMPORTE";
                this.gridView1.Columns["MOTIVO_GARANTIA"].Visible = false;
                this.gridView1.Columns["FECHA_VENCIMIENTO_MOTIVO"].Visible = false;
                this.gridView1.Columns["IDN_DESPACHO"].Caption = "DESPACHO";
                // This view ignores the saved Autofiltro and starts with the filter row off.
                // Aceptar is hidden because Seleccionar writes an empty Key for this entity.
                this.gridView1.OptionsView.ShowAutoFilterRow = false;
                this.chkAutoFiltros.Visible = true;
                this.cmdAceptar.Visible = false;
                return;
              }
              else if (entidadMinusculas == "carpetas")
              {
                // A non-numeric Empresa leaves the grid empty with no message; the value must also
                // fit Int16, -32768 to 32767, or Convert.ToInt16 throws.
                if (!Validation.isValidNumeric(empresa))
                  return;
                int idempresa = Convert.ToInt16(empresa);
                int iagente = 0;
                DataTable carpetas = DatosPersonalizadosDA.getCarpetas(idempresa, iagente, null);
                this.LlenarDatosCarpeta(carpetas);
                return;
              }
              else
              {
                // Reached for cuentas and for any unrecognised Entidad; an unknown entity or a
                // non-numeric Empresa ends with an empty grid.
                if (entidadMinusculas != "cuentas" || !Validation.isValidNumeric(empresa))
                  return;
                List<Cuentas> cuentasBuscadorArbol = CuentasDA.Cuentas_Buscador_Arbol(Convert.ToInt16(empresa), 0);
                if (cuentasBuscadorArbol == null)
                {
                  MessageBox.Show("Error cargando Despacho Liquidaciones");
                  this.Close();
                  return;
                }
                this.LlenarDatosCuentas(cuentasBuscadorArbol);
              }
            }
            else
            {
              // Proveedores and clientes share AgentesBusquedaDA.selectAll and differ only in the
              // argument: 5 here and 2 for clientes.
              List<AgentesBusqueda> agentesBusquedaList = AgentesBusquedaDA.selectAll(5);
              if (agentesBusquedaList == null)
              {
                MessageBox.Show("Error cargando Agentes");
                this.Close();
                return;
              }
              this.gridControl1.DataSource = agentesBusquedaList;
              this.gridView1.GridControl = this.gridControl1;
              // Hidden only from view: Seleccionar still reads Generadorid from the focused row.
              this.gridView1.Columns["Generadorid"].Visible = false;
              return;
            }
          }
          else
          {
            List<AgentesBusqueda> agentesBusquedaList = AgentesBusquedaDA.selectAll(2);
            if (agentesBusquedaList == null)
            {
              MessageBox.Show("Error cargando Agentes");
              this.Close();
              return;
            }
            this.gridControl1.DataSource = agentesBusquedaList;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Columns["Generadorid"].Visible = false;
          }
        }
      }
    }

    /// <summary>
    /// Generadorid exists as a column only after binding, so it is hidden afterwards.
    /// </summary>
    private void LlenarDatosCuentas(List<Cuentas> listCuentas)
    {
      this.gridControl1.DataSource = listCuentas;
      this.gridView1.GridControl = this.gridControl1;
      this.gridControl1.Refresh();
      this.gridView1.Columns["Generadorid"].Visible = false;
    }

    /// <summary>
    /// Expects the DataTable to contain every column named below; Estado gets an image editor
    /// drawing on imageCollection1.
    /// </summary>
    private void LlenarDatosCarpeta(DataTable dt)
    {
      this.gridControl1.DataSource = dt;
      this.gridView1.GridControl = this.gridControl1;
      this.gridControl1.Refresh();
      this.gridView1.Columns["Cuit"].Visible = false;
      this.gridView1.Columns["Id_Agente"].Visible = false;
      this.gridView1.Columns["t_Anticipos"].Caption = "Total Anticipos";
      this.gridView1.Columns["t_Compras"].Caption = "Total Compras";
      this.gridView1.Columns["t_Rendiciones"].Caption = "Total Rendiciones";
      this.gridView1.Columns["t_Facturas"].Caption = "Total Facturas";
      this.gridView1.Columns["FacturacionManual"].Visible = false;
      this.gridView1.Columns["CuitEmpresa"].Visible = false;
      RepositoryItemImageEdit repositoryItemImageEdit = new RepositoryItemImageEdit();
      ((RepositoryItemBlobBaseEdit) repositoryItemImageEdit).Images = this.imageCollection1;
      repositoryItemImageEdit.AutoHeight = false;
      repositoryItemImageEdit.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      repositoryItemImageEdit.Name = "repositoryItemImageEdit1";
      this.gridControl1.RepositoryItems.Add(repositoryItemImageEdit);
      this.gridView1.Columns["Estado"].ColumnEdit = repositoryItemImageEdit;
    }

    /// <summary>
    /// Saves the state as "True" or "False", the text Form1_Load compares against on the next
    /// launch, and applies it to the grid at once.
    /// </summary>
    private void chkAutoFiltros_CheckedChanged(object sender, EventArgs e)
    {
      Registro.SaveSetting("Sistema_Contable", "Busqueda", "Autofiltro", this.chkAutoFiltros.Checked.ToString());
      this.gridView1.OptionsView.ShowAutoFilterRow = this.chkAutoFiltros.Checked;
    }

    private void cmdAceptar_Click(object sender, EventArgs e)
    {
      this.Seleccionar();
    }

    /// <summary>
    /// Picks the column that identifies the focused row, writes its value to Key and exits. For
    /// example, with Entidad cuentas and a focused Generadorid of 42, Key becomes "42". Carpetas
    /// selects nothing, so the form stays open, and a null cell value also changes nothing.
    /// </summary>
    private void Seleccionar()
    {
      string str;
      switch (this.entidad.ToLower())
      {
        case "despachos":
          str = this.ValorFilaActual("DESPACHO");
          break;
        case "despacho_liquidaciones":
          str = "";
          break;
        case "carpetas":
          return;
        case "cuentas":
        // Clientes, proveedores and any other entity fall here, as their lists carry Generadorid.
        default:
          str = this.ValorFilaActual("Generadorid");
          break;
      }
      if (str != null)
      {
        Registro.SaveSetting("Sistema_Contable", "Busqueda", "Key", str);
        // Exit ends the whole application, not just this form, so Key is the only value passed
        // back.
        Application.Exit();
      }
    }

    private string ValorFilaActual(string columna)
    {
      // ToString lets any column type become a Key; a null cell gives null, which Seleccionar
      // treats as no selection.
      object valor = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, this.gridView1.Columns[columna]);
      return valor == null ? null : valor.ToString();
    }

    private void label1_Click(object sender, EventArgs e)
    {
    }

    private void Form1_Activated(object sender, EventArgs e)
    {
      this.gridView1.ShowFindPanel();
      this.gridView1.ShowFindPanel();
    }

    private void gridView1_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only the carriage return from Enter selects; other keys keep their normal grid behaviour.
      if (e.KeyChar != '\r')
        return;
      this.Seleccionar();
    }

    private void gridControl1_Enter(object sender, EventArgs e)
    {
    }

    private void gridControl1_ProcessGridKey(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Catches Enter at form level, before the focused control handles it, so it selects from
    /// anywhere on the form; the key is still passed on to the base.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.Return)
        this.Seleccionar();
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
    }
  }
}
