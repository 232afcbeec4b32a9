/*
 * The result type that services return to callers. It records success or an error string and, in
 * the generic form, the data, which the API services copy over from ApiResponse.
 */
namespace Meltabex.Mobile.Services.Base
{
    public class ServiceResult
    {
        public bool IsSuccess { get; protected set; }

        public string Error { get; protected set; }

        public static ServiceResult Ok()
        {
            return new ServiceResult()
            {
                IsSuccess = true,
            };
        }

        public static ServiceResult Fail(string error)
        {
            return new ServiceResult()
            {
                IsSuccess = false,
                Error = error
            };
        }
    }

    public class ServiceResult<TOut> : ServiceResult
    {
        /// <summary>
        /// Set only by Ok; after Fail it holds the default value.
        /// </summary>
        public TOut Data { get; private set; }

        public static ServiceResult<TOut> Ok(TOut data)
        {
            return new ServiceResult<TOut>()
            {
                IsSuccess = true,
                Data = data
            };
        }

        /// <summary>
        /// Hides the base Fail so that the generic type returns a typed result that callers can
        /// read Data from.
        /// </summary>
        public new static ServiceResult<TOut> Fail(string error)
        {
            return new ServiceResult<TOut>()
            {
                IsSuccess = false,
                Error = error
            };
        }
    }
}
