/*
 * Sign-in result code with an access token and a reset-password token.
 */
namespace Meltabex.Mobile.Dtos.Api
{
    public class SigninInfo
    {
        public LoginResultType Result { get; set; }
        public string AccessToken { get; set; }
        public string ResetPasswordToken { get; set; }
    }
}
