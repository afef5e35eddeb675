/*
 * Read-only IResourceReader over an in-memory dictionary; CRManager.GetResourceSet uses it to
 * serve values it has already decoded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;

namespace GardaVia.SoS.Runtime
{
	public class DRReader : IResourceReader
	{
		private IDictionary<string, object> m_resources;
		private bool m_disposed;

		public DRReader(IDictionary<string, object> resources)
		{
			this.m_resources = resources;
		}

		public void Close()
		{
			this.Dispose(true);
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			// The cast holds for a Dictionary, whose enumerator also implements
			// IDictionaryEnumerator.
			return (IDictionaryEnumerator)this.m_resources.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeated Close or Dispose calls return here without further work.
			if (this.m_disposed)
			{
				return;
			}
			if (disposing)
			{
				this.m_resources = (IDictionary<string, object>)null;
			}
			this.m_disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize((object)this);
		}
	}
}
