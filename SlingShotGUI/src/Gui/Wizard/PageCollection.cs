/*
 * Keeps the ordered pages of a Wizard as a typed list and moves the wizard's current page in step
 * with inserts and removals, through the CollectionBase hooks that each List change goes through.
 * The parent must be non-null before pages are inserted or removed, since both hooks set its
 * PageIndex.
 */
using System;

namespace Gui.Wizard
{
    public class PageCollection : System.Collections.CollectionBase 
    {
        Wizard vParent = null;
        public PageCollection(Wizard parent):base() 
        {
            vParent = parent;
        }

        public Wizard Parent
        {
            get{return vParent;}
        }

        public WizardPage this[int index] 
        {
            get {return (WizardPage) List[index];}
            set {List[index] = value;}
        }

        public int Add(WizardPage value) 
        {
            int i = List.Add(value);
            return i;
        }

        /// <summary>
        /// Each page goes through Add and so through OnInsertComplete, which leaves the array's
        /// last page as the current one.
        /// </summary>
        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
            {
                this.Add(page);
            }
        }

        public int IndexOf(WizardPage value) 
        {
            return(List.IndexOf(value));
        }

        public void Insert(int index, WizardPage value) 
        {
            List.Insert(index, value);
        }

        public void Remove(WizardPage value) 
        {
            List.Remove(value);
        }

        public bool Contains(WizardPage value) 
        {
            return(List.Contains(value));
        }

        /// <summary>
        /// Add also ends here, so every added or inserted page becomes the current page.
        /// </summary>
        protected override void OnInsertComplete(int index, Object value)  
        {
            base.OnInsertComplete( index, value);
            vParent.PageIndex = index;
        }

        protected override void OnRemoveComplete(int index, Object value)  
        {
            base.OnRemoveComplete( index, value);

            // Only removing the current page moves the index, to the page that slid into its slot
            // or else to the new last page. With 3 pages and current index 2, removing index 2
            // gives 2 < 2 false and PageIndex 1; removing the only page gives -1.
            if (vParent.PageIndex == index)
            {
                if (index < InnerList.Count)
                {
                    vParent.PageIndex = index;
                }
                else
                {
                    vParent.PageIndex = InnerList.Count - 1;
                }
            }
        }
    }
}
