/*
 * Wraps a Windows Forms Form as an IUIForm, adding combined visibility, close blocking and mouse
 * event forwarding. The form is shown only when its own visibility and, while
 * UseExternalVisibility is set, the caller's Show/Hide state are both true; forms implementing
 * IExtendedVisibilityControl report their own visibility, and others count as visible. Mouse
 * events from the form and its child controls are re-raised with this wrapper as sender, and
 * CannotClose cancels closing until Close is called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace DRAREREX.Misc.UICtrl
{
    internal class WinForm: IUIForm
    {
        /// <summary>
        /// A form implementing this drives the internal half of visibility through
        /// OnVisibilityChanged.
        /// </summary>
        public interface IExtendedVisibilityControl
        {
            event ContainingEventHandler<bool> OnVisibilityChanged;
        }

        /// <summary>
        /// Controls of these types or derived types forward no mouse events, though their children
        /// are still visited and may forward.
        /// </summary>
        static readonly List<Type> INACTIVE_CONTROL_TYPES = new List<Type>
        {
            typeof(SplitContainer),
            typeof(TextBox),
            typeof(DataGridView),
            typeof(Button),
            typeof(ScrollBar)
        };

        private Form _form;
        /// <summary>
        /// Set by a forwarded MouseDown and cleared by a forwarded MouseUp; MouseCapture uses it,
        /// so capture goes to the control that received the press.
        /// </summary>
        private Control _lastControl;

        private bool _internalVisibility;
        private bool _externalVisibility;
        private Form _owner;

        public WinForm(Form form)
        {
            // Set before anything else, so Show/Hide counts from the start; since
            // _externalVisibility begins false, the form stays hidden until Show is called.
            UseExternalVisibility = true;

            if (form == null)
            {
                throw new ArgumentNullException();
            }
            _form = form;
            _form.FormClosing += onClosing;
            _form.FormClosed += onClosed;

            var extVisControl = _form as IExtendedVisibilityControl;
            if (extVisControl != null)
            {
                extVisControl.OnVisibilityChanged += onVisibilityChanged;
            }
            else
            {
                _internalVisibility = true;
            }

            // Only controls present at construction are subscribed; controls added later forward
            // nothing.
            boundEvent(form);
        }

        public bool MouseCapture 
        { 
            set
            {
                _lastControl.Capture = value;
            }
        }

        public Point Location 
        { 
            get
            {
                return _form.Location;                 
            }
            set
            {
                _form.Location = value;
            }
        }

        public Size Size 
        {             
            get
            {                
                return _form.Size; 
            }
            set
            {
                _form.Size = value;
            }
        }

        #region IUIForm Members

        public string Title
        {
            get
            {
                return _form.Text;
            }
            set
            {
                _form.Text = value;
            }
        }

        public bool CannotClose { get; set; }

        public void Show(object owner)
        {            
            // An owner that is not a Form becomes null, and the form is then shown without an
            // owner.
            _owner = owner as Form;
            _externalVisibility = true;
            visibilityChanged();
        }

        public void Hide()
        {
            _externalVisibility = false;
            visibilityChanged();
        }

        public void Close()
        {
            // Cleared first so onClosing does not cancel this explicit close.
            CannotClose = false;            
            _form.Close();
        }

        #endregion

        #region IMouseEventController Members

        public event MouseEventHandler MouseUp;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseMove;
        #endregion

        #region IClosedEventController Members

        public event EventHandler OnClosed;

        #endregion

        #region IConfigurable Members

        public bool UseExternalVisibility { get; set; }

        #endregion

        private void onVisibilityChanged(object sender, ContainingEventArgs<bool> e)
        {
            _internalVisibility = e.Data;
            visibilityChanged();
        }

        private void visibilityChanged()
        {            
            // E.g. internal true and external false: hidden while UseExternalVisibility is true,
            // shown when it is false.
            var visible = _internalVisibility && (UseExternalVisibility ? _externalVisibility : true);
            if (_form.Visible != visible)
            {
                if (visible)
                {                    
                    // The owner is attached only while showing and detached right after; _owner
                    // itself is kept for the next show.
                    _form.Owner = _owner;
                    _form.Show();
                    _form.Focus();
                    _form.Owner = null;
                }
                else
                {
                    _form.Hide();
                }
            }
        }

        private void onMouseUp(object sender, MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
                _lastControl = null;
            }
        }

        private void onMouseDown(object sender, MouseEventArgs e)
        {
            var control = sender as Control;
            // The control is remembered only when some handler is attached to MouseDown.
            if (MouseDown != null && control != null)
            {
                _lastControl = control;
                // Coordinates in e stay relative to the control that raised the event, not to the
                // form.
                MouseDown(this, e);
            }
        }

        private void onMouseMove(object sender, MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        private void onClosed(object sender, FormClosedEventArgs e)
        {
            CSU.Call(this, OnClosed);
        }

        private void boundEvent(Control control)
        {
            foreach (Control subControl in control.Controls)
            {
                boundEvent(subControl);
            }

            var controlType = control.GetType();
            if (INACTIVE_CONTROL_TYPES.Exists(t => t.IsAssignableFrom(controlType)))
            {
                return;
            }

            control.MouseDown += onMouseDown;
            control.MouseUp += onMouseUp;
            control.MouseMove += onMouseMove;
        }

        private void onClosing(object sender, FormClosingEventArgs e)
        {
            if (CannotClose)
            {
                e.Cancel = true;
            }
        }
    }
}
