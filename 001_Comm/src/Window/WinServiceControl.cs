/*
 * Controls Windows services by name: starting and stopping them with a bounded or unbounded wait,
 * querying installation, status, type and start mode, changing the start mode through the Win32
 * service control manager, and installing or uninstalling a service assembly by path. Start, Stop
 * and IsRunning catch exceptions and print the message instead of throwing, while the other
 * members let exceptions reach the caller. Each call builds its own ServiceController, so no state
 * is shared between calls.
 */
using Comm.WinAPI;
using System;
using System.Linq;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Runtime.InteropServices;


namespace Comm.Window
{
    public class WinServiceControl : IDisposable
    {
        /// <summary>
        /// Opens the service control manager, then the named service, and rewrites only the start
        /// type; a failure at any of the three steps throws an Exception naming the service, and
        /// for the configuration change also the Win32 error code.
        /// </summary>
        private void StartType(string serviceName, winApi.StartupTypes startType)
        {
            IntPtr SchSCManager = winApi.OpenSCManager(null, null, 0x0001);
            if (SchSCManager == IntPtr.Zero)
            {
                throw new Exception("Failed to obtain a handle to the service control manager database.");
            }

            IntPtr SchService = IntPtr.Zero;
            try
            {
                SchService = winApi.OpenService(SchSCManager, serviceName, 0x0003);

                if (SchService == IntPtr.Zero)
                {
                    throw new Exception(string.Format("Failed to obtain a handle to service \"{0}\".", serviceName));
                }

                // Passing 0xffffffff for service type and error control and null for the paths,
                // names and password leaves those settings unchanged.
                if (!winApi.ChangeServiceConfig(SchService, 0xffffffff, (uint)startType, 0xffffffff, null, null, IntPtr.Zero, null, null, null, null))
                {
                    throw new Exception(string.Format("Failed to update service configuration for service \"{0}\". ChangeServiceConfig returned error {1}.", serviceName, Marshal.GetLastWin32Error().ToString()));
                }
            }
            finally
            {
                // Both handles are closed on every path, the throws above included.
                if (SchSCManager != IntPtr.Zero) winApi.CloseServiceHandle(SchSCManager);
                if (SchService != IntPtr.Zero) winApi.CloseServiceHandle(SchService);
            }
        }

        public void Start(string SERVICE_NAME, int timeoutMilliseconds)
        {
            try
            {
                ServiceController service = new ServiceController(SERVICE_NAME);


                // A service already Running is left alone, so a second call does nothing; a
                // missing service makes Status throw InvalidOperationException, which the catch
                // below prints.
                if (service.Status != ServiceControllerStatus.Running)
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    service.Start();

                    // A timeout of zero or less waits with no limit; with a positive one, e.g.
                    // 5000, WaitForStatus throws after five seconds if the service is not yet
                    // Running, and that exception is caught and printed like any other.
                    if (0 < timeoutMilliseconds)
                        service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    else
                        service.WaitForStatus(ServiceControllerStatus.Running);

                    service.Refresh();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void Stop(string SERVICE_NAME, int timeoutMilliseconds)
        {
            try
            {
                ServiceController service = new ServiceController(SERVICE_NAME);
                // Mirrors Start: a Stopped service is skipped, and a non-positive timeout waits
                // indefinitely for Stopped.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                    service.Stop();

                    if (0 < timeoutMilliseconds)
                        service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    else
                        service.WaitForStatus(ServiceControllerStatus.Stopped);

                    service.Refresh();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void Enable(string SERVICE_NAME)
        {
            StartType(SERVICE_NAME, winApi.StartupTypes.Automatic);
        }

        public void Disable(string SERVICE_NAME)
        {
            StartType(SERVICE_NAME, winApi.StartupTypes.Disabled);
        }

        public bool IsInstalled(string SERVICE_NAME)
        {
            // get list of Windows services
            ServiceController[] services = ServiceController.GetServices();

            // try to find service name
            foreach (ServiceController service in services)
            {
                // Ordinal, case-sensitive equality, so a display name or a name differing only in
                // case gives false.
                if (service.ServiceName == SERVICE_NAME)
                    return true;
            }

            return false;
        }

        public ServiceType GetServiceType(string SERVICE_NAME)
        {
            // No existence check here: an unknown name makes the property read throw rather than
            // return a default.
            ServiceController service = new ServiceController(SERVICE_NAME);
            return service.ServiceType;
        }

        public ServiceStartMode GetStartType(string SERVICE_NAME)
        {
            ServiceController service = new ServiceController(SERVICE_NAME);
            return service.StartType;
        }

        public bool IsRunning(string SERVICE_NAME)
        {
            // The install check comes first so an unknown name yields false without going through
            // the exception path.
            if (IsInstalled(SERVICE_NAME))
            {
                try
                {
                    ServiceController service = new ServiceController(SERVICE_NAME);
                    return service.Status == ServiceControllerStatus.Running;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return false;
                }
            }
            return false;
        }

        public bool IsServiceExists(string SERVICE_NAME)
        {
            // Same ordinal, case-sensitive test as IsInstalled.
            return ServiceController.GetServices().Any(s => s.ServiceName == SERVICE_NAME);
        }

        public ServiceControllerStatus GetStatus(string SERVICE_NAME)
        {
            ServiceController service = new ServiceController(SERVICE_NAME);
            return service.Status;
        }

        public void InstallService(string path)
        {
            // InstallHelper runs the installers found in the assembly at path, and the "/u" prefix
            // in UnInstallService reverses the install; failures surface as exceptions to the
            // caller.
            ManagedInstallerClass.InstallHelper(new string[] { path });
        }

        public void UnInstallService(string path)
        {
            ManagedInstallerClass.InstallHelper(new string[] { "/u", path });
        }

        public void Dispose()
        {
        }
    }
}
