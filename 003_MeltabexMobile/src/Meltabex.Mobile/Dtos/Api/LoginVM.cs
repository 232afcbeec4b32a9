/*
 * Carries a username and a password as plain strings.
 */
namespace Meltabex.Mobile.Dtos.Api
{
    public class LoginVM
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
