using System.Threading.Tasks;
using Meltabex.Mobile.Common;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace Meltabex.Mobile
{
    public partial class App
    {
        public App()
        {
            InitializeComponent();
        }

        public static Session Session { get; set; }

        public static async Task<bool> CheckPermission(Permission permission)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission).ConfigureAwait(false);
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission).ConfigureAwait(false);
                status = results[permission];
            }

            return status == PermissionStatus.Granted;
        }
    }
}
