/*
 * Lets a worker thread enable or disable the checked list: setting Enabled is run through the
 * owning form's Invoke when needed, and the getter returns a cached copy.
 */
using System.Windows.Forms;

namespace Namr.Common.Controls
{
    public class ThreadSafeCheckedListBox : CheckedListBox
    {
        private bool _enabled = true;

        private delegate void EventArgsDelegate(object sender);

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                UpdateEnabled(value);
            }
        }

        private void UpdateEnabled(object sender)
        {
            if (InvokeRequired)
            {
                // The form's thread runs this method again with the same value while the caller
                // waits.
                var form = FindForm();
                form.Invoke(new EventArgsDelegate(UpdateEnabled), sender);
                return;
            }
            _enabled = (bool)sender;
            base.Enabled = _enabled;
        }
    }
}
