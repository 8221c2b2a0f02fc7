/*
 * Stand-in for the App42 SDK (a game backend's client, not rebuilt). RunJavaCode POSTs the JSON to
 * <APP42_URL>/<function> on a background task and answers through the callback: the response body
 * on success, OnException on an error status, a failed connection or no APP42_URL set.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using SimpleJSON;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception exception);
	}

	public class CodeService
	{
		private static HttpClient client = new HttpClient();

		public void RunJavaCode(string function, JSONClass json, App42CallBack callback)
		{
			string address = Environment.GetEnvironmentVariable("APP42_URL");
			Task.Run(async () =>
			{
				string body;
				try
				{
					if (string.IsNullOrEmpty(address))
					{
						throw new InvalidOperationException("APP42_URL is not set");
					}
					HttpResponseMessage response = await client.PostAsync(address.TrimEnd('/') + "/" + function, new StringContent(json.ToString(), Encoding.UTF8, "application/json"));
					response.EnsureSuccessStatusCode();
					body = await response.Content.ReadAsStringAsync();
				}
				catch (Exception exception)
				{
					callback.OnException(exception);
					return;
				}
				callback.OnSuccess(body);
			});
		}
	}
}
