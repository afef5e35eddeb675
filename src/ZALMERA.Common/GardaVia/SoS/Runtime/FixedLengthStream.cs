using System;
using System.IO;

namespace GardaVia.SoS.Runtime {
	/// <summary>
	/// Exposes at most totalSize bytes of the wrapped stream, taken from its current position
	/// without seeking it. Closing this stream also closes the wrapped one.
	/// </summary>
	public sealed class FixedLengthStream : Stream {
		private Stream m_stream;
		private long m_totalSize;

		//The number of bytes we've read so far
		//We track this to know when we reach the total size
		private long m_position;

		/// <summary>
		/// Private instances of this class should never be created! 
		/// </summary>
		private FixedLengthStream() {
		}

		public FixedLengthStream(Stream stream, long totalSize) {
			m_stream = stream;
			m_totalSize = totalSize;
			m_position = 0;
		}

		public override bool CanRead {
			get { return true; }
		}

		public override bool CanSeek {
			get { return false; }
		}

		public override bool CanWrite {
			get { return false; }
		}

		public override long Length {
			get { return m_totalSize; }
		}

		public override long Position {
			get {
				if(m_stream == null) {
					throw new ObjectDisposedException("stream", "Stream is closed");
				}
				return m_position;
			}
			set { throw new NotSupportedException("Seek not supported"); }
		}

		public override void Flush() {
			//no-op
		}

		public override int Read(byte[] buffer, int offset, int count) {
			//Reads up to count bytes from the stream
			//If we try to read past totalSize, we will return less bytes

			int actual;
			int putative;

			if(m_stream == null) {
				throw new ObjectDisposedException("stream", "Stream is closed");
			}

			putative = count;
			// Clamps the request to what is left. With totalSize 10, position 8 and count 5, at
			// most 2 bytes are read. The cast to int is in range because this branch runs only
			// when remaining is below count.
			var remaining = m_totalSize - m_position;
			if(remaining >= putative) {
				actual = m_stream.Read(buffer, offset, putative);
			}
			else {
				actual = m_stream.Read(buffer, offset, (int) remaining);
			}

			// Counts the bytes actually returned, so a short read from the inner stream keeps the
			// position accurate. Once position equals totalSize, later reads ask for 0 bytes.
			m_position += actual;
			return actual;
		}

		public override int ReadByte() {
			if(m_stream == null) {
				throw new ObjectDisposedException("stream", "Stream is closed");
			}

			if(m_position >= m_totalSize) {
				//This is attempting to read past the size of the blob
				return -1;
			}

			m_position++;
			return m_stream.ReadByte();
		}

		public override long Seek(long offset, SeekOrigin origin) {
			//We will not support this.
			throw new NotSupportedException("Seek not supported");
		}

		public override void SetLength(long len) {
			//We will not support this.
			throw new NotSupportedException("Seek not supported");
		}

		public override void Write(byte[] array, int offset, int count) {
			//We will not support this.
			throw new NotSupportedException("Writing not supported");
		}

		/// <summary>
		/// A second call returns at once because the wrapped stream is already null.
		/// </summary>
		public override void Close() {
			try {
				if(m_stream == null) {
					return;
				}
				else {
					m_stream.Close();
				}
			}
			finally {
				//We nullify the stream in finally block in case Close() throws.
				//If we ever try to close twice (for some reason), it won't matter if Close()
				//actually throws.
				m_stream = null;
				base.Close();
			}
		}
	}
}
