/*
 * Holds one entry that pairs a job ID with a category, a subcategory and a caption string.
 */
using CalbeTo.Net;

namespace DalbeRen.Util
{
    public class FnItem
    {
        public JALLARIA_IO_JOBID ID;
        public string Category;
        public string SubCategory;
        public string Caption;

        /// <summary>
        /// Leaves the three strings null until they are set.
        /// </summary>
        public FnItem()
        { 
        }

        public FnItem(JALLARIA_IO_JOBID id, string category, string subcategory, string caption)
        {
            ID = id;
            Category = category;
            SubCategory = subcategory;
            Caption = caption;
        }
    } 
}
