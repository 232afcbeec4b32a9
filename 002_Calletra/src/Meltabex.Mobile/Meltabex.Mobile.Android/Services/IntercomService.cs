/*
 * Links the signed-in user to Intercom. Registration uses the user id, then a name update follows,
 * and logout ends that identity on the client.
 */
using Binding.Intercom.Android;
using Binding.Intercom.Android.Identity;
using Meltabex.Mobile.Services;

namespace Meltabex.Mobile.Android.Services
{
    public class IntercomService : IIntercomService
    {
        public void RegisterUser(string userId, string name)
        {
            Intercom.Client().RegisterIdentifiedUser(Registration.Create().WithUserId(userId));
            Intercom.Client().UpdateUser(new UserAttributes.Builder().WithName(name).Build());
        }

        public void UnregisterUser()
        {
            Intercom.Client().Logout();
        }
    }
}
