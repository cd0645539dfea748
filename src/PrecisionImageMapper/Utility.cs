using System; 
using System.Windows.Forms; 
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.Win32;
using HS.Utilities;
using System.IO.IsolatedStorage;
namespace PolyMapper
{
    public class Utility
    {
        [DllImport("kernel32.dll")]
        private static extern
        long GetVolumeInformation
        (string PathName,
        System.Text.StringBuilder VolumeNameBuffer,
        uint VolumeNameSize,
        ref uint VolumeSerialNumber,
        ref uint MaximumComponentLength,
        ref uint FileSystemFlags,
        System.Text.StringBuilder FileSystemNameBuffer,
         uint FileSystemNameSize);

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-backed features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]  
        static void Main()
        { 
                     
            bool Licensed = false;
            String LicKey = "";
            frmSplashScreen objAbout = null;
            frmPolyMapper objMain = null;
            Shareware objShareware = null;
            HS.Utilities.Registry objRegistry = null;
          
            try
            {
                //check the validity of the key
                //get the licence key
                objShareware = new Shareware();
                objRegistry = new HS.Utilities.Registry();
                // The key is read from the current-user hive, so each Windows user account needs
                // its own licence entry.
                LicKey = objRegistry.Read_RegistryValue(RegistryHive.CurrentUser, "License", "Software\\Valvito Solutions\\PrecisionHTMLImageMapper", false);
                //check if the licencee is OK
                //set the shareware message according to the returned value
                Licensed = objShareware.IsSoftwareLicensed(LicKey, "PrecisionHTMLImageMapper", true);

                //load the splash screen
                objAbout = new frmSplashScreen();
                //flag it if we don't have a registered copy
                if (!Licensed)
                {
                    objAbout.UnRegistered = true;
                }
                else
                {
                    objAbout.UnRegistered = false;
                }
                // ShowDialog blocks until the splash screen closes, so the main form is only built
                // afterwards.
                objAbout.ShowDialog();
                objAbout.Dispose();
                objAbout = null;
                //create a new instance of the main form
                objMain = new frmPolyMapper();
                // The main form gets the same licence result that decided the splash screen's
                // UnRegistered flag.
                objMain.Licensed = Licensed;
                //show the main form
                Application.Run(objMain);
            }
            catch (Exception ex)
            {
                //let the user know there is a problem
                ex.ToString();
                MessageBox.Show("An error occurred while loading the application.\n\nPlease try loading again or re-installing the software.", "Error Loading", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Only true if an exception came after the splash screen was created but before
                // its normal dispose below ShowDialog, because that path sets objAbout to null.
                if (objAbout != null)
                {
                    objAbout.Dispose();
                    objAbout = null;
                }
                // objMain stays non-null once constructed, so this disposes it after
                // Application.Run returns and also when Run throws.
                if (objMain != null)
                {
                    objMain.Dispose();
                    objMain = null;
                }
            }
        }
    } 
}
