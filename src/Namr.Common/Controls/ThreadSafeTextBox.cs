using System;
using System.Windows.Forms;

namespace Namr.Common.Controls
{
    //The ThreadSafeTextBox extends the standard TextBox control for Windows Forms to allow for directly
    //updating the UI without the need for calling the Invoke method of the Control.
    //The textbox is thread-safe.
    public class ThreadSafeTextBox : TextBox
    {
        private string _text;
        private string _name;
        private bool _enabled = true;

        /// <summary>
        /// A fresh GUID keeps the cached name unique until the designer assigns a real one.
        /// </summary>
        public ThreadSafeTextBox()
        {
            _name = Guid.NewGuid().ToString();
        }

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

        /// <summary>
        /// The name is cached like the text, so reading it never needs the UI thread.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                UpdateName(value);
            }
        }

        private void UpdateName(object sender)
        {
            if (InvokeRequired)
            {
                var form = FindForm();
                form.Invoke(new EventArgsDelegate(UpdateName), sender);
                return;
            }
            _name = (string)sender;
            base.Name = _name;
        }

        /// <summary>
        /// The setter is routed to the form's thread and waits there; reading Text returns the copy
        /// that OnTextChanged keeps, so what the user typed is read too.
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

        protected override void OnTextChanged(EventArgs e)
        {
            _text = base.Text;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Declared with new, so code holding a plain TextBox or Control reference reaches the base
        /// Enabled and bypasses this marshalling.
        /// </summary>
        public new bool Enabled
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
                var form = FindForm();
                form.Invoke(new EventArgsDelegate(UpdateEnabled), sender);
                return;
            }
            _enabled = (bool)sender;
            base.Enabled = _enabled;
        }

        private delegate void EventArgsDelegate(object sender);
    }
}
