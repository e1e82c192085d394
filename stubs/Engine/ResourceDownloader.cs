// Stands in for the resource downloader plug-in the game uses to fetch images to a download folder:
// ResourceModel (what to fetch and where it lands), ResourceDownloader (fetches over HTTP, URLs
// mapped as WWW maps them) and Helpers.Utility.DownloadDirectoryPath.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Helpers
{
	public static class Utility
	{
		public static string DownloadDirectoryPath()
		{
			string dir = Path.Combine(Application.persistentDataPath, "Downloads");
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}

public class ResourceModel
{
	string title, path;

	public static ResourceModel Create(Dictionary<string, object> properties)
	{
		return new ResourceModel { title = (string)properties["title"], path = (string)properties["path"] };
	}

	public string Url { get { return path; } }
	public string GetResourceFullPath() { return Path.Combine(Helpers.Utility.DownloadDirectoryPath(), title); }
}

public class ResourceDownloadResponse
{
	public List<ResourceModel> RequestedDownloadResourceModels { get; set; }
	public string Error { get; set; }
}

public class ResourceDownloader
{
	List<ResourceModel> resources = new List<ResourceModel>();

	public static ResourceDownloader Create() { return new ResourceDownloader(); }
	public void SetResourcesToDownload(List<ResourceModel> models) { resources = models; }

	public void Download(Action<ResourceDownloadResponse> success, Action<ResourceDownloadResponse> failure, Action<float> progress)
	{
		foreach (ResourceModel model in resources)
		{
			var www = new WWW(model.Url);
			if (!string.IsNullOrEmpty(www.error))
			{
				failure?.Invoke(new ResourceDownloadResponse { RequestedDownloadResourceModels = resources, Error = www.error });
				return;
			}
			File.WriteAllBytes(model.GetResourceFullPath(), www.bytes);
		}
		success?.Invoke(new ResourceDownloadResponse { RequestedDownloadResourceModels = resources });
	}
}
