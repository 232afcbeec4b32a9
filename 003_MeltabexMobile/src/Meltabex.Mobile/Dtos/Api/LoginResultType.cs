namespace Meltabex.Mobile.Dtos.Api
{
    /// <summary>
    /// Stored as a byte and numbered from 1, so a default value of 0 matches no member.
    /// </summary>
    public enum LoginResultType : byte
    {
        /// <summary>
        /// User signed in
        /// </summary>
        Success = 1,

        /// <summary>
        /// Username or email address is invalid
        /// </summary>
        InvalidUserNameOrEmailAddress,

        /// <summary>
        /// User password is wrong
        /// </summary>
        InvalidPassword,

        /// <summary>
        /// User is not active in tenant
        /// </summary>
        UserIsNotActive,

        /// <summary>
        /// Tenant address is invalid
        /// </summary>
        InvalidTenancyName,

        /// <summary>
        /// Tenant is not active
        /// </summary>
        TenantIsNotActive,

        /// <summary>
        /// User email is not confirmed
        /// </summary>
        UserEmailIsNotConfirmed,

        /// <summary>
        /// This is value 8, between UserEmailIsNotConfirmed (7) and LockedOut (9); removing it
        /// would shift every later value.
        /// </summary>
        UnknownExternalLogin,

        /// <summary>
        /// User is locked out
        /// </summary>
        LockedOut,

        /// <summary>
        /// User phone number is not confirmed
        /// </summary>
        UserPhoneNumberIsNotConfirmed,

        /// <summary>
        /// User must change password
        /// </summary>
        UserMustChangePassword
    }
}
