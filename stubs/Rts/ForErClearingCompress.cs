// Stands in for the platform's compression of file contents for the registry exchange (RTS.Engine.BinaryContent).
using System.IO;
using System.IO.Compression;

namespace RTS.Engine.BinaryContent
{
	public static class ForErClearingCompress
	{
		/// <summary>The content compressed with GZip at the best compression.</summary>
		public static byte[] GetBestCompressMethod(byte[] content)
		{
			using (var output = new MemoryStream())
			{
				using (var gzip = new GZipStream(output, CompressionLevel.Optimal, true))
					gzip.Write(content, 0, content.Length);
				return output.ToArray();
			}
		}
	}
}
