using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using NorneRix.Server;
using Xunit;

// The proxies' settings (base URI, token) are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorneRix.Tests.Backend
{
	/// <summary>
	/// The backend replacement (stubs/Server), hosted in-process on 127.0.0.1 at a free port, with
	/// ProxySettings pointed at it the way the app sets them.
	/// </summary>
	public sealed class BackendFixture : IAsyncLifetime
	{
		public WebApplication App { get; private set; }
		public Store Store { get; private set; }
		public string BaseUri { get; private set; }

		/// <summary>
		/// While set, the server answers a request for a path it gives an error for with that error,
		/// as the real backend refuses an outdated app, system or device.
		/// </summary>
		public Func<string, ApiError> Refusal { get; set; }

		public async Task InitializeAsync()
		{
			// The tests and the phone's main thread block pool threads while they wait; the in-process
			// server must not wait for the pool to grow to answer the app.
			System.Threading.ThreadPool.SetMinThreads(32, 32);
			App = Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
			App.Use((context, next) =>
			{
				var error = Refusal?.Invoke(context.Request.Path.Value);
				if (error == null)
				{
					return next(context);
				}
				Call.WriteError(context, error);
				return Task.CompletedTask;
			});
			await App.StartAsync();
			Store = App.Services.GetRequiredService<Store>();
			BaseUri = App.Urls.Single() + "/";

			ProxySettings.BaseUri = BaseUri;
			// The app's directory ends in '/', which gives paths with "//".
			ProxySettings.Directory = "2.0.9/api/";
			ProxySettings.BetIncludeOptions = new List<string> { "EdgeData" };
		}

		public async Task DisposeAsync()
		{
			await App.StopAsync();
			await App.DisposeAsync();
		}
	}

	[CollectionDefinition("backend")]
	public class BackendCollection : ICollectionFixture<BackendFixture>
	{
	}

	/// <summary>A signed-up customer and their session token.</summary>
	public class User
	{
		public Customer Customer;
		public string Token;
		public string Id { get { return Customer.Id; } }
		public string Password;

		/// <summary>Signs up through CustomerProxy and logs in with the password, as the app does.</summary>
		public static async Task<User> SignUpAsync(string firstName, string lastName = "Tester")
		{
			ProxySettings.AccessToken = null;
			var password = "pw-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var created = await CustomerProxy.CreateAsync(new Customer
			{
				FirstName = firstName,
				LastName = lastName,
				EMail = firstName.ToLowerInvariant() + "+" + Guid.NewGuid().ToString("N") + "@mail.test",
				PasswordHash = password,
			});
			Assert.True(created.IsSuccessStatusCode, created.Message);
			var login = await MembershipProxy.LogInWithPasswordAsync(created.Result.EMail, password);
			Assert.True(login.IsSuccessStatusCode, login.Message);
			var user = new User { Customer = created.Result, Token = login.Result, Password = password };
			user.Use();
			return user;
		}

		/// <summary>Makes the proxies act for this customer.</summary>
		public User Use()
		{
			ProxySettings.AccessToken = Token;
			return this;
		}
	}

	public static class Check
	{
		public static T Ok<T>(Response<T> response)
		{
			Assert.True(response.IsSuccessStatusCode, response.StatusCode + " " + response.Message);
			return response.Result;
		}

		public static void Ok(Response response)
		{
			Assert.True(response.IsSuccessStatusCode, response.StatusCode + " " + response.Message);
		}

		/// <summary>Fails with the status; the code that the app's SDKError reads from the reason phrase, if any.</summary>
		public static long? Fails(Response response, int status)
		{
			Assert.False(response.IsSuccessStatusCode);
			Assert.Equal(status, (int)response.StatusCode);
			return NorneRix.Framework.SDKError.FromResponse(response)?.Code;
		}
	}
}
