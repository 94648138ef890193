using System;
using System.Collections.Generic;

namespace CashStar.Utilities
{
	/// <summary>
	/// Interface definition for an error handler
	/// </summary>
	public interface IErrorHandler
	{
		/// <summary>
		/// Appends the specified error to an internal error list.
		/// </summary>
		/// <param name="errorMessage">The error that needs to be appended to the internal error list.</param>
		/// <param name="parameters">The variable and value that were being processed at the time of the error.</param>
		void AppendError(String errorMessage, Dictionary<string, string> parameters);
	}
}
