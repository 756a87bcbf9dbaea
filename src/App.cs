/*
 * Holds shared static state for the whole application. The constructor sets the local data folder
 * and the database file names before CreateDatabase is constructed, so those values are in place
 * first. Windows such as WinImage build their file paths from App.dataPath.
 */
using System;
using System.Windows;
using WinAddress5.Class;

namespace WinAddress5
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static int personal_id;
        public static int usedLabel;
        public static bool IsRegister;
        public App()
        {
            dataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Evrelor\\Winaddress5\\Data\\";
            dataName = "winaddress4db";
            ProgramData="winaddress4db.sqlite";

            new CreateDatabase();
        }

        public static string dataPath { get; set; }

        public static string dataName { get; set; }

        public static string ProgramData { get; set; }

        public static string ConnectionString { get; set; }

        public static string strOleConn { get; set; }

        public static string strOle { get; set; }
    }
}
