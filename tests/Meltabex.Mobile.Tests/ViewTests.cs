/*
 * Builds every type the app assembly registers as XAML, except App itself, on the UI thread after
 * the app has started, and fails with one message per type whose construction throws.
 */
using System;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    [Collection("App")]
    public class ViewTests
    {
        [Fact]
        public async System.Threading.Tasks.Task Every_page_and_view_of_the_app_constructs_with_the_app_resources()
        {
            Started.App();
            var xamlTypes = typeof(App).Assembly.GetCustomAttributes<XamlResourceIdAttribute>().Select(a => a.Type).Where(t => t != typeof(App)).ToList();
            // Guards against the attribute scan finding few or no types, which would let the test
            // pass with nothing checked.
            Assert.True(xamlTypes.Count >= 36);

            var failures = await UiThread.InvokeAsync(() =>
            {
                return xamlTypes.Select(type =>
                {
                    try
                    {
                        Assert.NotNull(Activator.CreateInstance(type));
                        return null;
                    }
                    catch (Exception e)
                    {
                        // Activator wraps constructor exceptions in TargetInvocationException, so
                        // the inner message is the useful one.
                        return type.Name + ": " + (e.InnerException ?? e).Message;
                    }
                }).Where(f => f != null).ToList();
            });

            Assert.Empty(failures);
        }
    }
}
