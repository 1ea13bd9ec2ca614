/*
 * CheckBox whose Enabled can be set from worker threads; off the UI thread the update re-runs on
 * the owning form's thread through Invoke.
 */
using System.Windows.Forms;

namespace Namr.Common.Controls
{
    public class ThreadSafeCheckBox : CheckBox
    {
        private delegate void EventArgsDelegate(object sender);

        private bool _enabled = true;

        /// <summary>
        /// Hides the base Enabled; the getter returns the cached flag, which starts true, without
        /// touching the control.
        /// </summary>
        public bool Enabled
        {
            set { UpdateEnabled(value); }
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
