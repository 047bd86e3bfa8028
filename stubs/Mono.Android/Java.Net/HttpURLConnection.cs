// Stands in for Mono.Android's Java.Net.URLConnection and HttpURLConnection (java.net): an HTTP
// request to a URL, made (through System.Net.Http) when its response is first read: the method,
// the request properties as headers and what was written to OutputStream as the body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
	public abstract class URLConnection : Java.Lang.Object
	{
		public bool DoInput { get; set; } = true;
		public bool DoOutput { get; set; }

		public abstract void SetRequestProperty (string field, string newValue);

		public abstract Stream InputStream { get; }

		public abstract Stream OutputStream { get; }
	}

	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public class HttpURLConnection : URLConnection
	{
		static readonly HttpClient client = new HttpClient ();

		readonly Uri url;
		readonly Dictionary<string, string> requestProperties = new Dictionary<string, string> ();
		MemoryStream body;
		HttpResponseMessage response;
		Stream responseBody;

		internal HttpURLConnection (Uri url)
		{
			this.url = url;
		}

		public string RequestMethod { get; set; } = "GET";

		public override void SetRequestProperty (string field, string newValue)
		{
			// Still accepted after the request has been sent, though it no longer has any effect;
			// Android throws IllegalStateException once connected.
			requestProperties [field] = newValue;
		}

		public override Stream OutputStream {
			get {
				if (!DoOutput)
					throw new ProtocolException ("cannot write to a URLConnection if doOutput=false - call setDoOutput(true)");
				return body ?? (body = new MemoryStream ());
			}
		}

		public override Stream InputStream {
			get {
				Connect ();
				if ((int) response.StatusCode >= 400)
					throw new Java.IO.IOException (url + ": " + (int) response.StatusCode + " " + response.ReasonPhrase);
				return responseBody;
			}
		}

		void Connect ()
		{
			if (response != null)
				return;
			// RequestMethod is sent as set even when DoOutput is true; Java turns a GET with
			// output into a POST.
			var request = new HttpRequestMessage (new HttpMethod (RequestMethod), url);
			if (body != null)
				request.Content = new ByteArrayContent (body.ToArray ());
			foreach (var property in requestProperties)
				if (!request.Headers.TryAddWithoutValidation (property.Key, property.Value))
					(request.Content ?? (request.Content = new ByteArrayContent (new byte [0]))).Headers.TryAddWithoutValidation (property.Key, property.Value);
			try {
				response = client.Send (request);
				responseBody = response.Content.ReadAsStream ();
			} catch (HttpRequestException e) {
				throw new Java.IO.IOException (e.Message);
			}
		}

		public void Disconnect ()
		{
			response?.Dispose ();
		}
	}

	[Register ("java/net/ProtocolException", DoNotGenerateAcw = true)]
	public class ProtocolException : Java.IO.IOException
	{
		public ProtocolException (string message) : base (message)
		{
		}
	}
}
