using System.Windows.Forms;

namespace Namr.Common.Controls
{
    //The ThreadSafeButton is a button whose text and enabled state can be updated
    //from any thread. The button is thread-safe.
    public class ThreadSafeButton : Button
    {
        /// <summary>
        /// Text and Enabled are cached so their getters never touch the handle from a worker
        /// thread; Enabled starts as the button's own default, then the cache only reflects values
        /// set through these properties.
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
        /// Invoke blocks the caller until the UI thread has applied the value, so the update is
        /// done when the setter returns.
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
