/*
 * Describes the outcome of one HTTP call as success, an error message and, in the generic form,
 * the deserialized data. The factory methods are the only place where these properties get set.
 */
namespace Meltabex.Mobile.Services.Base
{
    public class ApiResponse
    {
        public bool IsSuccess { get; protected set; }

        public string Error { get; protected set; }

        public static ApiResponse Ok()
        {
            return new ApiResponse()
            {
                IsSuccess = true,
            };
        }

        /// <summary>
        /// The error text comes from FailedApiResponse.Message, which builds a text from the
        /// problem details when no message was set.
        /// </summary>
        public static ApiResponse Fail(FailedApiResponse response)
        {
            return new ApiResponse()
            {
                IsSuccess = false,
                Error = response.Message
            };
        }
    }

    public class ApiResponse<TOut> : ApiResponse
    {
        /// <summary>
        /// Only Ok assigns Data, so a failed response keeps the type's default.
        /// </summary>
        public TOut Data { get; private set; }

        public static ApiResponse<TOut> Ok(TOut data)
        {
            return new ApiResponse<TOut>()
            {
                IsSuccess = true,
                Data = data
            };
        }

        /// <summary>
        /// The new modifier hides the base Fail, so calls through the generic type return the typed
        /// response.
        /// </summary>
        public new static ApiResponse<TOut> Fail(FailedApiResponse response)
        {
            return new ApiResponse<TOut>()
            {
                IsSuccess = false,
                Error = response.Message
            };
        }
    }
}
