// Stand-in for the DevExpress grid (see Utils.cs and README.md): a GridControl is a DataGridView
// over its DataSource, and its GridView keeps the columns' look and layout across rebindings.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : DataGridView
    {
        private GridView mainView;
        public GridControl() { MainView = new GridView(); }
        public GridView MainView { get { return mainView; } set { mainView = value; value.GridControl = this; } }
        public GridView[] Views { get { return new[] { mainView }; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Only stored: the stub shows no embedded navigator, which DevExpress draws under the grid
        /// when this is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public void ForceInitialize() { CreateControl(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>One field of the view; Column is the grid column that shows it now, if any.</summary>
    public class GridColumn
    {
        internal DataGridViewColumn Column;
        public GridColumn()
        {
            AppearanceHeader.Changed += (s, e) => Apply();
            AppearanceCell.Changed += (s, e) => Apply();
        }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        /// <summary>
        /// Only the header font, the header's horizontal alignment and the cell font reach the
        /// column; colours and cell text alignment set on either appearance are ignored here, while
        /// DevExpress applies them.
        /// </summary>
        internal void Apply()
        {
            if (Column == null) return;
            if (AppearanceHeader.Font != null) Column.HeaderCell.Style.Font = AppearanceHeader.Font;
            HorzAlignment h = AppearanceHeader.TextOptions.HAlignment;
            Column.HeaderCell.Style.Alignment = h == HorzAlignment.Near ? DataGridViewContentAlignment.MiddleLeft : h == HorzAlignment.Center
                ? DataGridViewContentAlignment.MiddleCenter : h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.NotSet;
            if (AppearanceCell.Font != null) Column.DefaultCellStyle.Font = AppearanceCell.Font;
        }
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView
    {
        public int FocusedCardTopFieldIndex { get; set; }
        public string Name { get; set; }
        public bool SynchronizeClones { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        internal Action Changed = delegate { };
        private bool editable = true;
        private DefaultBoolean allowAddRows = DefaultBoolean.Default, allowDeleteRows = DefaultBoolean.Default;
        public bool Editable { get { return editable; } set { editable = value; Changed(); } }
        public DefaultBoolean AllowAddRows { get { return allowAddRows; } set { allowAddRows = value; Changed(); } }
        public DefaultBoolean AllowDeleteRows { get { return allowDeleteRows; } set { allowDeleteRows = value; Changed(); } }
    }

    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }

    /// <summary>
    /// These flags are kept but never acted on: the stub draws no group panel, footer or
    /// auto-filter row, and does not stretch columns to the view's width, all of which DevExpress
    /// does when the matching flag is true.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreLayout { get; set; } = true;
        public bool StoreAppearance { get; set; }
    }

    public class GridOptionsLayout { public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout(); }

    /// <summary>
    /// Nothing in the stub's printing reads these options or AppearancePrint, unlike DevExpress,
    /// where they shape the printed and exported look.
    /// </summary>
    public class GridOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ExpandAllDetails { get; set; }
        public bool ShowPrintExportProgress { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class GridView
    {
        private GridControl grid;
        private int rowHeight, columnPanelRowHeight;
        private bool syncing;

        public GridView()
        {
            OptionsBehavior.Changed = Apply;
            Appearance.HeaderPanel.Changed += (s, e) => Apply();
            Appearance.SelectedRow.Changed += (s, e) => Apply();
        }

        public string Name { get; set; } = "";
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public string GroupPanelText { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public int RowHeight { get { return rowHeight; } set { rowHeight = value; Apply(); } }
        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; Apply(); } }

        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                grid = value;
                grid.DataBindingComplete += (s, e) => SyncColumns();
                grid.ColumnWidthChanged += (s, e) => { GridColumn c = Columns.Find(x => x.Column == e.Column); if (c != null && !syncing) c.Width = e.Column.Width; };
                Apply();
            }
        }

        public DataRow GetFocusedDataRow() { return (grid.CurrentRow?.DataBoundItem as DataRowView)?.Row; }

        /// <summary>Sizes each column to its caption and the values of at most BestFitMaxRowCount rows.</summary>
        public void BestFitColumns()
        {
            int rows = BestFitMaxRowCount < 0 ? grid.Rows.Count : Math.Min(BestFitMaxRowCount, grid.Rows.Count);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                int width = TextRenderer.MeasureText(column.HeaderText, column.HeaderCell.Style.Font ?? grid.Font).Width;
                for (int i = 0; i < rows; i++)
                    width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(grid.Rows[i].Cells[column.Index].FormattedValue), column.DefaultCellStyle.Font ?? grid.Font).Width);
                column.Width = width + 16;
            }
        }

        /// <summary>
        /// Writes this stub's own small XML format (field name, position, width and visibility)
        /// whatever OptionsLayout asks for; a layout saved by DevExpress is not in this form, so
        /// restoring one here finds no Column elements to apply.
        /// </summary>
        public void SaveLayoutToXml(string path)
        {
            foreach (GridColumn c in Columns.Where(x => x.Column != null)) c.VisibleIndex = c.Column.Index;
            new XElement("Layout", Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName),
                new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width), new XAttribute("Visible", c.Visible)))).Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            foreach (XElement e in XElement.Load(path).Elements("Column"))
            {
                GridColumn c = Column((string)e.Attribute("FieldName"));
                c.VisibleIndex = (int)e.Attribute("VisibleIndex");
                c.Width = (int)e.Attribute("Width");
                c.Visible = (bool)e.Attribute("Visible");
            }
            ApplyLayout();
        }

        private GridColumn Column(string fieldName)
        {
            GridColumn c = Columns.Find(x => x.FieldName == fieldName);
            if (c == null) Columns.Add(c = new GridColumn { FieldName = fieldName, VisibleIndex = Columns.Count, Width = 100 });
            return c;
        }

        /// <summary>Pairs each grid column with its field's GridColumn after a (re)binding.</summary>
        private void SyncColumns()
        {
            foreach (GridColumn c in Columns) c.Column = null;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                bool known = Columns.Exists(x => x.FieldName == column.DataPropertyName);
                GridColumn c = Column(column.DataPropertyName);
                if (!known) { c.Width = column.Width; c.VisibleIndex = column.Index; }
                c.Column = column;
            }
            ApplyLayout();
            Apply();
        }

        private void ApplyLayout()
        {
            syncing = true;
            int index = 0;
            // Moved rather than given a DisplayIndex, which Mono's grid does not keep.
            foreach (GridColumn c in Columns.Where(x => x.Column != null).OrderBy(x => x.VisibleIndex).ToList())
            {
                c.Column.Width = c.Width;
                c.Column.Visible = c.Visible;
                if (c.Column.Index != index)
                {
                    grid.Columns.Remove(c.Column);
                    grid.Columns.Insert(index, c.Column);
                }
                index++;
            }
            syncing = false;
        }

        private void Apply()
        {
            if (grid == null) return;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.AllowUserToAddRows = OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            grid.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
            if (rowHeight > 0)
            {
                grid.RowTemplate.Height = rowHeight;
                foreach (DataGridViewRow row in grid.Rows) row.Height = rowHeight;
            }
            if (columnPanelRowHeight > 0) grid.ColumnHeadersHeight = columnPanelRowHeight;
            if (!Appearance.HeaderPanel.BackColor.IsEmpty)
            {
                grid.EnableHeadersVisualStyles = false;
                grid.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            }
            if (!Appearance.SelectedRow.BackColor.IsEmpty) grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
            if (!Appearance.SelectedRow.ForeColor.IsEmpty) grid.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
            foreach (GridColumn c in Columns) c.Apply();
        }
    }
}
