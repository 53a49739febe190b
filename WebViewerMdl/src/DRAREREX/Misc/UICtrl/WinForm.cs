/*
 * Wraps a Windows Forms form behind IUIForm. Show and Hide set an external visibility flag, and a
 * form implementing IExtendedVisibilityControl reports its own internal flag; the form is shown
 * only when both allow it. Mouse events from nested controls, except a few excluded types, are
 * re-raised with the wrapper as sender. The last pressed control is remembered so capture can be
 * set on it. CannotClose blocks user closing, and Close() overrides it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace DRAREREX.Misc.UICtrl
{
    internal class WinForm : IUIForm
    {
    public interface IExtendedVisibilityControl
    {
      event ContainingEventHandler<Boolean> OnVisibilityChanged;
    }

    public WinForm(Form form)
    {
      UseExternalVisibility = true;
      if (form == null)
      {
        throw new ArgumentNullException();
      }
      _form = form;
      _form.FormClosing += onClosing;
      _form.FormClosed += onClosed;
      // A form with this interface starts with internal visibility false, so it stays hidden until
      // it raises OnVisibilityChanged with true. Other forms count as always internally visible.
      IExtendedVisibilityControl ctrl = _form as IExtendedVisibilityControl;
      if (ctrl != null)
      {
        ctrl.OnVisibilityChanged += onVisibilityChanged;
      }
      else
      {
        _internalVisibility = true;
      }
      boundEvent(form);
    }

    public bool MouseCapture
    {
      set
      {
        // Only meaningful between a forwarded MouseDown, which sets _lastControl, and the
        // following MouseUp, which clears it.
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
    public event MouseEventHandler MouseUp;
    public event MouseEventHandler MouseDown;
    public event MouseEventHandler MouseMove;
    public event EventHandler OnClosed;

    public void Show(Object owner)
    {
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
      // Cleared first so onClosing does not cancel this programmatic close.
      CannotClose = false;
      _form.Close();
    }

    public Boolean UseExternalVisibility { get; set; }

    private void onVisibilityChanged(Object sender, ContainingEventArgs<Boolean> e)
    {
      _internalVisibility = e.Data;
      visibilityChanged();
    }

    private void visibilityChanged()
    {
      // Example: with UseExternalVisibility true, calling Hide() gives false even when the
      // internal flag is true. With UseExternalVisibility false, only the internal flag counts.
      Boolean visibleVal = (UseExternalVisibility ? _externalVisibility : true) && _internalVisibility;
      if (_form.Visible != visibleVal)
      {
        if (visibleVal)
        {
          // The owner is set only around the Show and Focus calls, then cleared again.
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
      Control ctrl = sender as Control;
      if ((MouseDown != null) && (ctrl != null))
      {
        // Recorded only when MouseDown has subscribers, so MouseCapture later targets the control
        // that was pressed.
        _lastControl = ctrl;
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

    private void onClosed(Object sender, FormClosedEventArgs e)
    {
      CSU.Call(this, OnClosed);
    }

    private void boundEvent(Control control)
    {
      // Children are wired before the type check, so controls inside an excluded container still
      // forward their events. Only the excluded control itself is skipped, and subclasses are
      // matched through IsAssignableFrom.
      foreach (Control child in control.Controls)
      {
        boundEvent(child);
      }
      Type controlType = control.GetType();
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

    private static readonly List<Type> INACTIVE_CONTROL_TYPES = new List<Type>()
    {
      typeof(SplitContainer),
      typeof(TextBox),
      typeof(DataGridView),
      typeof(Button),
      typeof(ScrollBar)
    };

    private Form _form;
    private Control _lastControl;
    private Boolean _internalVisibility;
    private Boolean _externalVisibility;
    private Form _owner;
  }
}
