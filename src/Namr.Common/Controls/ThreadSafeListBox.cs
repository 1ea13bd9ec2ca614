/*
 * ListBox whose Enabled setter marshals itself onto the owning form's UI thread before caching the
 * value and applying it.
 */
using System.Windows.Forms;

namespace Namr.Common.Controls
{
    public class ThreadSafeListBox : ListBox
    {
        private delegate void EventArgsDelegate(object sender);

        private bool _enabled = true;

        public bool Enabled
        {
            set { UpdateEnabled(value); }
            // Returns the cached flag, which starts true; code holding a ListBox reference reaches
            // the base Enabled instead and bypasses this cache.
            get { return _enabled; }
        }

        private void UpdateEnabled(object sender)
        {
            if (InvokeRequired)
            {
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdateEnabled), sender);
            }

            else
            {
                _enabled = (bool) sender;
                base.Enabled = _enabled;
            }
        }
    }
}
