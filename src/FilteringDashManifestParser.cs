/*
 * Exposes a Java manifest parser that keeps only chosen representations to managed code through
 * JNI. The public constructor converts a managed list of representation keys to a Java list,
 * creates the Java object and binds this wrapper to its handle. Parse passes a URI and a managed
 * stream, adapted to a Java input stream, to the Java parse method and wraps whatever object it
 * returns. Both calls use the static peer-member table for class and method lookups. They also
 * release the local JNI references made for their arguments once the call ends, even if it throws.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2.Source.Dash.Manifest
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer2.source.dash.manifest']/class[@name='FilteringDashManifestParser']"
	[global::Android.Runtime.Register("com/google/android/exoplayer2/source/dash/manifest/FilteringDashManifestParser", DoNotGenerateAcw=true)]
	public sealed class FilteringDashManifestParser : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Upstream.ParsingLoadable.IParser
	{
		/// <summary>
		/// Keyed by the Java class name, this table backs class_ref, JniPeerMembers and both
		/// threshold properties, so every JNI call here resolves against the same Java class.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/android/exoplayer2/source/dash/manifest/FilteringDashManifestParser", typeof (FilteringDashManifestParser));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, such as one already returned from Java, without running
		/// any Java constructor.
		/// </summary>
		internal FilteringDashManifestParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer2.source.dash.manifest']/class[@name='FilteringDashManifestParser']/constructor[@name='FilteringDashManifestParser' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList']]"
		[Register (".ctor", "(Ljava/util/ArrayList;)V", "")]
		public unsafe FilteringDashManifestParser (global::System.Collections.Generic.IList<global::Com.Google.Android.Exoplayer2.Source.Dash.Manifest.RepresentationKey> filter) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound, so returning here avoids
			// creating a second instance.
			if (Handle != IntPtr.Zero)
				return;

			// This local reference must outlive both create calls, so it is freed only in the
			// finally block.
			IntPtr native_filter = global::Android.Runtime.JavaList<global::Com.Google.Android.Exoplayer2.Source.Dash.Manifest.RepresentationKey>.ToLocalJniHandle (filter);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filter);
				// StartCreateInstance allocates the Java object and SetHandle takes its local
				// reference; FinishCreateInstance then runs the Java constructor with the same
				// arguments.
				SetHandle (_members.InstanceMethods.StartCreateInstance ("(Ljava/util/ArrayList;)V", this.GetType (), __args).Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/ArrayList;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filter);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2.source.dash.manifest']/class[@name='FilteringDashManifestParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='android.net.Uri'] and parameter[2][@type='java.io.InputStream']]"
		[Register ("parse", "(Landroid/net/Uri;Ljava/io/InputStream;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object Parse (global::Android.Net.Uri uri, global::System.IO.Stream inputStream)
		{
			IntPtr native_inputStream = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (inputStream);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null uri is passed to Java as a null reference rather than failing here.
				__args [0] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : uri.Handle);
				__args [1] = new JniArgumentValue (native_inputStream);
				// The returned local reference is handed to the wrapper, and the result is typed
				// only as Java.Lang.Object.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("parse.(Landroid/net/Uri;Ljava/io/InputStream;)Ljava/lang/Object;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_inputStream);
			}
		}
	}
}
