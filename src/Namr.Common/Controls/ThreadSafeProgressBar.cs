/*
 * Lets Enabled, Value, Maximum, Step and PerformStep be driven from worker threads. Each setter
 * hands a boxed value to a private Update method. Off the UI thread, that method calls itself
 * again through the owning form's Invoke. On the UI thread, it stores the value in its field first
 * and then writes it to the base property. Percent reads only the cached Value and Maximum, so it
 * never touches the control.
 */
using System;
using System.Windows.Forms;

namespace Namr.Common.Controls
{
    /// <summary>
    /// ProgressBar whose properties can be set from worker threads; getters return cached copies,
    /// which start at the control's defaults, and skip the control.
    /// </summary>
    public class ThreadSafeProgressBar : ProgressBar
    {
        private delegate void EventArgsDelegate(object sender);

        private bool _enabled = true;
        private int _maximum = 100;
        private int _step = 10;
        private int _value;

        public bool Enabled
        {
            set { UpdateEnabled(value); }
            get { return _enabled; }
        }

        public int Value
        {
            set { UpdateValue(value); }
            get { return _value; }
        }

        public int Maximum
        {
            set { UpdateMaximum(value); }
            get { return _maximum; }
        }

        public int Step
        {
            set { UpdateStep(value); }
            get { return _step; }
        }

        /// <summary>
        /// Double division of the cached fields: Value 25 with Maximum 200 gives 12.5, and a
        /// Maximum of 0 yields infinity or NaN instead of an exception.
        /// </summary>
        public double Percent
        {
            get
            {
                return
                    ((Convert.ToDouble(_value) / Convert.ToDouble(_maximum)) *
                     100);
            }
        }

        /// <summary>
        /// Hides the base PerformStep; this is passed only because the delegate needs an argument,
        /// and UpdatePerformStep never reads it.
        /// </summary>
        public void PerformStep()
        {
            UpdatePerformStep(this);
        }

        private void UpdateEnabled(object sender)
        {
            if (InvokeRequired)
            {
                // Invoke runs this same method on the form's UI thread and waits for it, so that
                // second pass takes the else branch.
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdateEnabled), sender);
            }

            else
            {
                _enabled = (bool) sender;
                base.Enabled = _enabled;
            }
        }

        private void UpdateStep(object sender)
        {
            if (InvokeRequired)
            {
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdateStep), sender);
            }

            else
            {
                _step = (int) sender;
                base.Step = _step;
            }
        }

        private void UpdateMaximum(object sender)
        {
            if (InvokeRequired)
            {
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdateMaximum), sender);
            }

            else
            {
                _maximum = (int) sender;
                base.Maximum = _maximum;
            }
        }

        private void UpdateValue(object sender)
        {
            if (InvokeRequired)
            {
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdateValue), sender);
            }

            else
            {
                _value = (int) sender;
                base.Value = _value;
            }
        }

        /// <summary>
        /// Steps the control, which stops at Maximum, and caches the value it reached.
        /// </summary>
        private void UpdatePerformStep(object sender)
        {
            if (InvokeRequired)
            {
                Form f = FindForm();

                f.Invoke(new EventArgsDelegate(UpdatePerformStep), sender);
            }

            else
            {
                base.PerformStep();
                // Reads the value back because the control clamps the step: Value 95, Step 10 and
                // Maximum 100 leave 100 in the cache.
                _value = base.Value;
            }
        }
    }
}
