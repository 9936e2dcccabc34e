// Stand-in for the platform's web utility library: TELSAVEL.Web.Utils.Lazy<T>, a value made on first access.
using System;

namespace TELSAVEL.Web.Utils
{
	public class Lazy<T>
	{
		private readonly System.Lazy<T> inner;

		public Lazy(Func<T> factory)
		{
			inner = new System.Lazy<T>(factory, true);
		}

		public T Value
		{
			get { return inner.Value; }
		}
	}
}
