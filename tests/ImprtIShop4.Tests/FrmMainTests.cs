/*
 * Drives the main form as a user would, reaching its private controls and handlers by reflection.
 * It checks the table grid, the select-all box, a single tick, the backup path dialog and the
 * import-file check. Each test builds, shows and disposes its own form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImprteShop.Com;
using ImprtIShop4.Model;
using Xunit;

namespace ImprtIShop4.Tests
{
    /// <summary>
    /// The window as the program starts it, connected to the SQL Server stand-in (under Xvfb).
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// GetField returns null for a renamed or missing field, which turns into a
        /// NullReferenceException here.
        /// </summary>
        static T Field<T>(FrmMain form, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        static FrmMain Start()
        {
            FrmMain form = new FrmMain();
            // Showing runs the form's Load handler and creates the control handles before any test
            // reads the controls.
            form.Show();
            return form;
        }

        static List<TableFile> Tables(FrmMain form)
        {
            return (List<TableFile>)Field<DataGridView>(form, "dgvTables").DataSource;
        }

        [Fact]
        public void Start_ListsTheEditionsTablesInTheGrid()
        {
            using (FrmMain form = Start())
            {
                DataGridView grid = Field<DataGridView>(form, "dgvTables");
                // Checks the table count for the configured product and both ends of the list.
                Assert.Equal(19, grid.Rows.Count);
                Assert.Equal("t_bd_branch_info", grid.Rows[0].Cells["NameE"].Value);
                Assert.Equal("会员档案", grid.Rows[18].Cells["Name"].Value);
            }
        }

        [Fact]
        public void SelectAll_TicksEveryRowAndUntickingClearsThem()
        {
            using (FrmMain form = Start())
            {
                CheckBox chkAll = Field<CheckBox>(form, "chkAll");
                DataGridView grid = Field<DataGridView>(form, "dgvTables");

                chkAll.Checked = true;
                // EditedFormattedValue reflects what the cell displays, including an uncommitted
                // edit, so this line checks the grid and the next one checks the bound objects.
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("True", r.Cells["Selected"].EditedFormattedValue.ToString()));
                Assert.All(Tables(form), t => Assert.True(t.Selected));

                chkAll.Checked = false;
                Assert.All(Tables(form), t => Assert.False(t.Selected));
            }
        }

        [Fact]
        public void ClickingATick_SelectsThatTableOnly()
        {
            using (FrmMain form = Start())
            {
                DataGridView grid = Field<DataGridView>(form, "dgvTables");
                DataGridViewCell cell = grid.Rows[1].Cells["Selected"];
                // Making the tick cell current first lets the content click act on it as a user's
                // click would; row index 1 is the second row, whose Id is 2.
                grid.CurrentCell = cell;

                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });

                Assert.Equal("True", cell.EditedFormattedValue.ToString());
                // Only EndEdit commits the pending tick into the bound TableFile.
                grid.EndEdit();
                Assert.Equal(new[] { 2 }, Tables(form).Where(t => t.Selected).Select(t => t.Id));
            }
        }

        [Fact]
        public void BackupPath_ForANamedInstanceOnThisComputer_NamesTheBackupFile()
        {
            // appinfo is static and shared by every test, so the old server name is kept and
            // restored in finally.
            string serviceName = SICommFunc.appinfo.ServiceName;
            SICommFunc.appinfo.ServiceName = "127.0.0.1\\SQLEXPRESS";
            // Picks the folder in whichever dialog the click opens.
            Timer closer = new Timer { Interval = 200 };
            // Every 200 ms, each open form other than the main one gets DialogResult OK, which
            // closes it if it is shown modally.
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is FrmMain)).ToList())
                {
                    open.DialogResult = DialogResult.OK;
                }
            };
            try
            {
                using (FrmMain form = Start())
                {
                    closer.Start();
                    typeof(FrmMain).GetMethod("btnBackPath_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });

                    // Expects the chosen folder followed by \eShop4, twelve digits and .dat.
                    Assert.Matches(@"\\eShop4\d{12}\.dat$", Field<TextBox>(form, "txtBackPath").Text);
                }
            }
            finally
            {
                closer.Dispose();
                SICommFunc.appinfo.ServiceName = serviceName;
            }
        }

        [Fact]
        public void CheckAllFileExists_NamesAndUnticksTheTableWhoseFileIsMissing()
        {
            using (FrmMain form = Start())
            {
                // Only the directory of the helper's file is used; every table except t_rm_saleman
                // then gets an empty file there.
                string dir = Path.GetDirectoryName(ImportExportTests.WriteFile("t_bd_branch_info.txt"));
                foreach (TableFile table in Tables(form).Where(t => t.NameE != "t_rm_saleman"))
                {
                    File.WriteAllText(Path.Combine(dir, table.NameE + ".txt"), "");
                }
                Field<TextBox>(form, "txtFilePath").Text = dir;
                Field<CheckBox>(form, "chkAll").Checked = true;
                string errMsg = string.Empty;

                // With every row ticked, the one missing file makes the check fail, puts that
                // table's display name in errMsg and unticks only that row.
                Assert.False(form.CheckAllFileExists(ref errMsg));

                Assert.Equal("营业员档案 无导入文件!\n", errMsg);
                Assert.Equal(new[] { "t_rm_saleman" }, Tables(form).Where(t => !t.Selected).Select(t => t.NameE));
            }
        }
    }
}
