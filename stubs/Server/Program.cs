// Stands in for the app's REST backend, which can't be had: a small ASP.NET Core server that keeps
// its data in memory and serves the endpoints the proxies in 006 call, under /{directory}/ (default
// 2.0.9/api) and the hits endpoints under /{hitsDirectory}/ (default hits/api). It plays the push
// sender too (Store.Push), and GCM, which holds the messages for a phone until it fetches them
// (/gcm/{registrationId}). HTTP/1.1 only, on 127.0.0.1 only.
//   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace NorneRix.Server
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Build(args).Run();
		}

		/// <summary>
		/// The server, built and not started. --urls gives the port (0 = any free one); the host is
		/// always 127.0.0.1. --directory and --hitsDirectory give the two path prefixes.
		/// </summary>
		public static WebApplication Build(string[] args)
		{
			var builder = WebApplication.CreateBuilder(args);
			var urls = builder.Configuration["urls"];
			var port = string.IsNullOrWhiteSpace(urls) ? 5080 : new Uri(urls.Split(';')[0].Replace("*", "localhost").Replace("+", "localhost")).Port;
			builder.WebHost.UseUrls("http://" + IPAddress.Loopback + ":" + port);
			builder.WebHost.ConfigureKestrel(options => options.ConfigureEndpointDefaults(listen => listen.Protocols = HttpProtocols.Http1));
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);

			var store = new Store(
				builder.Configuration["directory"] ?? "2.0.9/api",
				builder.Configuration["hitsDirectory"] ?? "hits/api",
				Path.Combine(AppContext.BaseDirectory, "data.json"));
			builder.Services.AddSingleton(store);

			var app = builder.Build();
			// The app's directory may end in '/', which gives paths like /2.0.9/api//me.
			app.Use((context, next) =>
			{
				var path = context.Request.Path.Value;
				if (path != null && path.Contains("//"))
				{
					context.Request.Path = new PathString(Regex.Replace(path, "/{2,}", "/"));
				}
				return next(context);
			});
			app.UseRouting();

			var api = app.MapGroup("/" + store.Directory);
			AccountEndpoints.Map(api);
			CustomerEndpoints.Map(api);
			SocialEndpoints.Map(api);
			BetEndpoints.Map(api);
			InteractionEndpoints.Map(api);
			SportEndpoints.Map(api);
			HitEndpoints.Map(app.MapGroup("/" + store.HitsDirectory));
			// GCM's side of a phone's connection, a service apart from the backend's: the messages
			// waiting for its registration id, handed over once.
			app.MapGet("gcm/{registrationId}", (string registrationId) =>
			{
				List<Dictionary<string, string>> waiting;
				lock (store.Pushes)
				{
					store.Pushes.Remove(registrationId, out waiting);
				}
				return Results.Text(NorneRix.Communication.JsonHelper.ToJson(waiting ?? new List<Dictionary<string, string>>()), "application/json");
			});
			app.MapFallback(context =>
			{
				Call.WriteError(context, new ApiError(404, "No such endpoint"));
				return Task.CompletedTask;
			});
			return app;
		}
	}
}
