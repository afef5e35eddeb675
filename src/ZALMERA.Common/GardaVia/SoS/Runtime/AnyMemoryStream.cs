using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GardaVia.SoS.Runtime {
	/// <summary>
	/// Reads from unmanaged memory starting at the given address. There is no known end, so Length
	/// throws and reads never stop short.
	/// </summary>
	public sealed class AnyMemoryStream : Stream {
		private long m_position;
		private bool m_isClosed;

		/// <summary>
		/// Not thread safe. 
		/// </summary>
		private IntPtr m_currentPointer;
		private bool m_is64bit;

		public AnyMemoryStream(IntPtr startAt) {
			m_is64bit = IntPtr.Size == 8;
			m_position = 0;
			m_currentPointer = startAt;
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
			get { throw new NotSupportedException("Seek not supported"); }
		}

		public override long Position {
			get {
				if(m_isClosed) {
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
			if(m_isClosed) {
				throw new ObjectDisposedException("stream", "Stream is closed");
			}

			// Copies exactly count bytes from the current address. The caller must know that many
			// bytes are readable there.
			Marshal.Copy(m_currentPointer, buffer, offset, count);
			Advance(count);
			// Always returns count. It never returns a short read or 0 to signal the end.
			return count;
		}

		public override int ReadByte() {
			if(m_isClosed) {
				throw new ObjectDisposedException("stream", "Stream is closed");
			}

			var val = Marshal.ReadByte(m_currentPointer);
			Advance(1);
			return val;
		}

		public override long Seek(long offset, SeekOrigin origin) {
			throw new NotSupportedException("Seek not supported");
		}

		public override void SetLength(long len) {
			throw new NotSupportedException("Seek not supported");
		}

		public override void Write(byte[] array, int offset, int count) {
			throw new NotSupportedException("Writing not supported");
		}

		/// <summary>
		/// Once closed, Read, ReadByte and Position throw ObjectDisposedException.
		/// </summary>
		public override void Close() {
			m_isClosed = true;
			base.Close();
		}

		/// <summary>
		/// Called after every read. It adds the bytes consumed to the position, so the position
		/// only grows.
		/// </summary>
		private void Advance(int offset) {
			//Called internally when we read from the stream
			//Keeps track of how far we are into the stream
			m_position += offset;

			var platform = Environment.OSVersion.Platform.ToString();
			if(platform.IndexOf("Win32") != -1 || platform.IndexOf("Windows") != -1) {
				if(m_is64bit) {
					var cp = m_currentPointer.ToInt64() + offset;
					m_currentPointer = Marshal.ReadIntPtr(new IntPtr(cp));
				}
				else {
					var cp = (long) m_currentPointer.ToInt32() + offset;
					m_currentPointer = Marshal.ReadIntPtr(new IntPtr(cp));
				}
			}
			else {
				if(m_is64bit) {
					// Off Windows the address moves by plain arithmetic. For example, 0x1000 plus
					// 4 gives 0x1004.
					m_currentPointer = new IntPtr(m_currentPointer.ToInt64() + offset);
				}
				else {
					m_currentPointer = new IntPtr(m_currentPointer.ToInt32() + offset);
				}
			}

		}

	}
}
