// Stands in for the client of the platform's file storage service (StorageService.Client.Service, StorageService.Model):
// the storage keeps its files in memory; a stored file is served from the address it was stored with.
using System;
using System.Collections.Concurrent;

namespace StorageService.Model
{
	/// <summary>Which stored file is asked for.</summary>
	public class FileRequest
	{
		public string StorageId { get; set; }
		public string FileGuid { get; set; }
		public string FileName { get; set; }
	}

	public class DownloadFileResult
	{
		public bool Status { get; set; }
		/// <summary>Where the file's content is to be read from; empty when the storage has no address for it.</summary>
		public string RedirectUrl { get; set; }
		public string Description { get; set; }
	}
}

namespace StorageService.Client.Service
{
	using StorageService.Model;

	public static class StorageServiceClientFactory
	{
		public static StorageServiceClient CreateClient()
		{
			return new StorageServiceClient();
		}
	}

	public class StorageServiceClient
	{
		private static readonly ConcurrentDictionary<string, string> Files = new ConcurrentDictionary<string, string>();

		/// <summary>Keeps a file under a new storage identifier, served from the address given.</summary>
		public string StoreFile(string address)
		{
			var id = Guid.NewGuid().ToString();
			Files[id] = address ?? string.Empty;
			return id;
		}

		public DownloadFileResult DownloadFile(FileRequest request)
		{
			string address;
			if (request == null || request.StorageId == null || !Files.TryGetValue(request.StorageId, out address))
				return new DownloadFileResult { Status = false, RedirectUrl = string.Empty, Description = "Файл не найден в хранилище" };
			return new DownloadFileResult { Status = true, RedirectUrl = address, Description = string.Empty };
		}
	}
}
