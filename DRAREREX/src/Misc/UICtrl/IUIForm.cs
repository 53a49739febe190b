/*
 * Splits a window's contract into small interfaces for mouse events, the closed event and the
 * UseExternalVisibility setting, which IUIForm joins with its title, its CannotClose flag and
 * Show, Hide and Close.
 */
using System;
using System.Windows.Forms;

namespace DRAREREX.Misc.UICtrl
{
    public interface IMouseEventController
    {
        event MouseEventHandler MouseUp;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseMove;
    }

    public interface IClosedEventController
    {
        event EventHandler OnClosed;
    }

    public interface IConfigurable
    {
        bool UseExternalVisibility { get; set; }
    }

    /// <summary>
    /// A window that the host shows, hides and closes.
    /// </summary>
    public interface IUIForm : IMouseEventController, IClosedEventController, IConfigurable
    {
        string Title { get; set; }
        bool CannotClose { get; set; }
        void Show(object owner);
        void Hide();
        void Close();
    }
}
