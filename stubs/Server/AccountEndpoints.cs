// Stands in for the app's REST backend: sessions and passwords, e-mail confirmation, installations,
// devices and push registration, client settings, the node, uploads (and the videos made of them),
// photos and reports.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	public static class AccountEndpoints
	{
		public static void Map(IEndpointRouteBuilder api)
		{
			// Log in with a password, an installation, a Facebook token or a mailed code; the
			// answer is the new token as a JSON string.
			api.Post("session", call =>
			{
				var s = call.Store;
				var body = new Dictionary<string, string>(call.Json<Dictionary<string, string>>(), StringComparer.OrdinalIgnoreCase);
				body.TryGetValue("usernameOrEmail", out var name);
				if (body.TryGetValue("facebookToken", out var facebookToken))
				{
					// The token's Facebook user, whatever the token.
					var profile = FacebookGraph.UserOf(facebookToken);
					var linked = s.Accounts.Values.FirstOrDefault(a => a.Facebook != null && a.Facebook.ProfileId == profile);
					if (linked == null)
					{
						// An unknown Facebook profile signs up a new customer, named as Graph names the user.
						var now = DateTime.UtcNow;
						linked = new Account
						{
							Customer = new Customer { Id = Store.NewId(), FirstName = FacebookGraph.FirstName, LastName = FacebookGraph.LastName,
								Name = FacebookGraph.FirstName + " " + FacebookGraph.LastName, Created = now, LastUpdated = now },
							Facebook = new SocialNetworkFacebook { Id = Store.NewId(), ProfileId = profile, WriteToken = facebookToken, Created = now, LastUpdated = now },
						};
						s.Accounts[linked.Id] = linked;
					}
					return s.OpenSession(linked);
				}
				var account = name == null ? null : s.FindByName(name);
				if (body.TryGetValue("password", out var password))
				{
					if (account == null || string.IsNullOrEmpty(account.Password) || account.Password != password)
					{
						throw ApiError.Field(account == null ? "usernameOrEmail" : "password");
					}
					return s.OpenSession(account);
				}
				if (body.TryGetValue("installation", out var installation))
				{
					if (account == null || account.Customer.InstallationId != installation || !s.Installations.ContainsKey(installation))
					{
						throw ApiError.Field(account == null ? "usernameOrEmail" : "installationId");
					}
					return s.OpenSession(account);
				}
				if (body.TryGetValue("code", out var code))
				{
					if (account == null || !s.MailedCodes.TryGetValue(code, out var owner) || owner != account.Id)
					{
						throw new ApiError(401, "Wrong or used code");
					}
					// The code came by e-mail, so the address is confirmed.
					s.MailedCodes.Remove(code);
					account.EMailConfirmed = true;
					return s.OpenSession(account, true);
				}
				throw ApiError.Bad("usernameOrEmail with password, installation or code, or facebookToken, is required");
			}, open: true);

			api.Put("me/password", call =>
			{
				var me = call.Me;
				var session = call.Store.SessionOf(call.Token);
				var @new = call.Form();
				if (string.IsNullOrWhiteSpace(@new)) throw ApiError.Bad("The new password is empty");
				if (!session.ByCode && !string.IsNullOrEmpty(me.Password) && me.Password != (call.Q("current") ?? ""))
				{
					throw ApiError.Forbidden("The current password is wrong");
				}
				me.Password = @new;
				me.Customer.LastUpdated = DateTime.UtcNow;
				return null;
			});

			// Mails a code that logs the customer in (POST session with "code") to set a new password.
			api.Post("password", call =>
			{
				var account = call.Store.FindByName(call.Form());
				if (account == null || string.IsNullOrWhiteSpace(account.Customer.EMail)) throw ApiError.NotFound("Customer");
				call.Store.MailCode(account);
				return null;
			}, open: true);

			api.Post("email/confirmation/send", call =>
			{
				var me = call.Me;
				if (string.IsNullOrWhiteSpace(me.Customer.EMail)) throw ApiError.Bad("There is no e-mail address to confirm");
				if (me.EMailConfirmed) throw ApiError.Bad("The e-mail address is already confirmed");
				call.Store.MailCode(me);
				return null;
			});

			api.Post("installation", call =>
			{
				var installation = call.Json<Installation>();
				installation.Id = installation.Id ?? Store.NewId();
				installation.Created = installation.LastUpdated = DateTime.UtcNow;
				call.Store.Installations[installation.Id] = installation;
				return installation;
			}, open: true);

			api.Put("device/android", call => SetDevice(call, call.Json<DeviceAndroid>()));
			api.Put("device/iOS", call => SetDevice(call, call.Json<DeviceiOS>()));
			api.Post("pushnotification/android", call => SetPushNotification(call, "android"));
			api.Post("pushnotification/iOS", call => SetPushNotification(call, "iOS"));

			// The hits service is this same server.
			api.Get("settings", call => new ClientSettings
			{
				HitsServiceBaseUri = call.BaseUri,
				HitsServiceDirectory = call.Store.HitsDirectory,
				HitsPushInterval = call.Store.Data.HitsPushInterval,
				HitsFetchInterval = call.Store.Data.HitsFetchInterval,
			}, open: true);

			api.Get("node", call => new NodeLight { Id = call.Store.NodeId, Created = call.Store.Started, LastUpdated = DateTime.UtcNow }, open: true);

			api.Post("upload/{uploadId}/{index:int}", call =>
			{
				if (call.Bytes.Length == 0) throw ApiError.Bad("The chunk is empty");
				var uploadId = call.Route("uploadId");
				if (!call.Store.Uploads.TryGetValue(uploadId, out var chunks))
				{
					call.Store.Uploads[uploadId] = chunks = new SortedDictionary<int, byte[]>();
				}
				chunks[int.Parse(call.Route("index"))] = call.Bytes;
				return null;
			});

			// An uploaded video as it is played: a playlist of its one segment, as long as the video,
			// the MP4 (the chunks joined) and its first frame as a JPEG (Debian's ffprobe and ffmpeg).
			api.MapGet("upload/{uploadId}/{file}", (Store store, string uploadId, string file) =>
			{
				byte[] video;
				lock (store)
				{
					video = store.Uploaded(uploadId);
				}
				if (video == null) return Results.NotFound();
				switch (file)
				{
					case "index.m3u8":
						var probed = WithFile(video, path => Run("ffprobe", "-v", "error", "-show_entries", "format=duration", "-of", "csv=p=0", path + ".mp4"));
						if (!double.TryParse(probed, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return Results.NotFound();
						return Results.Text(string.Format(CultureInfo.InvariantCulture, "#EXTM3U\n#EXT-X-VERSION:3\n#EXT-X-TARGETDURATION:{0}\n#EXT-X-PLAYLIST-TYPE:VOD\n#EXTINF:{1:0.000},\nvideo.mp4\n#EXT-X-ENDLIST\n", Math.Ceiling(seconds), seconds), "application/vnd.apple.mpegurl");
					case "video.mp4":
						return Results.Bytes(video, "video/mp4");
					case "thumbnail.jpg":
						var jpeg = WithFile(video, path =>
						{
							Run("ffmpeg", "-v", "error", "-i", path + ".mp4", "-frames:v", "1", path + ".jpg");
							return File.Exists(path + ".jpg") ? File.ReadAllBytes(path + ".jpg") : null;
						});
						return jpeg == null ? Results.NotFound() : Results.Bytes(jpeg, "image/jpeg");
				}
				return Results.NotFound();
			});

			// A photo is made from an upload, which must exist.
			api.Post("photo", call =>
			{
				var photo = call.Json<Photo>();
				if (photo.UploadId == null || !call.Store.Uploads.ContainsKey(photo.UploadId)) throw ApiError.NotFound("Upload");
				photo.Id = Store.NewId();
				photo.Created = photo.LastUpdated = DateTime.UtcNow;
				call.Store.Photos[photo.Id] = photo;
				return photo;
			});

			// A photo's image, at the address its content gives ("-50", "-200" or "-600" after it
			// asks for a size; there is only the one uploaded).
			api.MapGet("photo/{name}", (Store s, string name) =>
			{
				byte[] image;
				lock (s)
				{
					image = s.Photos.TryGetValue(name.Split('-')[0], out var photo) ? s.Uploaded(photo.UploadId) : null;
				}
				return image == null ? Results.NotFound() : Results.Bytes(image, "image/jpeg");
			});

			api.Post("me/report", call =>
			{
				var report = call.Json<Report>();
				report.CustomerId = call.Me.Id;
				report.Id = Store.NewId();
				report.Created = report.LastUpdated = DateTime.UtcNow;
				call.Store.Reports.Add(report);
				return report;
			});
		}

		/// <summary>What the work makes of the video, written for it to a temporary file (its path, less ".mp4").</summary>
		static T WithFile<T>(byte[] video, Func<string, T> work)
		{
			var path = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));
			File.WriteAllBytes(path + ".mp4", video);
			try
			{
				return work(path);
			}
			finally
			{
				File.Delete(path + ".mp4");
				File.Delete(path + ".jpg");
			}
		}

		/// <summary>Runs one of Debian's tools to its end; what it wrote to its output.</summary>
		static string Run(string tool, params string[] args)
		{
			var process = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true });
			var output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output.Trim();
		}

		/// <summary>One record per push token, for the signed-in customer.</summary>
		static Device SetDevice(Call call, Device device)
		{
			var me = call.Me;
			if (string.IsNullOrWhiteSpace(device.Token)) throw ApiError.Bad("Token is required");
			var key = device.GetType().Name + "/" + device.Token;
			call.Store.Devices.TryGetValue(key, out var old);
			device.Id = old?.Id ?? Store.NewId();
			device.Created = old?.Created ?? DateTime.UtcNow;
			device.LastUpdated = DateTime.UtcNow;
			device.CustomerId = me.Id;
			call.Store.Devices[key] = device;
			return device;
		}

		static object SetPushNotification(Call call, string os)
		{
			var me = call.Me;
			var notification = call.Json<PushNotification>();
			if (string.IsNullOrWhiteSpace(notification.DeviceToken)) throw ApiError.Bad("DeviceToken is required");
			call.Store.PushNotifications.RemoveAll(p => p.DeviceToken == notification.DeviceToken && (string)p.Context["os"] == os);
			notification.Id = Store.NewId();
			notification.CustomerId = me.Id;
			notification.Created = notification.LastUpdated = DateTime.UtcNow;
			notification.Context["os"] = os;
			call.Store.PushNotifications.Add(notification);
			return null;
		}
	}
}
