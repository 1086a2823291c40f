// Stand-in for the Windows service control manager's ServiceController: only what SolriFen calls.
// It reads the service records that the stand-in sc.exe keeps in the stand-ins' state folder
// (SOLRIFEN_STATE, else "solrifen" in the temp folder): one file a service, a "status=" line in it.
using System;
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        private readonly string m_Record;

        private ServiceController(string record)
        {
            m_Record = record;
        }

        public string ServiceName => Path.GetFileName(m_Record);

        public ServiceControllerStatus Status =>
            File.ReadAllLines(m_Record).Contains("status=Running") ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public static ServiceController[] GetServices()
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("SOLRIFEN_STATE") ?? Path.Combine(Path.GetTempPath(), "solrifen"), "services");
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(f => new ServiceController(f)).ToArray() : new ServiceController[0];
        }

        public void Stop()
        {
            File.WriteAllLines(m_Record, File.ReadAllLines(m_Record).Select(l => l.StartsWith("status=") ? "status=Stopped" : l));
        }

        public void Close()
        {
        }
    }
}
