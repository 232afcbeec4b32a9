/*
 * Sends HTTP GET, POST, PUT and DELETE calls for derived API services and turns each outcome into
 * an ApiResponse instead of letting exceptions escape. Every public helper passes a request
 * delegate to the private SendRequestAsync overloads. That path gets the shared HttpClient from
 * CreateHttpClient, checks the status code and then deserializes the body as JSON or reads it as
 * raw bytes. A 401 comes back as InvalidTokenException, which each wrapper turns into a
 * "SessionExpired" MessagingCenter message plus a failed response. All calls share one static
 * HttpClient, so the Authorization header set for one request stays in place for whatever is sent
 * next.
 */
using Newtonsoft.Json;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Exceptions;
using Meltabex.Mobile.Services.Base;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using ModernHttpClient;

namespace Meltabex.Mobile.Services.Api
{
	public abstract class BaseApiService
	{
		public const string AuthorizationScheme = "Bearer";
		/// <summary>
		/// Created lazily by CreateHttpClient under ApiClientLock and shared by every derived
		/// service, because the field is static.
		/// </summary>
		protected static HttpClient ApiClient = null;
		private static readonly object ApiClientLock = new object();

		protected Session Session => App.Session;

		protected string BaseApiServer
		{
			get
			{
                return "https://app.server.example";
			}
		}

		#region [SendGET generic]
		/// <summary>
		/// Reads the response body as raw bytes rather than JSON, so it suits downloads such as
		/// files.
		/// </summary>
		protected async Task<ApiResponse<byte[]>> SendGetContentRequestAsync(
			Uri uri,
			bool useAuthorization = true,
			CancellationToken cancellationToken = default)
		{
			try
			{
				return await SendRequestAsync(
						(client, token) => client.GetAsync(uri, token),
						useAuthorization,
						cancellationToken)
					.ConfigureAwait(false);
			}
			catch (InvalidTokenException ex)
			{
				// Subscribers to "SessionExpired" get this service instance as the sender; the
				// caller still gets a failed response whose Message comes from the exception.
				MessagingCenter.Send(this, "SessionExpired");

                return ApiResponse<byte[]>.Fail(new FailedApiResponse()
                {
					Message = ex.Message,
                });
			}
			catch (Exception ex)
			{
				// Any other error becomes a failed response carrying only the exception message,
				// such as a WebException built from a non-400 status reason phrase.
				return ApiResponse<byte[]>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
		}

		protected async Task<ApiResponse<TOut>> SendGetRequestAsync<TOut>(
			Uri uri, 
			bool useAuthorization = true, 
			CancellationToken cancellationToken = default)
			where TOut : class
		{
			try
			{
				return await SendRequestAsync<TOut>(
								(client, token) => client.GetAsync(uri, token),
								useAuthorization,
								cancellationToken)
					.ConfigureAwait(false);
			}
			catch (InvalidTokenException ex)
			{
                MessagingCenter.Send(this, "SessionExpired");

				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
			catch (Exception ex)
			{
				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
		}

		/// <summary>
		/// With TOut as object, the JSON body deserializes into Json.NET's general object form and
		/// is handed back as a plain ApiResponse.
		/// </summary>
		protected async Task<ApiResponse> SendGetRequestAsync(
			Uri uri,
			bool useAuthorization = true, 
			CancellationToken cancellationToken = default)
		{
			return await SendGetRequestAsync<object>(
						uri, 
						useAuthorization, 
						cancellationToken)
				.ConfigureAwait(false);
		}
		#endregion

		#region [SendDELETE generic]
		protected async Task<ApiResponse> SendDeleteRequestAsync(
			Uri uri,
			bool useAuthorization = true, 
			CancellationToken cancellationToken = default)
		{
			try
			{
				return await SendRequestAsync<object>(
						(client, token) => client.DeleteAsync(uri, token),
						useAuthorization,
						cancellationToken)
					.ConfigureAwait(false);
			}
			catch (InvalidTokenException ex)
			{
                MessagingCenter.Send(this, "SessionExpired");

				return ApiResponse<byte[]>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
			catch (Exception ex)
			{
				return ApiResponse.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
		}
		#endregion

		#region [Send POST generic]
		/// <summary>
		/// countOfTry limits retries on HttpRequestException only. With the default 2, a failure
		/// recurses with 1, then with 0, so there are up to three attempts in all. The third
		/// failure falls through to the general catch.
		/// </summary>
		protected async Task<ApiResponse<TOut>> SendPostRequestAsync<TOut, TIn>(
			Uri uri, 
			TIn data, 
            bool useAuthorization = true,
            CancellationToken cancellationToken = default,
			int countOfTry = 2)
			where TIn : class
		{
			try
			{
				// If data is already an HttpContent it is sent unchanged; otherwise it is
				// serialized to indented UTF-8 JSON with an application/json content type.
				return await SendRequestAsync<TOut>(
								(client, token) => client.PostAsync(
									uri,
									data as HttpContent ?? new StringContent(
									JsonConvert.SerializeObject(data, Formatting.Indented), 
									Encoding.UTF8, 
									"application/json"),
									token),
								useAuthorization,
								cancellationToken)
					.ConfigureAwait(false);
			}
			catch(HttpRequestException) when (countOfTry > 0)
			{
				// The pre-decrement passes the reduced count into the recursive call, and the when
				// filter stops further retries once it reaches 0.
				return await SendPostRequestAsync<TOut, TIn>(uri, data, useAuthorization, cancellationToken, --countOfTry).ConfigureAwait(false);
			}
			catch (InvalidTokenException ex)
			{
                MessagingCenter.Send(this, "SessionExpired");

				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
			catch (Exception ex)
			{
				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
		}

		/// <summary>
		/// data defaults to null. A null body is not HttpContent, so it is serialized by Json.NET
		/// and sent as JSON.
		/// </summary>
		protected async Task<ApiResponse> SendPostRequestAsync<TIn>(Uri uri, TIn data = null, bool useAuthorization = true, CancellationToken cancellationToken = default) 
			where TIn : class
		{
			return await SendPostRequestAsync<object, TIn>(uri, data, useAuthorization, cancellationToken).ConfigureAwait(false);
		}
		#endregion

		#region [Send PUT generic]
		protected async Task<ApiResponse<TOut>> SendPutRequestAsync<TOut, TIn>(Uri uri, TIn data, bool useAuthorization = true, CancellationToken cancellationToken = default) 
			where TOut : class
			where TIn : class
		{
			try
			{
				return await SendRequestAsync<TOut>(
								(client, token) => client.PutAsync(
									uri, 
									data as HttpContent ?? new StringContent(
									JsonConvert.SerializeObject(data, Formatting.Indented), 
									Encoding.UTF8, 
									"application/json"),
									token),
								useAuthorization,
								cancellationToken)
					.ConfigureAwait(false);
			}
			catch (InvalidTokenException ex)
			{
                MessagingCenter.Send(this, "SessionExpired");

				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
			catch (Exception ex)
			{
				return ApiResponse<TOut>.Fail(new FailedApiResponse()
				{
					Message = ex.Message,
				});
			}
		}

		/// <summary>
		/// As with POST, a null data argument still goes through JSON serialization; there is no
		/// retry on the PUT path.
		/// </summary>
		protected async Task<ApiResponse> SendPutRequestAsync<TIn>(Uri uri, TIn data = null, bool useAuthorization = true, CancellationToken cancellationToken = default) 
			where TIn : class
		{
			return await SendPutRequestAsync<object, TIn>(uri, data, useAuthorization, cancellationToken).ConfigureAwait(false);
		}
		#endregion

		#region [Process strings and files]
		/// <summary>
		/// Joins pairs as key=value with '&amp;' and inserts keys and values as given. For example
		/// {a:1, b:2} gives "?a=1&amp;b=2", and an empty dictionary gives "".
		/// </summary>
		protected string GetQueryParameters(Dictionary<string, string> queryParameters)
		{
			var parameters = string.Join("&", queryParameters.Select(x => $"{x.Key}={x.Value}"));
			if (!string.IsNullOrWhiteSpace(parameters))
			{
				return $"?{parameters}";
			}

			return string.Empty;
		}
		#endregion

		#region [Private API]
		/// <summary>
		/// Core pipeline: send, map failure statuses, then let resultTask turn a successful
		/// response into TOut. A 400 is returned as a failed response built from the body. A 401
		/// and every other failure status are thrown for the public wrappers to catch.
		/// </summary>
		private async Task<ApiResponse<TOut>> SendRequestAsync<TOut>(
			Func<HttpClient, CancellationToken, Task<HttpResponseMessage>> requestTask,
			Func<HttpResponseMessage, Task<TOut>> resultTask,
			bool useAuthorization = true,
			CancellationToken cancellationToken = default)
		{
			var httpClient = CreateHttpClient(useAuthorization);
			var responseMessage = await requestTask(httpClient, cancellationToken);

			if (!responseMessage.IsSuccessStatusCode)
			{
				switch (responseMessage.StatusCode)
				{
					case HttpStatusCode.BadRequest:
						{
							var responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
							// Deserialization runs on the thread pool, and the server's error body
							// becomes the FailedApiResponse itself.
							return ApiResponse<TOut>.Fail(await Task.Run(() => DeserializeFailedApiResponse(responseContent)));
						}
					case HttpStatusCode.Unauthorized:
						{
							// Thrown rather than returned so that the wrappers can broadcast
							// "SessionExpired" before reporting failure.
							throw new InvalidTokenException();
						}
					default:
						{
							throw new WebException(responseMessage.ReasonPhrase);
						}
				}
			}

			return ApiResponse<TOut>.Ok(await resultTask(responseMessage).ConfigureAwait(false));
		}

		/// <summary>
		/// Tries direct deserialization first. On JsonSerializationException it parses the text
		/// into a JObject and converts that instead.
		/// </summary>
		private FailedApiResponse DeserializeFailedApiResponse(string json)
		{
			try
			{
				return JsonConvert.DeserializeObject<FailedApiResponse>(json);
			}
			catch (JsonSerializationException)
			{
				var revisedJObject = JsonConvert.DeserializeObject<JObject>(json);
				return revisedJObject.ToObject<FailedApiResponse>();
			}
		}

		private async Task<ApiResponse<TOut>> SendRequestAsync<TOut>(
			Func<HttpClient, CancellationToken, Task<HttpResponseMessage>> requestTask,
			bool useAuthorization = true,
			CancellationToken cancellationToken = default)
		{
			return await SendRequestAsync<TOut>(requestTask, async message =>
			{
				var responseContent = await message.Content.ReadAsStringAsync().ConfigureAwait(false);

				// The token passed to Task.Run only stops deserialization that has not yet
				// started; it does not interrupt one in progress.
				return await Task.Run(() => JsonConvert.DeserializeObject<TOut>(responseContent), cancellationToken).ConfigureAwait(false);
			}, 
			useAuthorization, 
			cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Byte variant used by SendGetContentRequestAsync, which skips JSON parsing entirely.
		/// </summary>
		private async Task<ApiResponse<byte[]>> SendRequestAsync(
			Func<HttpClient, CancellationToken, Task<HttpResponseMessage>> requestTask,
			bool useAuthorization = true,
			CancellationToken cancellationToken = default)
		{
			return await SendRequestAsync<byte[]>(
				requestTask,
				async message => await message.Content.ReadAsByteArrayAsync().ConfigureAwait(false),
				useAuthorization,
				cancellationToken).ConfigureAwait(false);
		}
		#endregion

		/// <summary>
		/// The lock covers both lazy creation and the header update, so two callers never create
		/// separate clients.
		/// </summary>
		protected HttpClient CreateHttpClient(bool useAuthorization = true)
		{
		  lock (ApiClientLock)
		  {
		   if (ApiClient == null)
		   {
		      // The two-minute timeout is set on the native handler, so it applies to every
		      // request through the shared client.
		      ApiClient = new HttpClient(new NativeMessageHandler() { Timeout = TimeSpan.FromMinutes(2) });
		      ApiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
		   }
		    // Uses the Bearer scheme with the current session's Jwt. With no session the parameter
		    // is null, and with useAuthorization false the header is cleared.
		    var authorization = useAuthorization ? new AuthenticationHeaderValue(AuthorizationScheme, App.Session?.Jwt) : null;
		    // The header is replaced only when it differs from the wanted value, so repeated calls
		    // with the same token leave it untouched.
		    if (!Equals(ApiClient.DefaultRequestHeaders.Authorization, authorization))
		        ApiClient.DefaultRequestHeaders.Authorization = authorization;
		    return ApiClient;
		  }
		}
	}
}
