/*
 * Orders MenuElement items by ascending MenuID through the generic IComparer interface, so equal
 * IDs compare as equal.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web.Util;

namespace MCXShape
{
	/// <summary>
	/// Summary description for frmOne.
	/// </summary>
	public partial class frmOne : System.Windows.Forms.Form
	{
        public class MenuElementComparer : IComparer<MenuElement>
        {
            public int Compare(MenuElement x, MenuElement y)
            {
                // For example, MenuID 3 against 5 fails both tests and returns -1, so 3 sorts
                // first.
                if (x.MenuID > y.MenuID)
                    return 1;
                if (x.MenuID == y.MenuID)
                    return 0;
                else
                    return -1;
            }
        }
    }
}
