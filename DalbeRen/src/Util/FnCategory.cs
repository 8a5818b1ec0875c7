/*
 * Defines the category labels as static strings and gathers them into one list in a fixed order,
 * with the placeholder first.
 */
using System.Collections.Generic;

namespace DalbeRen.Util
{
    public static class FnCategory
    {
        public static string NONE = "-------";
        public static string FilterTurret = "Filter Turret";
        public static string LightPath = "Light Path";
        public static string ZDrive = "Z Drive";
        public static string XYStage = "XY Stage";
        public static string ExternalShutter = "External Shutter";
        public static string FL_Shutter = "FL Shutter";
        public static string DIALAMP = "DIA LAMP";
        public static string DIALAMP_Shutter = "DIA LAMP and Shutter";
        public static string ZOOM = "ZOOM";
        public static string MODE = "MODE";
        public static string STIM_BPU = "STIM BPU";
        /// <summary>
        /// Built once when the class initializes, so it holds the field values of that moment;
        /// reassigning a field later does not change this list.
        /// </summary>
        public static readonly List<string> List = new List<string> { NONE, FilterTurret, LightPath, ZDrive, XYStage, ExternalShutter, FL_Shutter, DIALAMP, DIALAMP_Shutter, ZOOM, MODE, STIM_BPU };
    }
}
