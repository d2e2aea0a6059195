using System;
using System.Net;

namespace Torlatix.Connectors.UiPath.Orchestrator.Exceptions
{
	/// <summary>
	/// Represents an exception for the failed http request with specific properties
	/// describing the reason of the failed request.
	/// </summary>
	/// <seealso cref="System.InvalidOperationException" />
	public sealed class HttpFailureException : InvalidOperationException
	{
		/// <summary>
		/// Gets or sets the HTTP status code of the failed request.
		/// </summary>
		/// <value>
		/// The HTTP status code.
		/// </value>
		public HttpStatusCode HttpStatusCode { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="HttpFailureException"/> class.
		/// </summary>
		/// <param name="statusCode">The HTTP status code of the failed request.</param>
		/// <param name="httpReason">The HTTP reason. <seealso cref="HttpResponseMessage.ReasonPhrase"/></param>
		/// <param name="message">The custom message which will be set to 
		/// <see cref="InvalidOperationException.Message"/></param>
		public HttpFailureException(
			HttpStatusCode statusCode,
			string httpReason,
			string message = "Http request failed.")
			: base(FormatMessage(statusCode, httpReason, message))
		{
			HttpStatusCode = statusCode;
		}

		private static string FormatMessage(
			HttpStatusCode statusCode,
			string httpReason,
			string message)
		{
			// Example: "Http request failed. HTTP status code: 404(NotFound). Reason: Not Found."
			return $"{message} HTTP status code: {(int) statusCode}({statusCode.ToString()}). Reason: {httpReason}.";
		}
	}
}
