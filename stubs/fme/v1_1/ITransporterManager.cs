// Stand-in for the native engine's transporter manager: loopback servers and clients, by port or by a service name that the session's settings map to a port.
using System.Collections.Specialized;

namespace fme.v1_1
{
  internal unsafe partial struct ITransporterManager
  {
    public ITransporter* createTransporterClientByPort(string host, int port, int transferMode, StringCollection parms)
    {
      return TransporterState.Connect(host, port, transferMode);
    }

    public ITransporter* createTransporterClientByServiceName(string host, string serviceName, int transferMode, StringCollection parms)
    {
      int port;
      return TransporterState.ServicePort(serviceName, out port) ? TransporterState.Connect(host, port, transferMode) : null;
    }

    public ITransporter* createTransporterServerByPort(int port, int transferMode, StringCollection parms)
    {
      return TransporterState.Listen(port, transferMode);
    }

    public ITransporter* createTransporterServerByServiceName(string serviceName, int transferMode, StringCollection parms)
    {
      int port;
      return TransporterState.ServicePort(serviceName, out port) ? TransporterState.Listen(port, transferMode) : null;
    }
  }

  internal sealed class TransporterManagerState : NativeState
  {
  }
}
