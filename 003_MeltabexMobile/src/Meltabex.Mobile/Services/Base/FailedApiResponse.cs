/*
 * Turns server problem details into a single error string, preferring an explicitly set message.
 */
using Xamarin.Forms.Internals;

namespace Meltabex.Mobile.Services.Base
{
    public class FailedApiResponse : ProblemDetails
    {
        private string message;

        public string Message
        {
            get => GetMessage();
            set => message = value;
        }

        private string GetMessage()
        {
            if (!string.IsNullOrEmpty(this.message))
            {
                return this.message;
            }

            // For example, Title "Invalid", Detail "Bad" and Errors {"Name": ["Required","Long"]}
            // give "Invalid\n\tBad\n\t\tRequired\n\t\tLong"; the keys of Errors are not included.
            string msg = $"{this.Title}\n\t{this.Detail}";
            this.Errors.ForEach(e =>
                msg += $"\n\t\t{string.Join("\n\t\t", e.Value)}"
            );

            return msg;
        }
    }
}
