/*
 * Starts the Windows Forms application: it sets up visual styles, creates one STICCIClass library
 * object for the main form, and titles that form with a short form of the executable's product
 * version.
 */
using System;
using System.Windows.Forms;
using STICCI;

using System.Diagnostics;

namespace STICCIApp
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            STICCIClass sticcilib = new STICCIClass();
            string version = GetVersion();
            string[] versionParts = version.Split('.');
            // Keeps at most the first two dot-separated parts, each with a dot after it, and then
            // drops the last dot. A product version 1.2.3 gives "v1.2." and then "v1.2"; a version
            // of just "3" gives "v3".
            int length = Math.Min(2, versionParts.Length);
            version = "v";
            for (int i = 0; i < length; i++)
            {
                version += versionParts[i] + ".";
            }
            version = version.Remove(version.Length - 1);
            Application.Run(new Form1_Main(sticcilib, "STICCI.eu " + version));
        }
        private static string GetVersion()
        {
            return FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;
        }
    }
}
