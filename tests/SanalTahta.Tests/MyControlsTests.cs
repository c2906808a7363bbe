/*
 * Tests MyControls on live WinForms forms. SetForm colours the focused editor and moves focus with
 * Enter, Up and Down. SetSimpleButton picks an image from the button's name or text.
 * SaveGridLayout and SetGridControl keep a grid view's layout between two separate grids.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

namespace SanalTahta.Tests
{
    public class MyControlsTests
    {
        private static void Key(TextEdit txt, Keys key)
        {
            // OnKeyDown is protected, so reflection calls it on the editor's inner control.
            // DoEvents then runs the queued focus and colour changes before the test asserts.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt.Controls[0], new object[] { new KeyEventArgs(key) });
            Application.DoEvents();
        }

        [Fact]
        public void SetFormColoursTheFocusedEditorAndMovesWithEnterUpAndDown()
        {
            using (Form form = new Form())
            {
                GroupControl group = new GroupControl();
                TextEdit txt1 = new TextEdit { TabIndex = 0 }, txt2 = new TextEdit { TabIndex = 1 };
                group.Controls.Add(txt1);
                group.Controls.Add(txt2);
                form.Controls.Add(group);
                MyControls.SetForm(form);
                form.Show();
                // Focuses the inner control, as Key does, so the editor's focus handling runs.
                txt1.Controls[0].Focus();
                Application.DoEvents();
                Assert.Equal(MyControls.selectedBackColor, txt1.Properties.Appearance.BackColor);

                // Enter moves focus to the next editor by TabIndex. The one it leaves is expected
                // to turn #e5f9ff.
                Key(txt1, Keys.Return);
                Assert.True(txt2.ContainsFocus);
                Assert.Equal(MyControls.selectedBackColor, txt2.Properties.Appearance.BackColor);
                Assert.Equal(ColorTranslator.FromHtml("#e5f9ff"), txt1.Properties.Appearance.BackColor);

                // Up goes back to the previous editor and Down goes forward again.
                Key(txt2, Keys.Up);
                Assert.True(txt1.ContainsFocus);
                Key(txt1, Keys.Down);
                Assert.True(txt2.ContainsFocus);
            }
        }

        [Fact]
        public void SetSimpleButtonPicksThePictureByNameOrText()
        {
            // The images ship beside the program, but the test host is the startup folder here.
            typeof(MyControls).GetField("imagePath", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images"));
            // btnSaveSinif expects an image from its name, btnYenile with text Yenile expects one,
            // and btnSil expects none.
            Assert.NotNull(MyControls.SetSimpleButton(new SimpleButton { Name = "btnSaveSinif" }).Image);
            Assert.NotNull(MyControls.SetSimpleButton(new SimpleButton { Name = "btnYenile", Text = "Yenile" }).Image);
            Assert.Null(MyControls.SetSimpleButton(new SimpleButton { Name = "btnSil" }).Image);
        }

        [Fact]
        public void GridLayoutIsKeptAcrossSaveAndRestoreGridLayout()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Ad");
            table.Columns.Add("Soyad");
            table.Rows.Add("Ali", "Kaya");
            // A rooted name stands as it is in Path.Combine, keeping the layout file out of the test host's folder.
            string name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (Form form = new Form())
            {
                GridControl grid = new GridControl();
                // Both grids use the same view name, and the restore finds the layout saved under
                // it.
                grid.MainView.Name = name;
                form.Controls.Add(grid);
                grid.DataSource = table;
                // 177 is a width that the second grid could only show if it came from the saved
                // layout.
                grid.Columns["Soyad"].Width = 177;
                MyControls.SaveGridLayout(grid.MainView);
            }
            using (Form form = new Form())
            {
                GridControl grid = new GridControl();
                grid.MainView.Name = name;
                form.Controls.Add(grid);
                // SetGridControl runs before the data source is bound, so the restored width must
                // hold for columns created after the call.
                MyControls.SetGridControl(grid);
                grid.DataSource = table;
                Assert.Equal(177, grid.Columns["Soyad"].Width);
            }
        }
    }
}
