/*
 * Ties a registration to this machine's motherboard serial number, which it reads through WMI.
 * Register sends the user's details, that serial and the current culture name to a web service.
 * Only when the service answers true does SaveSetting write the serial and the name under the
 * current user's registry key. RegisterKontrol compares the stored serial with the live one and
 * sets App.IsRegister when they match. RegControl lets unregistered copies add contacts until
 * tbPersonal holds 26 rows.
 */
using Microsoft.Win32;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace WinAddress5.Class;

class ClsRegister
{
    internal bool IsRegister { get; set; }
    /// <summary>
    /// Returns the serial of the first Win32_BaseBoard object. If the query finds no board or
    /// throws, it returns an empty string, so callers can compare strings without checking for
    /// null.
    /// </summary>
    private string SerialNumber
    {
        get
        {
            try
            {
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");

                foreach (System.Management.ManagementObject wmi_HD in searcher.Get())
                {
                    return wmi_HD["SerialNumber"].ToString();
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
    }
    public void SaveSetting(string name)
    {
        // CreateSubKey opens the key when it already exists, so a repeat registration overwrites
        // both values.
        RegistryKey OurKey = Registry.CurrentUser.CreateSubKey("Teltenix\\WinAddress5\\Main");
        OurKey.SetValue("serno", SerialNumber);
        OurKey.SetValue("name", name);
    }
    public string GetSettingSerNo()
    {
        try
        {
            if (Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main") != null)
                if (Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main").GetValue("serno") != null)
                    return Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main").GetValue("serno").ToString();
            // The localized error text is also the result for a missing key or value.
            // RegisterKontrol then sees a mismatch with the live serial.
            return Languages.Resource.error;
        }
        catch
        {
            return Languages.Resource.error;
        }
    }
    public async Task<bool> Register(string name, string email, string regKey, string app)
    {
        using (ServiceReference1.Service1Client client = new ServiceReference1.Service1Client())
        {

            // A false answer leaves the registry untouched, so nothing is persisted for a rejected
            // key.
            if (await client.IsRegisterAsync(name, email, regKey, app, SerialNumber, System.Globalization.CultureInfo.CurrentCulture.Name))
            {
                SaveSetting(name);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    internal static bool RegControl()
    {
        if (App.IsRegister == true)
            return true;
        Database database = new Database();
        // Unregistered copies keep working below 26 contacts. With 25 rows the count is under the
        // limit and true is returned; with 26 rows the purchase prompt appears.
        if (database.GetRecordCount("SELECT COUNT(*) FROM tbPersonal") < 26)
            return true;
        if (MessageBox.Show(Languages.Resource.buy_full_version, Languages.Resource.app_name, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        {
            WinRegister winRegister = new WinRegister();
            winRegister.ShowDialog();
            // The flag is read again after the modal dialog closes, so a registration completed in
            // that dialog lets the caller go on at once.
            if (App.IsRegister == true)
            {
                return true;
            }
        }
        return false;
    }
    public void RegisterKontrol()
    {
        // When nothing was stored, GetSettingSerNo returns the error text, which does not equal a
        // real serial, so the flag keeps its current value.
        if (GetSettingSerNo() == SerialNumber)
            App.IsRegister = true;
    }
    public static string GetSettingRegName()
    {
        try
        {
            if (Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main") != null)
                if (Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main").GetValue("name") != null)
                    return Registry.CurrentUser.OpenSubKey("Teltenix\\WinAddress5\\Main").GetValue("name").ToString();
            return Languages.Resource.error;
        }
        catch
        {
            return Languages.Resource.error;
        }
    }
}
