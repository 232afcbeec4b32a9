namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Interface to communicate with Cross iOS/Android
    /// </summary>
    public interface IIntercomService
    {
        /// <summary>
        /// Register user with supplied name
        /// </summary>
        void RegisterUser(string userId, string name);

        /// <summary>
        /// Unregister user
        /// </summary>
        void UnregisterUser();
    }
}
