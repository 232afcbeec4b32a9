/*
 * Carries a login, a reset token and the new password.
 */
namespace Meltabex.Mobile.Dtos.Api
{
    public class PasswordResetDto
    {
        public string Login { get; set; }
        public string Token { get; set; }
        public string NewPassword { get; set; }
    }
}
