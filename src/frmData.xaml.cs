/*
 * Lets the user browse and maintain the address data. A combo box picks either the personal
 * records or one of five lookup lists, and the grid is rebound to a table for that choice. After a
 * dialog succeeds or a row is deleted, the grid is reloaded by setting the combo box index to -1
 * and back, which runs the selection handler again. Menu items back up, restore or compact the
 * database file under App.dataPath and export the grid to Excel. A 500 ms timer keeps the Edit and
 * Delete buttons in step with the grid selection.
 */
using WinAddress5.Class;
using Access = Microsoft.Office.Interop.Access;
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using WForms = System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using WinAddress5.Languages;
using WinAddress5;

namespace WinAddress5
{
    /// <summary>
    /// Логика взаимодействия для frmData.xaml
    /// </summary>
    public partial class frmData : Window
    {
        /// <summary>
        /// Starts false and is set true after a successful personal add or edit, after any delete
        /// and after a restore. Nothing in this window reads it back; it is public so other code
        /// can check it.
        /// </summary>
        public bool renew = false;

        /// <summary>
        /// InitializeComponent must run first so the controls exist. Captions then sets
        /// cb1.SelectedIndex to 0, which runs cb1_SelectionChanged and fills the grid with personal
        /// records before the timer starts polling the selection.
        /// </summary>
        public frmData()
        {
            InitializeComponent();

            Captions();

            TusKontrol();
        }


        //COMBOBOX İŞLEMLERİ
        //------------------------------------------------------------
        private void cb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The index is -1 only during the reset half of the reload pattern. Returning here
            // skips a load that the following assignment of the real index performs anyway.
            if (cb1.SelectedIndex == -1) { return; }


            ComboBoxItem cbi = cb1.SelectedItem as ComboBoxItem;

            // Index 0 is the personal list. It is loaded through Personal, while the other indexes
            // load the lookup table named by the item's Tag.
            if (cb1.SelectedIndex == 0)
            {
                DataTable dt = Personal.NewDataTable(true);
                dataGrid1.DataContext = dt.DefaultView;

                return;
            }


            //listelerden okuma:
            DataTable listTable = Listeler.GetElementList(cbi.Tag.ToString());
            // The name column is renamed to the localized header text. The id column keeps its
            // name, so Edit and Delete can still read current["id"].
            listTable.DefaultView.Sort = "name ASC";
            listTable.Columns["name"].ColumnName = Resource.name;

            dataGrid1.DataContext = listTable.DefaultView;


        }
        //MENU İŞLEMLERİ
        //------------------------------------------------------------
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Dispatch goes by the clicked item's Name, so the XAML names must match these
            // strings. Any other name does nothing.
            string name = ((MenuItem)sender).Name;

            switch (name)
            {
                case "mnuBackup":
                    Backup();
                    break;

                case "mnuRestore":
                    Restore();
                    break;

                case "mnuRepair":
                    Repair();
                    break;

                case "mnuExcel":
                    Excel();
                    break;

                default:
                    return;
            }

        }
        //SEÇİM
        //------------------------------------------------------------
        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        //TOOLBAR İŞLEMLERİ
        //------------------------------------------------------------
        private void btnTool_Click(object sender, RoutedEventArgs e)
        {

            // Buttons are told apart by Name, as in the menu handler; an unknown name is ignored.
            string toolName = ((Button)sender).Name;

            switch (toolName)
            {
                case "btnAdd":
                    Add();
                    break;

                case "btnEdit":
                    Edit();
                    break;

                case "btnDelete":
                    Delete();
                    break;

                default:
                    return;
            }


        }
        //TUS KONTROL
        //------------------------------------------------------------
        void TusKontrol()
        {
            // The timer starts as soon as it is built with a callback and keeps running through
            // the dispatcher. Every 500 ms at idle priority, it re-enables or disables Edit and
            // Delete based on the grid selection, until the window closes.
            DispatcherTimer tus = new DispatcherTimer(TimeSpan.FromMilliseconds(500), DispatcherPriority.ApplicationIdle, delegate(object s, EventArgs e)
            {

                DegisimKontrol();

            }, Application.Current.Dispatcher);
            // Without this, the timer would keep ticking on the application dispatcher and
            // touching this window's controls after it closes.
            Closed += (s, e) => tus.Stop();
        }

        private void DegisimKontrol()
        {

            //dataGrid durumu :
            btnEdit.IsEnabled = dataGrid1.SelectedItems.Count != 0;
            // Both buttons need a selected row, since Edit and Delete read dataGrid1.SelectedItem
            // as a DataRowView.
            btnDelete.IsEnabled = dataGrid1.SelectedItems.Count != 0;


        }

        //CAPTION İŞLEMLERİ
        //------------------------------------------------------------
        private void Captions()
        {
            //ComboBoxCaption
            cbi0.Content = Resource.personal;
            // Each Tag is the table name passed to Listeler and WinListEdit. The handlers pick the
            // personal branch by index 0, not by this tag.
            cbi0.Tag = "tbPersonal";

            cbi1.Content = Resource.group;
            cbi1.Tag = "tbGroup";

            cbi2.Content = Resource.adressing;
            cbi2.Tag = "tbAdressing";

            cbi3.Content = Resource.profession;
            cbi3.Tag = "tbProfession";


            cbi4.Content = Resource.city;
            cbi4.Tag = "tbCity";

            cbi5.Content = Resource.country;
            cbi5.Tag = "tbCountry";

            // Setting the index here triggers the first load of the grid.
            cb1.SelectedIndex = 0;


            //Menu Caption
            Title = Resource.database;
            btnClose.Content = Resource.close;

            mnuFile.Header = Resource.file;
            mnuBackup.Header = Resource.backup;
            mnuRestore.Header = Resource.restore;
            mnuExcel.Header = "Excel";
            mnuRepair.Header = Resource.repair;

            btnEdit.ToolTip = Resource.edit;
            btnDelete.ToolTip = Resource.delete;

        }
        #region Register Operations (CRUD)
        //KAYIT İŞLEMLERİ
        //------------------------------------------------------------
        private void Add()
        {


            // Personal records have their own add and edit dialogs. Every lookup list shares
            // WinListEdit, which is configured by table name and title.
            if (cb1.SelectedIndex == 0)
            {

                frmAdd frm = new frmAdd();
                frm.ShowDialog();
                if (frm.DialogResult == true)
                {
                    this.renew = true;
                    cb1.SelectedIndex = -1;
                    // Resetting to -1 first makes the assignment of 0 a real change, so
                    // SelectionChanged fires and the grid reloads.
                    cb1.SelectedIndex = 0;
                }


            }
            else
            {
                WinListEdit frm = new WinListEdit();
                // Add passes 0 here, where Edit passes the selected row's id.
                frm.id = 0;
                ComboBoxItem cbi = cb1.SelectedItem as ComboBoxItem;
                frm.table = cbi.Tag.ToString();
                frm.Title = cbi.Content.ToString();

                frm.ShowDialog();
                if (frm.DialogResult == true)
                {
                    // The list branch reloads the same list by saving the index, resetting it and
                    // restoring it. Unlike the personal branch, it does not set renew.
                    int i = cb1.SelectedIndex;
                    cb1.SelectedIndex = -1;
                    cb1.SelectedIndex = i;
                }
            }



        }
        //öğe değiştir
        private void Edit()
        {
            DataRowView current = (DataRowView)dataGrid1.SelectedItem;

            if (cb1.SelectedIndex == 0)
            {

                // frmEdit gets the record through the static App.personal_id, so the id is stored
                // before the dialog is created and shown.
                App.personal_id = int.Parse(current["id"].ToString());
                frmEdit frm = new frmEdit();
                frm.ShowDialog();

                if (frm.DialogResult == true)
                {
                    this.renew = true;
                    cb1.SelectedIndex = -1;
                    cb1.SelectedIndex = 0;
                }
            }
            else
            {
                WinListEdit frm = new WinListEdit();
                frm.id = int.Parse(current["id"].ToString());

                ComboBoxItem cbi = cb1.SelectedItem as ComboBoxItem;
                frm.table = cbi.Tag.ToString();
                frm.Title = cbi.Content.ToString();

                frm.ShowDialog();
                if (frm.DialogResult == true)
                {
                    int i = cb1.SelectedIndex;
                    cb1.SelectedIndex = -1;
                    cb1.SelectedIndex = i;
                }
            }

        }
        //öğe sil
        private void Delete()
        {
            ComboBoxItem cbi = (ComboBoxItem)cb1.SelectedItem;
            DataRowView current = (DataRowView)dataGrid1.SelectedItem;
            int id = 0;
            if (current != null)
            {
                // The id is read from the row's id column through its string form, so a
                // non-numeric value would make int.Parse throw.
                id = int.Parse(current["id"].ToString());
            }


            // The confirmation shows the list caption and the row's value at column index 1, in
            // the form "caption = value", followed by the localized question.
            if (MessageBox.Show(cbi.Content + " = " + current[1] + "\n" + Resource.delete_dialog,
                Resource.app_name, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (cb1.SelectedIndex == 0)
                {
                    Personal ps = new Personal();
                    ps.Delete(id);
                }
                else
                {
                    Listeler.Delete(cbi.Tag.ToString(), id);
                }

                // renew is set for every confirmed delete, including lookup-list rows.
                this.renew = true;
                int i = cb1.SelectedIndex;
                cb1.SelectedIndex = -1;
                cb1.SelectedIndex = i;
            }

        }
        #endregion
        #region Menü Operations
        void Backup()
        {
            this.Cursor = Cursors.Wait;
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            string folder = WinAddress5.Properties.Settings.Default.backup_folder;
            // An empty saved setting falls back to the user's Documents folder.
            folder = (folder == "") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : folder;

            fbd.SelectedPath = folder;

            // A backup is laid out as chosenFolder\Data\ for the database file and
            // chosenFolder\Data\Images\ for pictures. Restore later opens backup_folder\Data\,
            // which matches this layout.
            if (fbd.ShowDialog() == WForms.DialogResult.OK)
            {
                //destination Verify or Create
                if (!Directory.Exists(fbd.SelectedPath + "\\Data"))
                {
                    Directory.CreateDirectory(fbd.SelectedPath + "\\Data");
                }
                if (!Directory.Exists(fbd.SelectedPath + "\\Data\\Images"))
                {
                    Directory.CreateDirectory(fbd.SelectedPath + "\\Data\\Images");
                }

                //DataCopy            
                File.Copy(App.dataPath + App.ProgramData, fbd.SelectedPath + "\\Data\\" + App.ProgramData, true);


                //Resimler kopyalanıyor :
                string[] allFiles = Directory.GetFiles(App.dataPath + @"Images\");
                // Directory.GetFiles returns only top-level files, so images are copied flat by
                // file name and subfolders of Images are not included.
                for (int i = 0; i < allFiles.Count(); i++)
                {
                    File.Copy(allFiles[i], fbd.SelectedPath + "\\Data\\Images\\" + System.IO.Path.GetFileName(allFiles[i]), true);
                }

                // The folder is saved only after the copies finish, so the next Backup and Restore
                // start there.
                Properties.Settings.Default.backup_folder = fbd.SelectedPath;
                Properties.Settings.Default.Save();


            }
            this.Cursor = Cursors.Arrow;
        }
        void Restore()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "SQLite File (*.sqlite)|*.sqlite";

            string folder = Properties.Settings.Default.backup_folder;
            folder = (folder == "") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : folder;

            // This points the dialog at the Data subfolder that Backup writes.
            dlg.InitialDirectory = folder + @"\Data\";

            dlg.FileName = App.ProgramData;
            dlg.DefaultExt = ".accdb";

            if (dlg.ShowDialog() == true)
            {
                this.Cursor = Cursors.Wait;

                if (File.Exists(App.dataPath + App.ProgramData))
                {
                    int count = Directory.GetFiles(App.dataPath).Count();

                    // The current database is kept under a numbered name before it is replaced.
                    // The number starts at the file count in the data folder, so 3 files give
                    // dataName[3].accdb, and goes up past any name that already exists.
                    while (File.Exists(App.dataPath + App.dataName + "[" + count + "]" + ".accdb")) count++;
                    File.Copy(App.dataPath + App.ProgramData, App.dataPath + App.dataName + "[" + count + "]" + ".accdb");
                    File.Delete(App.dataPath + App.ProgramData);
                }

                // Copying without overwrite works here because any existing database was deleted
                // just above.
                File.Copy(dlg.FileName, App.dataPath + App.ProgramData);

                cb1.SelectedIndex = -1;
                // Reloads the personal list from the restored file.
                cb1.SelectedIndex = 0;

                this.renew = true;
            }
            this.Cursor = Cursors.Arrow;
        }
        void Repair()
        {
            this.Cursor = Cursors.Wait;
            string msg = Resource.msg_repair; 
            string sourceDBName = App.dataPath + App.ProgramData;
            // Compaction writes to a separate temporary file, because DAO CompactDatabase cannot
            // write over its source. The result is swapped in afterwards.
            string destinationDBName = App.dataPath + "tmpDB.accdb";
            Access.Dao.DBEngine dbEngine = new Access.Dao.DBEngine();
            try
            {

                dbEngine.CompactDatabase(sourceDBName, destinationDBName,
                Type.Missing, Type.Missing, Type.Missing);

                // The swap deletes the original, copies the compacted file into its place and then
                // removes the temporary file. If it stops after the delete, the temporary file is
                // the only copy left, which is why the catch block keeps it in that case.
                File.Delete(sourceDBName);
                File.Copy(destinationDBName, sourceDBName);
                File.Delete(destinationDBName);

            }
            catch (Exception ex)
            {
                msg = Resource.msg_repair_fail + "\n" + ex;
                // A temporary file left by the failure would make every later compaction fail. It
                // is kept only while it holds the sole copy of the database.
                if (File.Exists(sourceDBName)) File.Delete(destinationDBName);
            }finally
            {
                // The message shows either the success text or the failure text with the exception
                // details.
                MessageBox.Show(msg, Resource.app_name);
            }
            this.Cursor = Cursors.Arrow;



        }
        void Excel()
        {
            this.Cursor = Cursors.Wait;

            Excel.Application ObjExcel = new Excel.Application();
            ObjExcel.Workbooks.Add(1);
            // Excel is made visible at once, so the user watches the sheet fill and keeps the
            // workbook open afterwards.
            ObjExcel.Visible = true;

            Excel.Worksheet worksheet = ObjExcel.ActiveSheet;

            // first line is bold
            worksheet.Range["a1", Type.Missing].EntireRow.Font.Bold = true;

            // field names
            for (int i = 0; i < dataGrid1.Columns.Count; i++)
            {
                // Headers come from the grid columns, so the localized name header appears in the
                // sheet. Excel cells are 1-based, so grid column 0 goes to cell (1,1).
                worksheet.Cells[1, i + 1] = dataGrid1.Columns[i].Header.ToString();
            }


            // table
            for (int i = 0; i < dataGrid1.Items.Count  -1; i++)
            {
                for (int j = 0; j < dataGrid1.Columns.Count; j++)
                {
                    // Values are taken by position from ItemArray, so grid column j must match
                    // table column j. For example, grid row 0, column 2 is written to cell (2,3)
                    // from ItemArray[2].
                    worksheet.Cells[i + 2, j + 1] = (dataGrid1.Items[i] as DataRowView).Row.ItemArray[j].ToString();
                }
            }


            this.Cursor = Cursors.Arrow;
        }
        #endregion
    }
}
