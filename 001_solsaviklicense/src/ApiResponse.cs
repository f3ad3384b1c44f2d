/*
 * Carries one server reply: the HTTP status, whether it counted as success, and the raw body, or a
 * local error text when the request failed.
 */
using System.Net;

namespace solsavik_license
{
    public class ApiResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }

        public ApiResponse(HttpStatusCode statusCode, bool isSuccess, string message)
        {
            StatusCode = statusCode;
            IsSuccess = isSuccess;
            Message = message;
        }
    }
}
