/*
 * Common base form whose virtual GUI-refresh and mic-list hooks do nothing here.
 */
using System.Windows.Forms;

namespace DalbeRen.SetupItems
{
    public class SetupItemFormBase : Form
    {
        public virtual void SetupItem_UpdateGUI()
        {
        }

        public virtual void LoadMicLists()
        {
        }
    }
}
