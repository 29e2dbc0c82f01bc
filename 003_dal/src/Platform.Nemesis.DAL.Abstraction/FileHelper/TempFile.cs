/*
 * Deletes a file when disposed, or when finalized if Dispose was never called. The parameterless
 * constructor uses Path.GetTempFileName, which creates an empty file on disk.
 */
using System;
using System.IO;

namespace DesignData.FileHelper
{
    public sealed class TempFile : IDisposable
    {
        private readonly FileInfo _fileInfo;
        private bool _disposed;

        public TempFile() : this(Path.GetTempFileName())
        {
        }

        public TempFile(string path)
        {
            _fileInfo = new FileInfo(path);
        }

        public FileInfo FileInfo => _fileInfo;

        ~TempFile()
        {
            Dispose(false);
        }

        public void Dispose()
        {

            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Runs on both the Dispose and finalizer paths. If Delete throws, _disposed stays
            // false, so a later call tries again.
            if (FileInfo.Exists) FileInfo.Delete();

            _disposed = true;
        }
    }
}
