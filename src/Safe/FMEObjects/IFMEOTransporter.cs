/*
 * Declares a disposable feature transporter that sends and receives features, signals end of data
 * and reports its port number and status.
 */
using System;
using System.Runtime.InteropServices;

namespace Safe.FMEObjects
{
    public interface IFMEOTransporter : IDisposable
    {
        void Close();

        IFMEOFeature GetFeature();

        int GetPortNumber();

        /// <summary>
        /// More takes a one-byte waitForData flag and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool More([MarshalAs(UnmanagedType.U1)] bool waitForData);

        void SendEndDataSignal();

        void SendFeature(IFMEOFeature feature);

        void StartReceivingFeatures();

        [return: MarshalAs(UnmanagedType.U1)]
        bool Status();
    }
}
