/*
 * Sends HTTP requests built from plain data as multipart forms and wraps each reply for reading. A
 * caller fills a request made by the factory, then Request sends it synchronously, runs the
 * success or failure callback and returns a promise that is already settled.
 */
using CYDAVIK.Promises.V1.Interfaces;
using CYDAVIK.WebServices.V1.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace CYDAVIK.WebServices.V1.Core
{
	public class WebRequest : IWebRequest
	{
		public Uri Uri {get;set;}
		public Dictionary<string, string> Fields {get;set;} = [];
		public Dictionary<string, byte[]> BinaryData {get;set;} = [];
		/// <summary>
		/// Filename for each BinaryData part, under the same key; each BinaryData key needs an
		/// entry here or sending throws.
		/// </summary>
		public Dictionary<string, string> BinaryNames {get;set;} = [];
		public Dictionary<string, string> Headers {get;set;} = [];
		public HttpMethod Method {get;set;}
		public Action<IWebResponse> SuccessCallback {get;set;}
		public Action<IWebResponse> FailureCallback {get;set;}
	}

	public class WebRequestFactory : IWebRequestFactory
	{
		public IWebRequest Create(Uri uri, HttpMethod httpMethod = HttpMethod.Get) => new WebRequest {Uri = uri, Method = httpMethod};
	}

	public class WebService : IWebService
	{
		static readonly HttpClient client = new();

		public IPromise<IWebResponse> Request(IWebRequest webRequest)
		{
			// The method name is upper-cased, so Post goes out as POST.
			var message = new HttpRequestMessage(new(webRequest.Method.ToString().ToUpper()), webRequest.Uri);
			var form = new MultipartFormDataContent();
			foreach (var field in webRequest.Fields)
				form.Add(new StringContent(field.Value), field.Key);
			foreach (var file in webRequest.BinaryData)
				form.Add(new ByteArrayContent(file.Value), file.Key, webRequest.BinaryNames[file.Key]);
			// An empty form sends no body at all, as for a plain GET.
			message.Content = form.Any() ? form : null;
			foreach (var header in webRequest.Headers)
				message.Headers.TryAddWithoutValidation(header.Key, header.Value);
			var response = new WebResponse(client.Send(message));
			(response.Success ? webRequest.SuccessCallback : webRequest.FailureCallback)?.Invoke(response);
			return new Promise<IWebResponse>(response.Success, response);
		}
	}

	public class WebResponse(HttpResponseMessage response) : IWebResponse
	{
		/// <summary>
		/// The body is read once, blocking, when the response is built, and the accessors below all
		/// share these bytes.
		/// </summary>
		readonly byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;

		public bool Success => response.IsSuccessStatusCode;
		public int StatusCode => (int)response.StatusCode;
		public Uri Uri => response.RequestMessage.RequestUri;

		public T As<T>() where T : IWebPayload => (T)As(typeof(T));
		/// <summary>
		/// The Web options match camel-case JSON names without regard to case.
		/// </summary>
		public IWebPayload As(Type type) => (IWebPayload)JsonSerializer.Deserialize(bytes, type, JsonSerializerOptions.Web);
		public string GetText() => Encoding.UTF8.GetString(bytes);
		public byte[] GetBytes() => bytes;
		public bool HasHeader(string headerName) => GetHeaderValues(headerName).Count > 0;
		/// <summary>
		/// Looks in the response headers, then in the content headers, where Content-Type lives; a
		/// missing header gives an empty list.
		/// </summary>
		public List<string> GetHeaderValues(string headerName) => [.. response.Headers.TryGetValues(headerName, out var values) || response.Content.Headers.TryGetValues(headerName, out values) ? values : []];
		public string GetFirstHeaderValue(string headerName) => GetHeaderValues(headerName).FirstOrDefault();
	}
}
