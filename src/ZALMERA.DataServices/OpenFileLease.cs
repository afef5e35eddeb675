/*
 * Pairs a file path with its open stream, so that disposing the lease closes the stream.
 */
namespace ZALMERA.DataServices;

using System;
using System.IO;

public sealed class OpenFileLease : IDisposable
{
    public string FilePath { get; }
    public FileStream Stream { get; }

    internal OpenFileLease(string filePath, FileStream stream)
    {
        this.FilePath = filePath;
        this.Stream = stream;
    }

    public void Dispose()
    {
        try
        {
            // A null stream is skipped, and any exception from closing it is discarded.
            this.Stream?.Dispose();
        }
        catch {  }
    }
}
