/*
 * Declares a disposable factory for transporter clients and servers, addressed by port number or
 * by service name. Every creator takes a transfer mode and a StringCollection of parameters.
 */
using System;
using System.Collections.Specialized;

namespace Safe.FMEObjects
{
    public interface IFMEOTransporterManager : IDisposable
    {
        /// <summary>
        /// The client creators take a host, while the server creators take none.
        /// </summary>
        IFMEOTransporter CreateTransporterClientByPort(string host, int port, FMETransporterTransferMode transferMode, StringCollection parms);

        IFMEOTransporter CreateTransporterClientByServiceName(string host, string serviceName, FMETransporterTransferMode transferMode, StringCollection parms);

        IFMEOTransporter CreateTransporterServerByPort(int port, FMETransporterTransferMode transferMode, StringCollection parms);

        IFMEOTransporter CreateTransporterServerByServiceName(string serviceName, FMETransporterTransferMode transferMode, StringCollection parms);
    }
}
