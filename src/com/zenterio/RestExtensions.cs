using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace com.zenterio
{
	/// <summary>
	/// Fire-and-forget HTTP calls for plain .NET code: the answer's body goes to onResult when the
	/// call succeeds; failures are logged and onResult is not called.
	/// </summary>
	public static class RestExtensions
	{
		/// <summary>The handler every call goes through (a setting: tests point it at this machine).</summary>
		public static HttpMessageHandler handler = new HttpClientHandler();

		public static Task GET<T>(Uri uri, Action<T> onResult) {
			return send<T>(new HttpRequestMessage(HttpMethod.Get, uri), onResult);
		}

		public static Task POST<T>(Uri uri, Dictionary<string, string> form, Action<T> onResult) {
			// Encoded here rather than with FormUrlEncodedContent, whose escaping under Mono throws for
			// values longer than about 32000 characters (an error report with a long stack trace).
			var body = string.Join("&", System.Linq.Enumerable.Select(form, kv => System.Net.WebUtility.UrlEncode(kv.Key) + "=" + System.Net.WebUtility.UrlEncode(kv.Value)));
			return send<T>(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded") }, onResult);
		}

		static async Task send<T>(HttpRequestMessage request, Action<T> onResult) {
			try {
				using(var client = new HttpClient(handler, false)) {
					var response = await client.SendAsync(request).ConfigureAwait(false);
					var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					response.EnsureSuccessStatusCode();
					if(onResult != null) {
						onResult(typeof(T) == typeof(string) ? (T)(object)body : new JsonFx.Json.JsonReader().Read<T>(body));
					}
				}
			} catch(Exception e) {
				Console.Error.WriteLine(request.Method + " " + request.RequestUri + " failed: " + e.Message);
			}
		}
	}
}
