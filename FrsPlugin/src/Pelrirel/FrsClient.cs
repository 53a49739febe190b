/*
 * Owns one native FRS client handle: the constructor creates it in FRS_FULL_CONN mode, reads
 * version and licence size, then connects to the database path, destroying the handle before
 * throwing if that connect fails. Dispose destroys the handle and zeroes it, so a second Dispose
 * does nothing.
 */
using System;

namespace Pelrirel
{
    class FrsClient : IDisposable
    {
        public int Handle { get; private set; }
        public Version Version { get; private set; }
        public int MaxFirsInLicense { get; private set; }
        
        public FrsClient(string serverName, string password, int port, string dataBasePath)
        {
            Handle = FrsApi.frsCreate(serverName, password, port, FrsApi.FrsMode.FRS_FULL_CONN);
            
            if (Handle == 0)
            {
                throw new Exception("Frs was not created");
            }

            FrsApi.FRS_VERSION version = new FrsApi.FRS_VERSION();
            FrsApi.frsGetVersion(Handle, ref version);

            // Server numbers fill Major and Minor, interface numbers fill Build and Revision: 2,
            // 1, 3, 0 gives 2.1.3.0.
            Version = new Version(version.Major, version.Minor, version.ClientMajor, version.ClientMinor);
            MaxFirsInLicense = (int)version.MaxDBSize;

            if (FrsApi.frsConnectBase(Handle, dataBasePath) != FrsApi.FrsErrors.FRS_ERR_NONE)
            {
                FrsApi.frsDestroy(Handle);
                throw new Exception("Frs was not connect to database");
            }
        }
        
        public void Dispose()
        {
            if (Handle != 0)
            {
                FrsApi.frsDestroy(Handle);
                Handle = 0;
            }
        }
    }
}
