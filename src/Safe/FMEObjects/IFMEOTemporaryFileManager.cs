/*
 * Declares a disposable manager that registers and deregisters temporary files by name.
 */
using System;

namespace Safe.FMEObjects
{
    public interface IFMEOTemporaryFileManager : IDisposable
    {
        void RegisterTempFile(string filename);

        void DeregisterTempFile(string filename);
    }
}
