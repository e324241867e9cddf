// Stand-in for FlickrNet, the client library of the Flickr photo web service, with the members
// that TalleMex calls. There is no network: the account's photos are the picture files of a folder
// ($FLICKR_PHOTOS_DIR, else <Local Application Data>/Flickr), newest first; the user id is that
// folder's name. Sign-in is plain: a frob is granted as soon as it is asked for, and the
// authorisation page is the photo folder itself.
using System;
using System.Collections;
using System.IO;

namespace FlickrNet
{
	public enum AuthLevel { None, Read, Write, Delete }

	public enum PhotoSearchSortOrder { None, DatePostedAscending, DatePostedDescending }

	public class FoundUser
	{
		internal string userId;
		public string UserId { get { return userId; } }
	}

	public class Auth
	{
		internal string token;
		internal FoundUser user = new FoundUser();
		public string Token { get { return token; } }
		public FoundUser User { get { return user; } }
	}

	public class Photo
	{
		internal string title;
		internal string webUrl;
		public string Title { get { return title; } }
		public string WebUrl { get { return webUrl; } }
	}

	public class Photos
	{
		internal ArrayList photos = new ArrayList();
		public Photo[] PhotoCollection { get { return (Photo[])photos.ToArray(typeof(Photo)); } }
	}

	public class PhotoSearchOptions
	{
		private string userId;
		private PhotoSearchSortOrder sortOrder;
		public PhotoSearchOptions(string userId) { this.userId = userId; }
		public string UserId { get { return userId; } }
		public PhotoSearchSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; } }
	}

	public class Flickr
	{
		private static readonly string[] pictures = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
		private readonly string folder = Environment.GetEnvironmentVariable("FLICKR_PHOTOS_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Flickr");
		private string authToken;
		private string lastRequest;

		public Flickr(string apiKey, string sharedSecret) { }

		public string AuthToken { get { return authToken; } set { authToken = value; } }
		public string LastRequest { get { return lastRequest; } }

		public string AuthGetFrob()
		{
			lastRequest = "flickr.auth.getFrob";
			return Guid.NewGuid().ToString("N");
		}

		public string AuthCalcUrl(string frob, AuthLevel authLevel)
		{
			return new Uri(Path.GetFullPath(folder)).AbsoluteUri;
		}

		public Auth AuthGetToken(string frob)
		{
			lastRequest = "flickr.auth.getToken";
			return CheckedAuth("token-" + frob);
		}

		public Auth AuthCheckToken(string token)
		{
			lastRequest = "flickr.auth.checkToken";
			if (token == null || !token.StartsWith("token-"))
				throw new Exception("Invalid auth token");
			return CheckedAuth(token);
		}

		/// <summary>The account's pictures, in the asked date order (the file's write time is its posting date).</summary>
		public Photos PhotosSearch(PhotoSearchOptions options)
		{
			lastRequest = "flickr.photos.search user_id=" + options.UserId;
			ArrayList files = new ArrayList(), posted = new ArrayList();
			foreach (FileInfo file in new DirectoryInfo(folder).GetFiles())
				if (Array.IndexOf(pictures, file.Extension.ToLowerInvariant()) >= 0)
				{
					files.Add(file);
					posted.Add(file.LastWriteTimeUtc);
				}
			object[] found = files.ToArray();
			Array.Sort(posted.ToArray(), found);
			if (options.SortOrder == PhotoSearchSortOrder.DatePostedDescending)
				Array.Reverse(found);
			Photos photos = new Photos();
			foreach (FileInfo file in found)
			{
				Photo photo = new Photo();
				photo.title = Path.GetFileNameWithoutExtension(file.Name);
				photo.webUrl = new Uri(file.FullName).AbsoluteUri;
				photos.photos.Add(photo);
			}
			return photos;
		}

		/// <summary>Nothing is cached without a network.</summary>
		public static void FlushCache(string url) { }

		/// <summary>Posts a copy of the picture under its title and returns the new photo's id.</summary>
		public string UploadPicture(string filename, string title, string description, string tags, bool isPublic, bool isFamily, bool isFriend)
		{
			lastRequest = "upload " + filename;
			if (authToken == null)
				throw new Exception("Not signed in");
			string target = Path.Combine(folder, title + Path.GetExtension(filename));
			for (int i = 1; File.Exists(target); i++)
				target = Path.Combine(folder, title + " (" + i + ")" + Path.GetExtension(filename));
			File.Copy(filename, target);
			return Path.GetFileNameWithoutExtension(target);
		}

		private Auth CheckedAuth(string token)
		{
			Directory.CreateDirectory(folder);
			Auth auth = new Auth();
			auth.token = token;
			auth.user.userId = Path.GetFileName(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar));
			return auth;
		}
	}
}
