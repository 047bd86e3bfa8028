// Stands in for the app's REST backend: how it speaks what the client's HttpHelper speaks. JSON bodies
// in the charset they name (UTF-16 from the app), form bodies "=value", raw upload bytes, query values
// that are not URL-encoded, bare JSON results written by the client's own JsonHelper (Newtonsoft
// defaults: enums as numbers), and errors as a plain message in the reason phrase, or as
// {"Code":...,"Message":...} for the codes that the app's SDKError shows (a failed log-in names only
// the wrong field there, which the app turns into its own message).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Routing;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Server
{
	/// <summary>An error answer: the HTTP status, and the code and message of the reason phrase.</summary>
	public class ApiError : Exception
	{
		public int Status { get; }
		public long Code { get; }

		public ApiError(int status, string message, long code = 0) : base(message)
		{
			Status = status;
			Code = code == 0 ? status : code;
		}

		public static ApiError NotFound(string what) { return new ApiError(404, what + " not found"); }
		public static ApiError Forbidden(string why) { return new ApiError(403, why); }
		public static ApiError Bad(string why) { return new ApiError(400, why); }
		/// <summary>A failed log-in: the reason phrase is only the name of the field that is wrong.</summary>
		public static ApiError Field(string name) { return new ApiError(401, name); }

		/// <summary>The codes that the app's SDKError.ShowError shows: e-mail confirmation, app, OS and device checks, generic (-2).</summary>
		public static readonly long[] Shown = { ErrorCodes.EmailConfirmationNeededCode, ErrorCodes.NewerAppVersionCode, ErrorCodes.OSVersionUnsupportedCode, ErrorCodes.DeviceUnsupportedCode, -2 };
	}

	/// <summary>One request as the handlers see it: the caller, the query, the body.</summary>
	public class Call
	{
		readonly HttpContext context;
		readonly byte[] body;
		readonly Dictionary<string, List<string>> query = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		public Store Store { get; }

		Call(HttpContext context, Store store, byte[] body)
		{
			this.context = context;
			this.body = body;
			Store = store;
			// The client joins name=value pairs with '&' and escapes nothing: only the %XX that
			// HttpClient adds (spaces) are undone; a '+' stays a '+'.
			var raw = context.Request.QueryString.HasValue ? context.Request.QueryString.Value.Substring(1) : "";
			foreach (var pair in raw.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				var at = pair.IndexOf('=');
				var name = Uri.UnescapeDataString(at < 0 ? pair : pair.Substring(0, at));
				var value = at < 0 ? "" : Uri.UnescapeDataString(pair.Substring(at + 1));
				if (!query.TryGetValue(name, out var values))
				{
					query[name] = values = new List<string>();
				}
				values.Add(value);
			}
		}

		public static async Task<Call> ReadAsync(HttpContext context, Store store)
		{
			var buffer = new MemoryStream();
			await context.Request.Body.CopyToAsync(buffer);
			return new Call(context, store, buffer.ToArray());
		}

		public string Route(string name) { return (string)context.Request.RouteValues[name]; }

		/// <summary>The base address this request came to, e.g. http://127.0.0.1:5080/.</summary>
		public string BaseUri { get { return context.Request.Scheme + "://" + context.Request.Host + "/"; } }

		#region Caller
		/// <summary>The token of "Authorization: Token &lt;token&gt;", or null.</summary>
		public string Token
		{
			get
			{
				var header = context.Request.Headers["Authorization"].ToString();
				return header.StartsWith("Token ", StringComparison.OrdinalIgnoreCase) ? header.Substring(6).Trim() : null;
			}
		}

		/// <summary>The signed-in customer; a missing or unknown token answers 401.</summary>
		public Account Me
		{
			get
			{
				var session = Store.SessionOf(Token);
				if (session == null)
				{
					throw new ApiError(401, "Unauthorized: missing or unknown token");
				}
				return Store.Accounts[session.CustomerId];
			}
		}
		#endregion

		#region Query
		public string Q(string name) { return query.TryGetValue(name, out var v) ? v[0] : null; }
		public List<string> All(string name) { return query.TryGetValue(name, out var v) ? v : new List<string>(); }
		public bool Has(string name, string value) { return All(name).Any(v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase)); }

		public bool? Bool(string name)
		{
			var v = Q(name);
			if (v == null) return null;
			if (bool.TryParse(v, out var b)) return b;
			throw ApiError.Bad(name + " is not True or False");
		}

		public int? Int(string name)
		{
			var v = Q(name);
			if (string.IsNullOrWhiteSpace(v)) return null;
			if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
			throw ApiError.Bad(name + " is not a number");
		}

		/// <summary>Dates come as DateTime.ToString(InvariantCulture), MM/dd/yyyy HH:mm:ss with no zone: taken as UTC.</summary>
		public DateTime? Date(string name)
		{
			var v = Q(name);
			if (string.IsNullOrWhiteSpace(v)) return null;
			if (DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var d)) return d;
			throw ApiError.Bad(name + " is not a date");
		}

		/// <summary>
		/// createdAfter/updatedAfter, then sortOrder ("Field [ASC|DESC]", one of the endpoint's own
		/// sort keys or a property of the items; another name keeps the store's order), then
		/// pageNumber (from 0) and pageSize (0 = all).
		/// </summary>
		public PagedResult<T> Page<T>(IEnumerable<T> items, Dictionary<string, Func<T, object>> sortKeys = null) where T : IdentityDataObject
		{
			var list = Filter(items).ToList();
			var sort = (Q("sortOrder") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Func<T, object> key = null;
			if (sort.Length > 0 && sortKeys != null) sortKeys.TryGetValue(sort[0], out key);
			var property = key == null && sort.Length > 0 ? typeof(T).GetProperty(sort[0], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) : null;
			if (property != null) key = it => property.GetValue(it);
			if (key != null)
			{
				var ordered = list.OrderBy(key).ToList();
				if (sort.Length > 1 && sort[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)) ordered.Reverse();
				list = ordered;
			}
			var number = Math.Max(0, Int("pageNumber") ?? 0);
			var size = Math.Max(0, Int("pageSize") ?? 0);
			return new PagedResult<T>
			{
				PageNumber = number,
				PageSize = size,
				Items = size == 0 ? list : list.Skip(number * size).Take(size).ToList(),
			};
		}

		public IEnumerable<T> Filter<T>(IEnumerable<T> items) where T : IdentityDataObject
		{
			var created = Date("createdAfter");
			var updated = Date("updatedAfter");
			return items.Where(it => (created == null || it.Created > created) && (updated == null || it.LastUpdated > updated));
		}

		/// <summary>True when every word of the criteria is found in one of the texts.</summary>
		public static bool Matches(string criteria, params string[] texts)
		{
			if (string.IsNullOrWhiteSpace(criteria)) return true;
			var all = string.Join(" ", texts.Where(t => t != null));
			return criteria.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(w => all.Contains(w, StringComparison.OrdinalIgnoreCase));
		}
		#endregion

		#region Body
		public T Json<T>()
		{
			var charset = context.Request.GetTypedHeaders().ContentType?.Charset.Value;
			var encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset.Trim('"'));
			T item;
			try
			{
				item = JsonHelper.ToItem<T>(encoding.GetString(body));
			}
			catch (Exception exc)
			{
				throw ApiError.Bad("Invalid JSON body: " + exc.Message.Split('\n')[0]);
			}
			if (item == null) throw ApiError.Bad("A body is required");
			return item;
		}

		/// <summary>A form body with one empty key: "=value", URL-encoded.</summary>
		public string Form()
		{
			var text = Encoding.ASCII.GetString(body);
			if (!text.StartsWith("=")) throw ApiError.Bad("A form body \"=value\" is required");
			return WebUtility.UrlDecode(text.Substring(1));
		}

		public byte[] Bytes { get { return body; } }
		#endregion

		#region Answer
		public static async Task WriteAsync(HttpContext context, string json)
		{
			context.Response.StatusCode = 200;
			if (json != null)
			{
				context.Response.ContentType = "application/json; charset=utf-8";
				await context.Response.WriteAsync(json, Encoding.UTF8);
			}
		}

		/// <summary>The reason phrase carries the message, as the JSON that SDKError reads for the codes it shows; the body is left empty.</summary>
		public static void WriteError(HttpContext context, ApiError error)
		{
			context.Response.StatusCode = error.Status;
			var json = !ApiError.Shown.Contains(error.Code) ? error.Message : JsonHelper.ToJson(new Dictionary<string, object> { { "Code", error.Code }, { "Message", error.Message } });
			// A reason phrase is one line of visible ASCII.
			context.Features.Get<IHttpResponseFeature>().ReasonPhrase = new string(json.Select(c => c < 32 || c > 126 ? '?' : c).ToArray());
		}
		#endregion
	}

	/// <summary>
	/// Maps handlers: each request is noted in the store's Received, then the handler runs under the
	/// store's lock, after the caller's token is checked unless the endpoint is open to anyone; an
	/// ApiError becomes the error answer.
	/// </summary>
	public static class Api
	{
		public static void Map(this IEndpointRouteBuilder routes, string verb, string pattern, Func<Call, object> handler, bool open)
		{
			routes.MapMethods(pattern, new[] { verb }, async (HttpContext context) =>
			{
				var store = (Store)context.RequestServices.GetService(typeof(Store));
				var call = await Call.ReadAsync(context, store);
				string json;
				try
				{
					lock (store)
					{
						store.Received.Add(verb + " " + pattern);
						if (!open) _ = call.Me;
						var result = handler(call);
						json = result == null ? null : JsonHelper.ToJson(result);
					}
				}
				catch (ApiError error)
				{
					Call.WriteError(context, error);
					return;
				}
				catch (FormatException error)
				{
					Call.WriteError(context, ApiError.Bad(error.Message));
					return;
				}
				await Call.WriteAsync(context, json);
			});
		}

		public static void Get(this IEndpointRouteBuilder r, string p, Func<Call, object> h, bool open = false) { r.Map("GET", p, h, open); }
		public static void Post(this IEndpointRouteBuilder r, string p, Func<Call, object> h, bool open = false) { r.Map("POST", p, h, open); }
		public static void Put(this IEndpointRouteBuilder r, string p, Func<Call, object> h) { r.Map("PUT", p, h, false); }
		public static void Delete(this IEndpointRouteBuilder r, string p, Func<Call, object> h) { r.Map("DELETE", p, h, false); }
	}
}
