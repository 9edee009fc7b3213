using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MELVIDOR.GC.Serialization
{
    /// <summary>
    /// Provides helper methods to build/parse request and response messages
    /// </summary>
    public static class SendReceiveTools
    {
        /// <summary>
        /// Create request(Format 'requestIdentifier: arguments').
        /// </summary>
        /// <param name="requestIdentifier">Request identifier.</param>
        /// <param name="arguments">Request arguments( Format 'arg1Value,arg2Value,..,argnValue').</param>
        /// <returns>The request to be sent to hardware.</returns>
        public static string BuildRequest(string requestIdentifier, params string[] arguments)
        {
            // With no arguments the result still ends in ": ". For example, "SET" with "1" and "2"
            // gives "SET: 1,2".
            return requestIdentifier + ": " + string.Join(",", arguments);
        }

        /// <summary>
        /// Retrieve request identifier and arguments.
        /// </summary>
        /// <param name="request">The request sent by the pump.</param>
        /// <param name="requestIdentifier">Store the request identifier here.</param>
        /// <param name="arguments">Store the request arguments here.</param>
        public static void RetrieveRequestArguments(string request, out string requestIdentifier, out string[] arguments)
        {
            requestIdentifier = string.Empty;
            arguments = new string[0];

            // The identifier must be word characters directly before the colon. A request with no
            // colon is left as an empty identifier and no arguments.
            Match matchRequest = Regex.Match(request, "^(?<reqid>\\w+):\\s*(?<arguments>.*)$", RegexOptions.IgnoreCase);

            if (matchRequest.Success == true)
            {
                requestIdentifier = matchRequest.Groups["reqid"].Value;

                // Empty arguments give an empty array rather than one empty string.
                if (!string.IsNullOrEmpty(matchRequest.Groups["arguments"].Value))
                {
                    // The arguments are split on commas only. Surrounding spaces are kept and
                    // values cannot contain commas.
                    arguments = matchRequest.Groups["arguments"].Value.Split(',');
                }
            }
        }

        /// <summary>
        /// Determine if the response is an error response.
        /// </summary>
        /// <param name="response">The response returning from the pump.</param>
        /// <param name="errorMessage">Store the error message(if response is an error). </param>
        /// <returns>True if the response is an error response, otherwise false.</returns>
        public static bool IsErrorResponse(string response, out string errorMessage)
        {
            // The match ignores case and needs a non-empty message after "ERROR:".
            Match matchResponse = Regex.Match(response, "^ERROR:\\s*(?<message>.+)$", RegexOptions.IgnoreCase);

            if (matchResponse.Success)
            {
                errorMessage = matchResponse.Groups["message"].Value;
                return true;
            }

            errorMessage = string.Empty;
            return false;
        }

        /// <summary>
        /// Create an error response.( format ERROR: &lt;error message&gt; ).
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="arguments">The arguments to apply to the value of errorMessage.</param>
        /// <returns>The error response to be send from device to driver.</returns>
        public static string BuildErrorResponse(string errorMessage, params object[] arguments)
        {
            // The error message is formatted with the current culture, while the outer wrapper
            // uses invariant formatting.
            return string.Format(CultureInfo.InvariantCulture, "ERROR: {0}", string.Format(CultureInfo.CurrentCulture, errorMessage, arguments));
        }
    }
}
