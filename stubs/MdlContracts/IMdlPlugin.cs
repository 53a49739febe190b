// Stand-in for the host's panel contract: the host creates each IMdlPlugin of a panel DLL, shows
// its control in the object's setup page, hands it the object's stored parameters and stores what
// it saves.
using System;
using System.Windows.Forms;

namespace MdlContracts
{
    public interface IMdlPlugin : IDisposable
    {
        Control GetControl();

        void OnPanelLoad(string parameters);

        string OnPanelSave();
    }
}
