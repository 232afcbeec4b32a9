using System;
using Android.Runtime;
using Java.Interop;

namespace Binding.Intercom.Android {

	public abstract partial class Intercom {

		// Metadata.xml XPath interface reference: path="/api/package[@name='io.intercom.android.sdk']/interface[@name='Intercom.LogLevel']"
		[Register ("io/intercom/android/sdk/Intercom$LogLevel", "", "Binding.Intercom.Android.Intercom/ILogLevelInvoker")]
		public partial interface ILogLevel : global::Java.Lang.Annotation.IAnnotation {
		}
	}
}
