using System.Windows.Forms;

namespace Namr.Common.Controls
{
    //The ThreadSafeLabel allows progress to be shown to the user while
    //making updates to the UI from other threads. The label is thread-safe.
    public class ThreadSafeLabel : Label
    {
        /// <summary>
        /// Cached values let a worker read Text and Enabled without a cross-thread call; past the
        /// label's default Enabled, they hold only what was set through this class.
        /// </summary>
        private string _text;
        private bool _enabled = true;

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                UpdateText(value);
            }
        }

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


        private delegate void EventArgsDelegate(object sender);

        /// <summary>
        /// When called off the UI thread the update is re-run on the owning form's thread through a
        /// blocking Invoke.
        /// </summary>
        private void UpdateText(object sender)
        {
            if (InvokeRequired)
            {
                var form = FindForm();
                form.Invoke(new EventArgsDelegate(UpdateText), sender);
                return;
            }
            _text = (string)sender;
            base.Text = _text;
        }

        private void UpdateEnabled(object sender)
        {
            if (InvokeRequired)
            {
                var form = FindForm();
                form.Invoke(new EventArgsDelegate(UpdateEnabled), sender);
                return;
            }
            _enabled = (bool)sender;
            base.Enabled = _enabled;
        }

    }
}
