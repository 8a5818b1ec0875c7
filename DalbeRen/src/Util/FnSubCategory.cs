/*
 * Defines the subcategory labels as static strings, listed in a fixed order with the placeholder
 * first.
 */
using System.Collections.Generic;

namespace DalbeRen.Util
{
    public static class FnSubCategory
    {
        public static string NONE = "-------";
        public static string Set = "Set";
        public static string Toggle = "Toggle";
        public static string SAVE = "SAVE";
        public static string LOAD = "LOAD";
        /// <summary>
        /// A combined label whose text joins the LOAD and SAVE texts with a double colon.
        /// </summary>
        public static string LOAD_SAVE = "LOAD::SAVE";
        public static readonly List<string> List = new List<string> { NONE, Set, Toggle, SAVE, LOAD, LOAD_SAVE };
    }
}
