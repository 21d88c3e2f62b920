/*
 * Wraps a FileStream as a forward-only, read-only stream that raises ProgressChanged after every
 * Read, carrying the running byte total and the file length, so a reader such as an upload can
 * report progress. Position is the count read through this wrapper, not the file's own position.
 * Seeking, writing, SetLength and setting Position throw NotSupportedException.
 */
using System;
using System.IO;

namespace AT.Service.StoreClient.Model
{
    /// <summary>
    /// 只读流: 读取文件流时报告已读字节数 (上传进度)
    /// </summary>
    public class StreamWithProgress : Stream
    {
        private readonly FileStream file;
        private long bytesRead = 0;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public StreamWithProgress(FileStream file)
        {
            // Dispose is not overridden, so disposing the wrapper leaves this FileStream open; the
            // caller keeps ownership of it.
            this.file = file;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = file.Read(buffer, offset, count);
            bytesRead += result;
            // Fires for the zero-byte read at end of file too. Example: a 10,000-byte file read in
            // 4,096-byte chunks reports 4096, 8192, 10000, then 10000 again.
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(bytesRead, file.Length));
            return result;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => file.Length;
        public override long Position { get => bytesRead; set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        /// <summary>
        /// 进度: 已读字节数与总长度
        /// </summary>
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(long bytesRead, long length)
            {
                BytesRead = bytesRead;
                Length = length;
            }

            public long BytesRead { get; }
            public long Length { get; }
        }
    }
}
