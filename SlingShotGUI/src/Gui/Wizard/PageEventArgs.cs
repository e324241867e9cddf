/*
 * Passes a wizard page, by its index in a PageCollection, to event handlers, which may swap it for
 * another page of the same collection.
 */
using System;

namespace Gui.Wizard
{
    public class PageEventArgs : System.EventArgs
    {
        int vPage = -1;
        PageCollection vPages = null;
        public PageEventArgs(int index, PageCollection pages):base()
        {
            vPage = index;
            vPages = pages;
        }

        public WizardPage Page
        {
            get
            {
                // An index outside 0 to Count - 1, such as the initial -1, yields null rather than
                // throwing.
                if (vPage >= 0 && vPage < vPages.Count)
                {
                    return vPages[vPage];
                }
                return null;
            }
            set
            {
                // Only a page already in the collection can be set, and its position becomes the
                // new index; any other page throws.
                if (vPages.Contains(value))
                {
                    vPage = vPages.IndexOf(value);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("NextPage", value, "The page you tried to set was not found in the wizard.");
                }
            }
        }

        public int PageIndex
        {
            get{return vPage;}
        }
    }
}
