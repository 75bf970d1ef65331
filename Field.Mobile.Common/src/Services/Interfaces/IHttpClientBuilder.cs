/*
 * Declares one parameterless call returning an HttpClient.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IHttpClientBuilder
	{
		HttpClient GetHttpClient();
	}
}
