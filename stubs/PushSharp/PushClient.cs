// Stands in for PushSharp.Client.PushClient, PushHandlerBroadcastReceiverBase<TService> and
// PushHandlerServiceBase: the app's side of Google Cloud Messaging (GCM), a push service that
// can't be had here. The stand-in plays GCM's part too: Register gives the app a new registration
// id (kept for the run, per package), which GCM hands back as its REGISTRATION broadcast; a
// message is a RECEIVE broadcast with the message's extras (ActivityHost.SendBroadcast). The app's
// receiver hands each GCM intent to its push service, which keeps the registration id and calls
// OnRegistered, OnMessage or OnError. GcmConnection plays the phone's connection to
// GCM, whose server side the backend stand-in plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.OS;

namespace PushSharp.Client
{
	public static class PushClient
	{
		public const string IntentFromGcmRegistrationCallback = "com.google.android.c2dm.intent.REGISTRATION";
		public const string IntentFromGcmMessage = "com.google.android.c2dm.intent.RECEIVE";
		public const string ExtraRegistrationId = "registration_id";
		public const string ExtraError = "error";

		static readonly Dictionary<string, string> registrationIds = new Dictionary<string, string> ();

		// GCM needs Android 2.2 (Froyo) or later.
		public static void CheckDevice (Context context)
		{
			if ((int) Build.VERSION.SdkInt < 8)
				throw new InvalidOperationException ("Device must be at least API Level 8 (instead of " + (int) Build.VERSION.SdkInt + ")");
		}

		// The app must declare a receiver of GCM's REGISTRATION and RECEIVE broadcasts.
		public static void CheckManifest (Context context)
		{
			var declared = context.GetType ().Assembly.GetTypes ()
				.Where (t => t.GetCustomAttribute<BroadcastReceiverAttribute> () != null)
				.SelectMany (t => t.GetCustomAttributes<IntentFilterAttribute> ()).SelectMany (f => f.Actions).ToList ();
			foreach (var action in new[] { IntentFromGcmRegistrationCallback, IntentFromGcmMessage })
				if (!declared.Contains (action))
					throw new InvalidOperationException ("No receiver for action " + action);
		}

		public static bool IsRegistered (Context context)
		{
			return !string.IsNullOrEmpty (GetRegistrationId (context));
		}

		public static string GetRegistrationId (Context context)
		{
			lock (registrationIds) {
				string id;
				return registrationIds.TryGetValue (context.PackageName, out id) ? id : string.Empty;
			}
		}

		internal static string[] RegistrationIds {
			get { lock (registrationIds) return registrationIds.Values.Where (id => id.Length > 0).ToArray (); }
		}

		internal static void SetRegistrationId (Context context, string registrationId)
		{
			lock (registrationIds)
				registrationIds [context.PackageName] = registrationId;
		}

		// GCM registers the app for the senders and answers with a new registration id.
		public static void Register (Context context, params string[] senderIds)
		{
			if (senderIds == null || senderIds.Length == 0)
				throw new ArgumentException ("No sender ids");
			var registrationId = "APA91b" + Guid.NewGuid ().ToString ("N") + Guid.NewGuid ().ToString ("N");
			ActivityHost.SendBroadcast (new Intent (IntentFromGcmRegistrationCallback).PutExtra (ExtraRegistrationId, registrationId));
		}
	}

	// The phone's connection to GCM, at Server (the backend stand-in plays GCM and the push sender):
	// Receive fetches the messages waiting for the registration ids given on the phone and hands
	// each to the app as GCM's RECEIVE broadcast, with the message's extras. An unreachable server
	// has nothing for the phone.
	public static class GcmConnection
	{
		static readonly HttpClient http = new HttpClient ();

		public static Uri Server { get; set; }

		public static void Receive ()
		{
			if (Server == null)
				return;
			foreach (var registrationId in PushClient.RegistrationIds) {
				string waiting;
				try {
					waiting = http.GetStringAsync (new Uri (Server, "gcm/" + registrationId)).GetAwaiter ().GetResult ();
				} catch (HttpRequestException) {
					return;
				}
				foreach (var extras in JsonSerializer.Deserialize<List<Dictionary<string, string>>> (waiting)) {
					var message = new Intent (PushClient.IntentFromGcmMessage);
					foreach (var extra in extras)
						message.PutExtra (extra.Key, extra.Value);
					ActivityHost.SendBroadcast (message);
				}
			}
		}
	}

	// The app's receiver of GCM's broadcasts: hands each to the app's push service.
	public abstract class PushHandlerBroadcastReceiverBase<TService> : BroadcastReceiver where TService : PushHandlerServiceBase
	{
		public override void OnReceive (Context context, Intent intent)
		{
			context.StartService (new Intent (intent) { Component = typeof (TService) });
		}
	}

	public abstract class PushHandlerServiceBase : IntentService
	{
		protected PushHandlerServiceBase (params string[] senderIds) : base ("GCMIntentService")
		{
			SenderIds = senderIds;
		}

		public string[] SenderIds { get; private set; }

		protected abstract void OnRegistered (Context context, string registrationId);

		protected abstract void OnUnRegistered (Context context, string registrationId);

		protected abstract void OnMessage (Context context, Intent intent);

		protected abstract void OnError (Context context, string errorId);

		// True: GCM tries again.
		protected virtual bool OnRecoverableError (Context context, string errorId)
		{
			return true;
		}

		protected override void OnHandleIntent (Intent intent)
		{
			if (intent.Action == PushClient.IntentFromGcmMessage) {
				OnMessage (this, intent);
				return;
			}
			if (intent.Action != PushClient.IntentFromGcmRegistrationCallback)
				return;
			var registrationId = intent.GetStringExtra (PushClient.ExtraRegistrationId);
			var error = intent.GetStringExtra (PushClient.ExtraError);
			if (!string.IsNullOrEmpty (registrationId)) {
				PushClient.SetRegistrationId (this, registrationId);
				OnRegistered (this, registrationId);
			} else if (error == "SERVICE_NOT_AVAILABLE") {
				OnRecoverableError (this, error);
			} else if (error != null) {
				OnError (this, error);
			}
		}
	}
}
