/*
 * Gives DevExpress WinForms controls a common look and behaviour: buttons, text, memo and date
 * editors, grids, card views and group boxes. SetForm is the entry point: it sets the form icon,
 * then walks the form's controls, descending into panel controls, styling each editor and grid it
 * meets. For text editors it also wires key and focus handlers, so the focused editor changes
 * colour and Return, Down and Up move between controls. Grid views reload a layout from an XML
 * file in the startup folder named after the view before their options are applied. The colours
 * and the images folder path are static fields read by every call, while sb and filePath are
 * reused as scratch by each call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
namespace SanalTahta
{
  public static class MyControls
  {
    /// <summary>
    /// Scratch field overwritten for each button handled in SetGroupControl; the parameter named sb
    /// in the other button methods hides it.
    /// </summary>
    private static SimpleButton sb;
    /// <summary>
    /// Last picture path built by SetSimpleButton or SetGroupControl, overwritten on every call.
    /// </summary>
    private static string filePath;
    /// <summary>
    /// Folder of button pictures under the startup folder, computed once when the class is first
    /// used.
    /// </summary>
    private static string imagePath = Path.Combine(Application.StartupPath, "images");
    private static Color foreColor = Color.Black;
    /// <summary>
    /// Default editor background, also used for selected and focused grid rows and restored on an
    /// editor's LostFocus.
    /// </summary>
    private static Color backColor = ColorTranslator.FromHtml("#e5f9ff");

    private static Color selectedForeColor = Color.Black;
    /// <summary>
    /// Public, so it can be changed from outside; it colours the focused text editor and grid
    /// headers and footers, and the new value applies only to later calls and focus events.
    /// </summary>
    public static Color selectedBackColor = Color.Orange;

    /// <summary>
    /// Styles a standard button and chooses its picture from its name or caption, then returns the
    /// same instance. The checks below are separate ifs, so a later match wins: a button named
    /// btnSave with text "Güncelle" ends up with update32.png.
    /// </summary>
    public static SimpleButton SetSimpleButton(SimpleButton sb)
    {
      sb.BackColor = Color.White;
      sb.ForeColor = Color.Blue;
      string name = "";
      sb.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
      sb.Size = new Size(100, 40);
      // The shift is relative to the current position, so styling the same btnClear twice moves it
      // 20 px left.
      if (sb.Name == "btnClear")
        sb.Location = new Point(sb.Location.X - 10, sb.Location.Y);
      sb.ForeColor = Color.Black;
      sb.Appearance.Options.UseBackColor = true;
      sb.Appearance.Options.UseBorderColor = true;
      sb.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
      // Contains rather than equality, so any name holding btnSave matches, unlike the exact
      // checks below.
      if (sb.Name.Contains("btnSave"))
        name = "save32.png";
      if (sb.Name == "btnClear")
        name = "clear32.png";
      if (sb.Name == "btnQuery")
        name = "find.png";
      if (sb.Name == "btnPrint")
        name = "print.png";
      if (sb.Text == "Güncelle")
        name = "update32.png";
      if (sb.Text == "Yenile")
        name = "update32.png";
      // If nothing matched, name is empty and the button keeps no picture.
      filePath = Path.Combine(imagePath, name);
      if (name != "")
        sb.Image = Image.FromFile(filePath);
      return sb;
    }
      /// <summary>
      /// Width follows the caption at 15 px per character: a six-letter caption gives a 90 by 60
      /// button.
      /// </summary>
      public static SimpleButton SetDynamicSimpleButton(SimpleButton sb)
      {
          sb.BorderStyle = BorderStyles.NoBorder;
          sb.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
          sb.Appearance.ForeColor = Color.White;
          sb.Font = new Font("Arial", 18, FontStyle.Bold);
          sb.Size = new Size(sb.Text.Length*15, 60);
          sb.BackgroundImageLayout = ImageLayout.Stretch;
          System.Random rnd = new Random();
          // Random.Next excludes its upper bound, so bgName is one of "1" to "7"; the path for it
          // comes from Helper.GetButtonBgLocation.
          string bgName = rnd.Next(1, 8).ToString();
          sb.BackgroundImage = Image.FromFile(Helper.GetButtonBgLocation(bgName));

          return sb;
      }
    /// <summary>
    /// A LookUpEdit only gets the background colour and keeps its own font and border; every other
    /// editor also gets a 10 pt font and a flat border.
    /// </summary>
    public static void SetEditTextBackColor(TextEdit txt)
    {
      if (txt is LookUpEdit)
      {
        txt.Properties.Appearance.BackColor = backColor;        
      }
      else
      {
        txt.Properties.Appearance.BackColor = backColor;
        txt.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point);
        txt.Properties.BorderStyle = BorderStyles.Flat;
      }
    }
     
    /// <summary>
    /// Shared base style applied first by every SetTextEdit overload that takes a mask, before it
    /// sets its own mask and formats.
    /// </summary>
    private static void SetTextEditExtracted(TextEdit txt)
    {
      txt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
      txt.Size = new Size(180, 60);
      // Placeholder shown while the editor's value is null.
      txt.Properties.NullText = "Değer Giriniz!";
      txt.Properties.Appearance.BackColor = ColorTranslator.FromHtml("#E6E6FA");
      txt.Properties.Appearance.ForeColor = Color.Black;
      txt.Properties.Appearance.Options.UseBackColor = true;
      txt.Properties.Appearance.Options.UseBorderColor = true;
      txt.Properties.Appearance.Options.UseFont = true;
      txt.Properties.Appearance.Options.UseForeColor = true;
      txt.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
    }
    /// <summary>
    /// The overloads chain toward fuller forms, filling omitted format types with
    /// FormatType.Custom.
    /// </summary>
    public static TextEdit SetTextEdit(TextEdit txt)
    {
        return SetTextEdit(txt,DevExpress.XtraEditors.Mask.MaskType.None);
    }

    public static TextEdit SetTextEdit(TextEdit txt,MaskType maskType)
      {
        SetTextEditExtracted(txt);
        txt.Properties.Mask.MaskType = maskType;
        return txt;
    }


    public static TextEdit SetTextEdit(TextEdit txt,MaskType maskType,string editMask)
    {
        SetTextEditExtracted(txt);
        txt.Properties.Mask.EditMask = editMask;
        txt.Properties.Mask.MaskType = maskType;
        // The mask also formats the displayed value, not only input while editing.
        txt.Properties.Mask.UseMaskAsDisplayFormat = true;
        return txt;
    }
    public static TextEdit SetTextEdit(TextEdit txt,MaskType maskType, string editMask, string displayFormat)
    {
        return SetTextEdit(txt, maskType, editMask, displayFormat, DevExpress.Utils.FormatType.Custom);
    }

      public static TextEdit SetTextEdit(TextEdit txt, MaskType maskType, string editMask,string displayFormat,DevExpress.Utils.FormatType displayFormatType)
      {
          SetTextEditExtracted(txt);
          txt.Properties.Mask.EditMask = editMask;
          txt.Properties.Mask.UseMaskAsDisplayFormat = true;
          txt.Properties.Mask.MaskType = maskType;
          txt.Properties.DisplayFormat.FormatString = displayFormat;
          txt.Properties.DisplayFormat.FormatType = displayFormatType;
          return txt;
      }
    public static TextEdit SetTextEdit(TextEdit txt, MaskType maskType, string editMask, string displayFormat, DevExpress.Utils.FormatType displayFormatType,string editFormat)
    {
        return SetTextEdit(txt, maskType, editMask, displayFormat, displayFormatType, editFormat, DevExpress.Utils.FormatType.Custom);
        
    }


    public static TextEdit SetTextEdit(TextEdit txt, MaskType maskType, string editMask, string displayFormat, DevExpress.Utils.FormatType displayFormatType, string editFormat,DevExpress.Utils.FormatType editFormatType)
    {
      SetTextEditExtracted(txt);
      txt.Properties.Mask.EditMask = editMask;
      txt.Properties.Mask.UseMaskAsDisplayFormat = true;
      txt.Properties.Mask.MaskType = maskType;
      txt.Properties.DisplayFormat.FormatString = displayFormat;
      txt.Properties.DisplayFormat.FormatType = displayFormatType;
      txt.Properties.EditFormat.FormatString = editFormat;
      txt.Properties.EditFormat.FormatType = editFormatType;
      return txt;
    }

    /// <summary>
    /// The saved layout is restored first, so every option set below overrides whatever the saved
    /// layout held for it.
    /// </summary>
    public static void SetGridView(GridView view)
    {
        RestoreGridLayout(view);
      view.OptionsBehavior.Editable = false;
      view.OptionsMenu.EnableColumnMenu = true;      
      view.OptionsView.ColumnAutoWidth = false;
      view.OptionsView.ShowGroupPanel = false;
      view.OptionsView.ShowFooter = true;
      view.OptionsView.ShowAutoFilterRow = true;
      view.OptionsLayout.Columns.StoreAllOptions = false;
      view.OptionsLayout.Columns.StoreLayout = true;
      view.OptionsLayout.Columns.StoreAppearance = false;

      view.OptionsPrint.UsePrintStyles = true;     
      view.OptionsPrint.AutoWidth = false;
      view.OptionsView.ColumnAutoWidth = true;
      view.OptionsPrint.ExpandAllDetails = true;
      view.OptionsPrint.ShowPrintExportProgress = true;
      view.OptionsBehavior.AllowAddRows = DefaultBoolean.False;

      // Only a view still at Default is locked; a view explicitly set to allow or forbid deletion
      // keeps that setting.
      if (view.OptionsBehavior.AllowDeleteRows == DefaultBoolean.Default)
        view.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      view.GroupPanelText = "Gruplanacak sütunları buraya sürükleyin.";
      view.AppearancePrint.FooterPanel.Options.UseBackColor = true;

        view.Appearance.FooterPanel.Font = new Font("Arial", 9, FontStyle.Bold);
        view.Appearance.FooterPanel.ForeColor = Color.Black;


      view.AppearancePrint.FooterPanel.BackColor = selectedBackColor;
      view.AppearancePrint.HeaderPanel.BackColor = selectedBackColor;
      view.AppearancePrint.HeaderPanel.Options.UseBackColor = true;

      view.Appearance.HeaderPanel.Options.UseBackColor = true;
      view.Appearance.HeaderPanel.BackColor = selectedBackColor;


      // Caps how many rows BestFitColumns at the end inspects when measuring column widths.
      view.BestFitMaxRowCount = 5000;
      view.RowHeight = 22;
      view.Appearance.SelectedRow.BackColor = view.Appearance.FocusedRow.BackColor = backColor;
      view.Appearance.SelectedRow.ForeColor = view.Appearance.FocusedRow.ForeColor = Color.Black;

      view.ColumnPanelRowHeight = 20;
      // Covers only the columns present now; columns added later keep their default fonts and
      // filter condition.
      foreach (GridColumn column in view.Columns)
      {
        column.AppearanceHeader.Font = new Font("Arial", 10, FontStyle.Regular);
        column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        column.AppearanceCell.Font = new Font("Arial", 9, FontStyle.Regular);
        // Typing in the auto filter row matches text anywhere in a cell, not only at its start.
        column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
      }
      // Runs last so the widths are measured with the fonts set just above.
      view.BestFitColumns();
      
    }
    public static void SetGridControl(GridControl gridControl)
    {
      // Forces the grid to build its views and columns now, so the styling below has them to work
      // on.
      gridControl.ForceInitialize();
      gridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
      gridControl.LookAndFeel.UseDefaultLookAndFeel = false;
      gridControl.LookAndFeel.SkinName = "Office 2010 Silver";      
      gridControl.UseEmbeddedNavigator = false;
      // Only grid views are styled here; a view of another type, such as a card view, is skipped.
      foreach (GridView view in gridControl.Views.OfType<GridView>())
        SetGridView(view);
    }
    /// <summary>
    /// Reads the file named after the view, for example gridView1.xml. Any failure, including a
    /// missing file on first run, is swallowed and the view keeps its current layout. Views with
    /// the same Name share one file.
    /// </summary>
    public static void RestoreGridLayout(GridView gv)
    {
            try
            {
                gv.RestoreLayoutFromXml(Path.Combine(Application.StartupPath, gv.Name + ".xml"));
            }
            catch 
            { 
            }

    }
    /// <summary>
    /// Writes to the same file RestoreGridLayout reads; write errors are swallowed, so a failed
    /// save goes unreported.
    /// </summary>
    public static void SaveGridLayout(GridView gv)
    {
        try
        {
            gv.SaveLayoutToXml(Path.Combine(Application.StartupPath, gv.Name + ".xml"));
        }
        catch 
        {
        }
    }
    public static CardView SetGridView(CardView cardView)
    {
      cardView.FocusedCardTopFieldIndex = 0;
      // Every card view passed here is renamed cardView1, so two styled card views end up with the
      // same name.
      cardView.Name = "cardView1";
      cardView.SynchronizeClones = false;
      cardView.VertScrollVisibility = ScrollVisibility.Auto;
      return cardView;
    }
    /// <summary>
    /// Only the form's direct children and, recursively, the children of panel controls are
    /// visited; controls in any other container are left unstyled.
    /// </summary>
    public static void SetForm(Form form)
    {
      // LoadIcon gives null when icon.ico is absent.
      form.Icon = LoadIcon();
      foreach (var item in form.Controls)
      {
        SetControls(item);
      }

    }
    /// <summary>
    /// The checks are separate ifs rather than else-ifs, so one control can take several branches:
    /// a MemoEdit, being a TextEdit, gets the text editor handlers and also the memo handlers.
    /// Handlers are added with +=, so running SetForm twice on one form attaches them twice.
    /// </summary>
    private static void SetControls(object item)
        {
            if (item is PanelControl)
            {
                foreach (var item1 in (item as PanelControl).Controls)
                    SetControls(item1);     
            }

            if (item is TextEdit)
            {
                (item as TextEdit).KeyDown += new KeyEventHandler(textEdit_KeyDown);
                (item as TextEdit).GotFocus += new EventHandler(textEdit_GotFocus);
                (item as TextEdit).LostFocus  += new EventHandler(textEdit_LostFocus);                
                SetEditTextBackColor(item as TextEdit);
            }
            if (item is MemoEdit)
            {
                SetEditTextBackColor(item as MemoEdit);
                (item as MemoEdit).Enter += new EventHandler(memoEdit_Enter);
                (item as MemoEdit).MouseClick += new MouseEventHandler(memoEdit_MouseClick);
            }
            if (item is DateEdit)
            {
                SetDateEdit(item as DateEdit);
            }
            if (item is GridControl) 
                SetGridControl(item as GridControl);

        }
    private static void SetDateEdit(DateEdit dateEdit)
    {
      // Switches the drop-down calendar to the Vista style.
      dateEdit.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
    }

      

    /// <summary>
    /// Each click selects the whole text, as entering the memo does below.
    /// </summary>
    static void memoEdit_MouseClick(object sender,EventArgs e)
    {
      (sender as MemoEdit).SelectAll();
    }
    static void memoEdit_Enter(object sender, EventArgs e)
    {
      (sender as MemoEdit).SelectAll();
    }
   
    /// <summary>
    /// The focus colour replaces any background set earlier, including the one SetTextEdit applies,
    /// and LostFocus then sets backColor, so the SetTextEdit colour does not come back.
    /// </summary>
    public static void textEdit_GotFocus(object sender, EventArgs e)
    {
      TextEdit txt = (TextEdit)sender;

      txt.Properties.Appearance.ForeColor = foreColor;
      txt.Properties.Appearance.BackColor = selectedBackColor;
    }
    public static void textEdit_LostFocus(object sender, EventArgs e)
    {
      TextEdit txt = (TextEdit)sender;
      txt.Properties.Appearance.ForeColor = foreColor;
      txt.Properties.Appearance.BackColor = backColor;
    }
    public static void textEdit_KeyDown(object sender, KeyEventArgs e)
    {
      TextEdit txt = (TextEdit)sender;
      // Down and Return move forward, Up moves back; the arguments count only tab stops, include
      // nested controls and wrap at the ends.
      if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
        txt.SelectNextControl(txt, true, true, true, true);
      else if (e.KeyCode == Keys.Up)
        txt.SelectNextControl(txt, false, true, true, true);
    }

    
    
    public static void lookUpEdit_Popup(object sender, EventArgs e)
    {
      LookUpEdit edit = sender as LookUpEdit;
      // Makes the drop-down list as wide as the editor itself.
      var popup = edit.PopupWindow as PopupLookUpEditForm;
      popup.Width = edit.Width;
    }
    /// <summary>
    /// Looks for icon.ico in the startup folder and returns null when it is absent.
    /// </summary>
    private static Icon LoadIcon()
    {
        
      string locationIco = Path.Combine(Application.StartupPath, "icon.ico");
      if (File.Exists(locationIco))
        return new Icon(locationIco);
      return null;
    }
    /// <summary>
    /// Lays out up to three buttons in a fixed 135 by 178 box, each 124 by 42, stacked at y 5, 51
    /// and 97, which leaves a 4 px gap: 5 + 42 + 4 = 51. Names are matched case-insensitively in
    /// the order query, showreport, print, so a name containing both query and print gets the query
    /// slot and picture.
    /// </summary>
    public static void SetGroupControl(GroupControl groupControl)
    {
      groupControl.Size = new Size(135,178);
      groupControl.ShowCaption = false;
      foreach (var item in groupControl.Controls)
      {
        if (item is SimpleButton)
        {
          sb = item as SimpleButton;
          sb.Appearance.BackColor = Color.FloralWhite;
          sb.Appearance.BackColor2 = Color.LightSteelBlue;
          sb.Appearance.Font = new Font("Tahoma", 10);
          sb.Appearance.Options.UseBackColor = true;
          sb.Appearance.Options.UseFont = true;
          sb.ButtonStyle = BorderStyles.NoBorder;
          sb.Size = new Size(124, 42);
        
          string name = "";
          if (sb.Name.ToLower().Contains("query"))
          {
            name = "find.png";
            sb.Location = new Point(6, 5);
          }
          else if (sb.Name.ToLower().Contains("showreport"))
          {
            name = "report.png";
            sb.Location = new Point(6, 51);
            // The report button's caption is replaced whatever text it had.
            sb.Text = "Rapor";
          }
          else if (sb.Name.ToLower().Contains("print"))
          {
            name = "print.png";
            sb.Location = new Point(6, 97);
          }
          filePath = Path.Combine(imagePath, name);
          if (File.Exists(filePath))
            sb.Image = Image.FromFile(filePath);
          else
          {
            using (WebClient wc = new WebClient())
            {
              wc.DownloadFileCompleted += wc_DownloadFileCompleted;
              // The file is saved into the images folder, so later calls find it locally and skip
              // the download.
              wc.DownloadFileAsync(new System.Uri("http://updates.example/app/update/Images/" + name), filePath, Tuple.Create(sb, filePath));
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs when an async download finishes. It loads the file into the button that started the
    /// download, both handed on as the download's user state. Any failure to load the file is swallowed.
    /// </summary>
    static void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
      try
      {
          var target = (Tuple<SimpleButton, string>)e.UserState;
          target.Item1.Image = Image.FromFile(target.Item2);
      }
      catch (Exception)
      {
      }
    }
  }
}
