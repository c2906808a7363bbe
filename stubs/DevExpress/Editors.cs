// Stand-in for the DevExpress editors (see Utils.cs and README.md): each editor is a control that
// hosts the WinForms control doing the same work.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView { Default, Classic, Vista, TouchUI }

    public class RepositoryItemTextEdit
    {
        internal Action Changed = delegate { };
        private BorderStyles borderStyle;
        private string nullText = "";
        public RepositoryItemTextEdit() { Appearance.Changed += (s, e) => Changed(); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Changed(); } }
        public string NullText { get { return nullText; } set { nullText = value; Changed(); } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public CalendarView CalendarView { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit
    {
        /// <summary>Told of a new list, apart from Changed, which also tells of colours and borders.</summary>
        internal Action DataChanged = delegate { };
        private object dataSource;
        private string displayMember = "", valueMember = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; DataChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; DataChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; DataChanged(); } }
        public List<LookUpColumnInfo> Columns { get; } = new List<LookUpColumnInfo>();
        public KeyShortcut CloseUpKey { get; set; }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The drop-down of a LookUpEdit; its width is the list's.</summary>
    public class PopupLookUpEditForm
    {
        private readonly ComboBox combo;
        internal PopupLookUpEditForm(ComboBox combo) { this.combo = combo; }
        public int Width { get { return combo.DropDownWidth; } set { combo.DropDownWidth = Math.Max(1, value); } }
    }
}

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // In this stub the standard Windows message box is shown with the same text, caption,
            // buttons and icon, whereas DevExpress shows its own skinned dialog.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class SimpleButton : Button
    {
        private BorderStyles buttonStyle;
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            Appearance.Changed += (s, e) =>
            {
                if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
                if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
                if (Appearance.Font != null) Font = Appearance.Font;
                HorzAlignment h = Appearance.TextOptions.HAlignment;
                TextAlign = h == HorzAlignment.Near ? ContentAlignment.MiddleLeft : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
                FlatAppearance.BorderSize = 0;
            }
        }
        public BorderStyles BorderStyle { get { return ButtonStyle; } set { ButtonStyle = value; } }
    }

    public class PanelControl : Panel
    {
    }

    /// <summary>A panel with a border and, while ShowCaption is set, its Text as a caption.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;
        public GroupControl() { ResizeRedraw = true; Padding = new Padding(2, 22, 2, 2); }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; Padding = new Padding(2, value ? 22 : 2, 2, 2); Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (showCaption) TextRenderer.DrawText(e.Graphics, Text, Font, new Point(5, 4), ForeColor);
        }
    }

    /// <summary>
    /// Hosts its editor (a text box here) and passes its focus, key and mouse events on as its own,
    /// so that handlers hooked on the TextEdit see them.
    /// </summary>
    public class TextEdit : Control
    {
        protected readonly Control Editor;
        private readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            SetStyle(ControlStyles.Selectable, false);
            properties = CreateProperties();
            properties.Changed = OnPropertiesChanged;
            Editor = CreateEditor();
            Editor.Dock = DockStyle.Fill;
            Editor.KeyDown += (s, e) => OnKeyDown(e);
            Editor.GotFocus += (s, e) => OnGotFocus(e);
            Editor.LostFocus += (s, e) => OnLostFocus(e);
            Editor.MouseClick += (s, e) => OnMouseClick(e);
            Controls.Add(Editor);
            Size = new Size(150, 22);
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }
        protected virtual Control CreateEditor() { return new TextBox(); }
        public RepositoryItemTextEdit Properties { get { return properties; } }
        public override string Text { get { return Editor.Text; } set { Editor.Text = value; } }
        public void SelectAll() { (Editor as TextBoxBase)?.SelectAll(); }

        /// <summary>Moves the focus on from this editor, never into its own inner control.</summary>
        public new bool SelectNextControl(Control ctl, bool forward, bool tabStopOnly, bool nested, bool wrap)
        {
            Control top = FindForm() ?? Parent;
            return top != null && top.SelectNextControl(ctl == this ? Editor : ctl, forward, tabStopOnly, nested, wrap);
        }

        protected virtual void OnPropertiesChanged()
        {
            AppearanceObject a = properties.Appearance;
            Editor.BackColor = a.BackColor.IsEmpty ? SystemColors.Window : a.BackColor;
            if (!a.ForeColor.IsEmpty) Editor.ForeColor = a.ForeColor;
            if (Editor is TextBoxBase box)
            {
                box.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None
                    : properties.BorderStyle == BorderStyles.Default || properties.BorderStyle == BorderStyles.Style3D ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override Control CreateEditor() { return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }; }
    }

    public class DateEdit : TextEdit
    {
        protected override Control CreateEditor() { return new DateTimePicker(); }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
    }

    /// <summary>
    /// A drop-down list of its DataSource's rows, showing the Columns side by side (the
    /// DisplayMember alone when there are none) and NullText while nothing is picked.
    /// </summary>
    public class LookUpEdit : TextEdit
    {
        public LookUpEdit()
        {
            PopupWindow = new PopupLookUpEditForm(Combo);
            Combo.DropDown += (s, e) => Popup?.Invoke(this, e);
            Combo.SelectedIndexChanged += (s, e) => EditValueChanged?.Invoke(this, e);
            Combo.DrawItem += DrawItem;
            Properties.DataChanged = Refill;
        }

        public event EventHandler Popup, EditValueChanged;
        private ComboBox Combo { get { return (ComboBox)Editor; } }
        protected override Control CreateEditor() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed }; }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        public PopupLookUpEditForm PopupWindow { get; }

        /// <summary>The ValueMember of the row picked; null while none is.</summary>
        public object EditValue
        {
            get { return (Combo.SelectedItem as DataRowView)?[Properties.ValueMember]; }
            set
            {
                int index = -1;
                for (int i = 0; i < Combo.Items.Count && value != null; i++)
                    if (Convert.ToString(((DataRowView)Combo.Items[i])[Properties.ValueMember]) == Convert.ToString(value)) index = i;
                // In this stub a value with no matching row leaves nothing selected, so EditValue
                // then reads back as null; a DevExpress LookUpEdit keeps the value it was given
                // even when its data source has no such row.
                Combo.SelectedIndex = index;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Combo.Invalidate();
        }

        private void Refill()
        {
            object value = EditValue;
            Combo.BeginUpdate();
            Combo.Items.Clear();
            Combo.DisplayMember = Properties.DisplayMember;
            if (Properties.DataSource is DataTable table)
                foreach (DataRowView row in table.DefaultView) Combo.Items.Add(row);
            Combo.EndUpdate();
            EditValue = value;
            // In this stub a reload that drops the picked row also raises EditValueChanged,
            // because EditValue becomes null.
            if (value != null && EditValue == null) EditValueChanged?.Invoke(this, EventArgs.Empty);
            Combo.Invalidate();
        }

        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            DataRowView row = e.Index < 0 ? null : (DataRowView)Combo.Items[e.Index];
            var parts = new List<string>();
            if (row == null) parts.Add(Properties.NullText);
            else if (Properties.Columns.Count == 0 || (e.State & DrawItemState.ComboBoxEdit) != 0) parts.Add(Combo.GetItemText(row));
            else foreach (LookUpColumnInfo column in Properties.Columns) parts.Add(Convert.ToString(row[column.FieldName]));
            int width = e.Bounds.Width / parts.Count;
            for (int i = 0; i < parts.Count; i++)
                TextRenderer.DrawText(e.Graphics, parts[i], e.Font, new Rectangle(e.Bounds.X + i * width, e.Bounds.Y, width, e.Bounds.Height),
                    row == null ? SystemColors.GrayText : e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
