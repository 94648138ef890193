namespace CashStar.Service
{
	/// <summary>
	/// Interface definition to execute an HTTP request.
	/// </summary>
	public interface IWebRequest
	{
		/// <summary>
		/// Submits an HTTP request to the intended url using the specified request body, user id, and password.
		/// </summary>
		/// <param name="url">Address to send the request to.</param>
		/// <param name="requestBody">The request in text or xml format.</param>
		/// <param name="userName">Client's credential for accessing the requested resource.</param>
		/// <param name="password">Client's password for accessing the requested resource</param>
		/// <returns>The response from the server.</returns>
		string SendRequest(string url, string requestBody, string userName, string password);
	}
}
