// Stand-in for the DevExpress WinForms controls (not the real library): only the types and
// members that Form1 uses, on Windows Forms. A DataGridView does the grid's work; display
// options such as the find panel and the filter row are kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public class ImageCollectionStreamer
    {
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageKeys Images { get; } = new ImageKeys();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageKeys : Dictionary<int, string>
    {
        public void SetKeyName(int index, string name)
        {
            this[index] = name;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemBlobBaseEdit : RepositoryItem
    {
        public object Images { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemImageEdit : RepositoryItemBlobBaseEdit
    {
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo(string filterString)
        {
            FilterString = filterString;
        }

        public string FilterString { get; }
    }

    /// <summary>
    /// The grid: shows the rows of its DataSource (a list or a DataTable) and hands its keys and
    /// double clicks to its main view.
    /// </summary>
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            // This grid is read-only and full-row-select from construction, while
            // OptionsBehavior.Editable and the Allow flags are only stored; in DevExpress those
            // view options are what govern editing.
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public event KeyEventHandler ProcessGridKey;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            MainView?.RaiseKeyPress(e);
            base.OnKeyPress(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            MainView?.RaiseDoubleClick(e);
            base.OnDoubleClick(e);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// One shown column, found by its field name.
    /// </summary>
    public class GridColumn
    {
        private int maxWidth;

        internal GridColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        internal DataGridViewColumn Column { get; }
        public string Caption { get { return Column.HeaderText; } set { Column.HeaderText = value; } }
        public bool Visible { get { return Column.Visible; } set { Column.Visible = value; } }
        public int MinWidth { get { return Column.MinimumWidth; } set { Column.MinimumWidth = value; Column.Width = Math.Max(Column.Width, value); } }
        public int MaxWidth { get { return maxWidth; } set { maxWidth = value; Column.Width = Math.Min(Column.Width, value); } }
        public RepositoryItem ColumnEdit { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
    }

    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter)
        {
            Column = column;
            Filter = filter;
        }

        public GridColumn Column { get; }
        public ColumnFilterInfo Filter { get; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public event KeyPressEventHandler KeyPress;
        public event EventHandler DoubleClick;
        public void BeginInit() { }
        public void EndInit() { }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Column filters of the form [FIELD] = 'value' ('' for a quote) on a list: the grid is bound
    /// to the matching rows and keeps its column settings.
    /// </summary>
    public class ViewFilter
    {
        private readonly BaseView view;

        internal ViewFilter(BaseView view)
        {
            this.view = view;
        }

        public void Add(ViewColumnFilterInfo filter)
        {
            Match m = Regex.Match(filter.Filter.FilterString, @"^\[(\w+)\] = '(.*)'$");
            string valor = m.Groups[2].Value.Replace("''", "'");
            DataGridView grid = view.GridControl;
            IList filas = (IList)grid.DataSource;
            IList elegidas = (IList)Activator.CreateInstance(filas.GetType());
            foreach (object fila in filas)
                if (valor == Convert.ToString(TypeDescriptor.GetProperties(fila)[m.Groups[1].Value].GetValue(fila)))
                    elegidas.Add(fila);
            List<DataGridViewColumn> columnas = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in grid.Columns)
                columnas.Add(c);
            // Here the filter replaces the grid's DataSource with a list of the matching rows, so
            // a later filter narrows that list; DevExpress keeps the data source and only hides
            // rows that fail the filter.
            grid.DataSource = elegidas;
            foreach (DataGridViewColumn c in columnas)
            {
                DataGridViewColumn nueva = grid.Columns[c.Name];
                nueva.HeaderText = c.HeaderText;
                nueva.Visible = c.Visible;
                nueva.MinimumWidth = c.MinimumWidth;
                nueva.Width = c.Width;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridView()
        {
            ActiveFilter = new ViewFilter(this);
        }

        public BehaviorOptions OptionsBehavior { get; } = new BehaviorOptions();
        public FindOptions OptionsFind { get; } = new FindOptions();
        public ViewOptions OptionsView { get; } = new ViewOptions();
        public ViewFilter ActiveFilter { get; }
        /// <summary>
        /// Never raised in this stub; DevExpress raises it for the cells of an unbound column.
        /// </summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        /// <summary>
        /// The grid's columns by field name, there as soon as DataSource is set.
        /// </summary>
        public ColumnsByField Columns
        {
            get { return new ColumnsByField(GridControl); }
        }

        /// <summary>
        /// The index of the current row, or -1 when there is none.
        /// </summary>
        public int FocusedRowHandle
        {
            get { return GridControl.CurrentCell == null ? -1 : GridControl.CurrentCell.RowIndex; }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (rowHandle < 0 || rowHandle >= GridControl.Rows.Count)
                return null;
            return GridControl.Rows[rowHandle].Cells[column.Column.Index].Value;
        }

        /// <summary>
        /// Only records the flag, and no find panel appears, unlike DevExpress, where this call
        /// shows it.
        /// </summary>
        public void ShowFindPanel()
        {
            OptionsFind.AlwaysVisible = true;
        }
    }

    public class ColumnsByField
    {
        private readonly DataGridView grid;

        internal ColumnsByField(DataGridView grid)
        {
            this.grid = grid;
        }

        public GridColumn this[string fieldName]
        {
            // An unknown field name gives a GridColumn around null, whose properties then throw;
            // DevExpress gives null for a column it does not find.
            get { return new GridColumn(grid.Columns[fieldName]); }
        }
    }

    public class BehaviorOptions
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; }
    }

    public class FindOptions
    {
        public bool AlwaysVisible { get; set; }
    }

    public class ViewOptions
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowHorzLines { get; set; }
    }
}
