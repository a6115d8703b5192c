// Stand-in for the SuperSocket.ProtoBase types that the socket client (095) uses: a received
// buffer list, a read-only stream over it and the receive-filter contract.
using System;
using System.Collections.Generic;
using System.IO;

namespace SuperSocket.ProtoBase
{
    public interface IPackageInfo
    {
    }

    public enum FilterState
    {
        Normal,
        Error
    }

    public interface IReceiveFilter<TPackageInfo> where TPackageInfo : IPackageInfo
    {
        TPackageInfo Filter(BufferList data, out int rest);

        IReceiveFilter<TPackageInfo> NextReceiveFilter { get; }

        FilterState State { get; }

        void Reset();
    }

    /// <summary>
    /// The received byte segments not yet taken by a filter.
    /// </summary>
    public class BufferList
    {
        private readonly List<ArraySegment<byte>> _segments = new List<ArraySegment<byte>>();

        public IList<ArraySegment<byte>> Segments
        {
            get { return _segments; }
        }

        public int Total { get; private set; }

        public void Add(ArraySegment<byte> segment)
        {
            _segments.Add(segment);
            Total += segment.Count;
        }

        public void Clear()
        {
            _segments.Clear();
            Total = 0;
        }
    }

    /// <summary>
    /// Reads a BufferList as one stream.
    /// </summary>
    public class BufferStream : Stream
    {
        private byte[] _data = new byte[0];
        private long _position;

        public void Initialize(BufferList data)
        {
            var ms = new MemoryStream(data.Total);
            foreach (var segment in data.Segments)
            {
                ms.Write(segment.Array, segment.Offset, segment.Count);
            }
            _data = ms.ToArray();
            _position = 0;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { return _data.Length; } }

        public override long Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = (int)Math.Min(count, _data.Length - _position);
            if (n <= 0)
            {
                return 0;
            }
            Buffer.BlockCopy(_data, (int)_position, buffer, offset, n);
            _position += n;
            return n;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            _position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? _position + offset : _data.Length + offset;
            return _position;
        }

        public override void Flush() { }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    }
}
