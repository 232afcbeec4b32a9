// Stand-in for Android: the host plays the system for the app's Android head. It creates the head's MainApplication
// and MainActivity, runs their lifecycle, prints the screen after each action and reads the user's actions from
// standard input: tap, type, pick, back, answer, nfc, scan, camera, screen, quit.
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Nfc;
using Android.Runtime;
using Meltabex.Mobile.Android;
using Meltabex.Mobile.Android.Services;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

var system = new Instrumentation();
var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
var activity = new MainActivity { Intent = new Intent("android.intent.action.MAIN") };
UiThread.Invoke(() =>
{
    system.CallApplicationOnCreate(application);
    // Android calls onStart between onCreate and onResume; this host skips it, so nothing the
    // activity does in OnStart runs here.
    system.CallActivityOnCreate(activity, null);
    system.CallActivityOnResume(activity);
});
Show();

string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0) continue;
    Console.WriteLine("> " + line);
    var space = line.IndexOf(' ');
    var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
    var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
    try
    {
        switch (verb)
        {
            case "tap": Screen.Tap(rest); break;
            case "type": WithTarget(rest, (target, text) => Screen.Type(target, text, true)); break;
            case "pick": WithTarget(rest, Screen.Pick); break;
            case "back": Screen.Back(); break;
            case "answer":
                if (!Screen.Answer(rest)) Console.WriteLine("! no dialog takes that answer");
                break;
            case "nfc":
                var id = Convert.FromHexString(new string(rest.Where(Uri.IsHexDigit).ToArray()));
                var tag = new Intent(NfcAdapter.ActionTagDiscovered).PutExtra(NfcAdapter.ExtraTag, new Tag(id)).PutExtra(NfcAdapter.ExtraId, id);
                UiThread.Invoke(() => system.CallActivityOnNewIntent(activity, tag));
                break;
            case "scan":
                UiThread.Invoke(() => activity.SendBroadcast(new Intent(ChainwayBarcodeService.ScanAction).PutExtra(ChainwayBarcodeService.ScanData, rest)));
                break;
            case "camera":
                if (!ZXingScannerPage.ShowText(rest)) Console.WriteLine("! the camera is not open");
                break;
            case "screen": break;
            case "quit": return;
            default:
                Console.WriteLine("! actions: tap <name|text>, type <name|placeholder> <text>, pick <name> <item>, back, answer <text>, nfc <tag id>, scan <barcode>, camera <text>, screen, quit");
                continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("! " + e.Message);
    }
    Show();
}

// The target is quoted, or the longest leading words that name something on the screen.
static void WithTarget(string rest, Action<string, string> act)
{
    if (rest.StartsWith("\""))
    {
        var end = rest.IndexOf('"', 1);
        act(rest.Substring(1, end - 1), rest.Substring(end + 1).Trim());
        return;
    }

    var cuts = Enumerable.Range(0, rest.Length).Where(i => rest[i] == ' ').Reverse().ToList();
    foreach (var cut in cuts)
    {
        try
        {
            act(rest.Substring(0, cut), rest.Substring(cut + 1));
            return;
        }
        catch (InvalidOperationException e) when (e.Message.Contains("is not on the screen") && cut != cuts.Last())
        {
        }
    }
    if (cuts.Count == 0) act(rest, string.Empty);
}

static void Show()
{
    UiThread.WaitIdle();
    lock (UiThread.Errors)
    {
        foreach (var error in UiThread.Errors) Console.WriteLine("! the app failed: " + error.GetBaseException().Message);
        UiThread.Errors.Clear();
    }
    Console.WriteLine(Screen.Render());
}
