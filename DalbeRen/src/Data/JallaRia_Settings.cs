/*
 * Root of the saved settings: JallaRia_Settings bundles application options with the microscope
 * send and direct settings, and FilePath gives the file a fixed location.
 */
using System;

namespace DalbeRen.Data
{
    [Serializable()]
    public class JallaRia_Settings
    {
        /// <summary>
        /// Built once, when the type is first used, from the current user's local application data
        /// folder plus a fixed subfolder and file name.
        /// </summary>
        public static string FilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Nikon\DalbeRen\JallaRia_Settings.xml";

        public JallaRia_AppSettings AppSettings = new JallaRia_AppSettings();
        public JallaRia_MicSettings MicSettings = new JallaRia_MicSettings();
    }

    [Serializable()]
    public class JallaRia_AppSettings
    {
        public bool IsViewLicense = true;
    }

    [Serializable()]
    public class JallaRia_MicSettings
    {
        public JallaRia_MicSendSettings MicSendSettings { get; set; } = new JallaRia_MicSendSettings();
        public JallaRia_MicDirectSettings MicDirectSettings { get; set; } = new JallaRia_MicDirectSettings();
    }
}
