// Stand-in for the Android runtime and Java.Interop, which no registry serves: a table of handles
// to objects takes the place of the Java VM, and the Java class behind a JNI name is the class in
// this assembly whose full name is that name with dots, such as the one in stubs/JavaSide.cs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Android.Runtime
{
	public sealed class RegisterAttribute : Attribute
	{
		/// <summary>
		/// Both constructors drop their arguments in this stub, while the real attribute keeps them
		/// in its Name, Signature and Connector properties.
		/// </summary>
		public RegisterAttribute (string name) { }
		public RegisterAttribute (string name, string signature, string connector) { }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef }

	public static class JNIEnv
	{
		static readonly ConcurrentDictionary<IntPtr, object> refs = new ();
		static int last;

		internal static IntPtr NewLocalRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = (IntPtr) Interlocked.Increment (ref last);
			refs [handle] = value;
			return handle;
		}

		internal static object Get (IntPtr handle) => handle == IntPtr.Zero ? null : refs [handle];

		public static void DeleteLocalRef (IntPtr handle) => refs.TryRemove (handle, out _);
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
	}

	public static class JavaList<T>
	{
		public static IntPtr ToLocalJniHandle (IList<T> items) => JNIEnv.NewLocalRef (new List<T> (items));
	}

	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream stream) => JNIEnv.NewLocalRef (stream);
	}
}

namespace Java.Interop
{
	public readonly record struct JniObjectReference (IntPtr Handle);

	public readonly record struct JniArgumentValue (IntPtr Handle);

	public sealed record JniType (JniObjectReference PeerReference);

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			var javaType = Type.GetType (jniPeerTypeName.Replace ('/', '.'), true);
			JniPeerType = new (new (JNIEnv.NewLocalRef (javaType)));
			ManagedPeerType = managedPeerType;
			InstanceMethods = new (javaType);
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
	}

	public sealed class JniInstanceMethods
	{
		readonly Type javaType;

		internal JniInstanceMethods (Type javaType) => this.javaType = javaType;

		public unsafe JniObjectReference StartCreateInstance (string signature, Type declaringType, JniArgumentValue* args) =>
			new (JNIEnv.NewLocalRef (RuntimeHelpers.GetUninitializedObject (javaType)));

		/// <summary>
		/// The signature is ignored here and the first constructor of the class is always called,
		/// whereas the real runtime picks the constructor that matches the signature.
		/// </summary>
		public unsafe void FinishCreateInstance (string signature, Java.Lang.Object self, JniArgumentValue* args) =>
			Invoke (javaType.GetConstructors () [0], self, args);

		public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, Java.Lang.Object self, JniArgumentValue* args) =>
			new (JNIEnv.NewLocalRef (Invoke (javaType.GetMethod (encodedMember.Split ('.') [0]), self, args)));

		// Calls the Java-side member on the object behind self with the objects behind the argument handles.
		static unsafe object Invoke (MethodBase member, Java.Lang.Object self, JniArgumentValue* args)
		{
			var values = new object [member.GetParameters ().Length];
			for (int i = 0; i < values.Length; i++)
				values [i] = JNIEnv.Get (args [i].Handle);
			return member.Invoke (JNIEnv.Get (self.Handle), BindingFlags.DoNotWrapExceptions, null, values, null);
		}
	}
}

namespace Java.Lang
{
	public class Object
	{
		public Object (IntPtr handle, JniHandleOwnership transfer) => Handle = handle;

		public IntPtr Handle { get; private set; }

		public virtual JniPeerMembers JniPeerMembers => null;

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => null;

		protected void SetHandle (IntPtr handle, JniHandleOwnership transfer) => Handle = handle;

		/// <summary>
		/// This stub always builds a new wrapper of T, whereas the real runtime can return an
		/// existing managed peer for the handle.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : Object =>
			handle == IntPtr.Zero ? null : (T) Activator.CreateInstance (typeof (T), handle, transfer);

		public override string ToString () => JNIEnv.Get (Handle).ToString ();
	}
}

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object
	{
		Uri (IntPtr handle) : base (handle, JniHandleOwnership.DoNotTransfer) { }

		public static Uri Parse (string uriString) => new (JNIEnv.NewLocalRef (uriString));
	}
}
