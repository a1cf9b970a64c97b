using System;
using System.Net;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Net.Http;

using ObriLin.Helpers;

namespace ObriLin.Models
{
	/// <summary>
	/// Fetches the yearly overdose counts for one state and keeps the last parsed reply in
	/// Response; Validate() reports whether that reply came from a successful status.
	/// </summary>
	public class GetStatsModel
	{
		bool _validateStatus;
        JObject _json = null;

		public JObject Response { get; set; }
		private HttpClient _client = new HttpClient(new ModernHttpClient.NativeMessageHandler());
		JObject _currentResult = null;

		public GetStatsModel() {}

		// Public function to call from the outside
		public async Task<JObject> Execute()
		{
            try
            {
                // Any exception is swallowed here, so callers get null and must check Validate()
                // before reading the result.
                _currentResult = await GetStatsModelRESTAsync();
            } catch(Exception)
            {
                
            }

			// Return JSON from REST API
			return _currentResult;
		}

		// Return validation state based on HTTP response code
		public bool Validate()
		{
			return _validateStatus;
		}

		// Get results from the API
		public JObject GetResults()
		{
			return Response;
		}

		// The necessary REST call
		private async Task<JObject> GetStatsModelRESTAsync()
		{
            try
            {
                // Constants.RestUrl followed by Constants.StateUrl: the query for Kentucky rows for
                // January. OBRILIN_REST_URL, when set, takes the place of RestUrl.
                var uri = new Uri((Environment.GetEnvironmentVariable("OBRILIN_REST_URL") ?? Constants.RestUrl) + Constants.StateUrl);

                // Replies over 256000 bytes make GetAsync throw; the catch below then leaves _json
                // as it was, null on a first call.
                _client.MaxResponseContentBufferSize = 256000;

                HttpResponseMessage response = await _client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    JArray respObj = JsonConvert.DeserializeObject<JArray>(await response.Content.ReadAsStringAsync());
                    // The service returns a bare JSON array, so it is wrapped under "data"; the
                    // view model reads that key.
                    _json = new JObject(new JProperty("data", respObj));
                    _validateStatus = true;
                }
                else
                {
                    _validateStatus = false;
                }

                // A 400 replaces any data with the reason phrase and status, so "data" is absent
                // whenever Validate() is false.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    _json = new JObject(
                        new JProperty("Reason", response.ReasonPhrase),
                        new JProperty("StatusCode", response.StatusCode)
                    );
                    _validateStatus = false;
                }
            }
            catch (Exception)
            {
            }

            // Stored so that GetResults() returns the same object as this call.
            Response = _json;
			return _json;
		}
	}
}
