// Stand-in for Mono.Android's Android.Runtime and Java.Interop (JNI layer). There is no Java VM here:
// a handle is a key in an in-memory table, and the "Java object" behind a handle is the managed peer itself.
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: InternalsVisibleTo("Android.Host")]
[assembly: InternalsVisibleTo("AndroidX")]
[assembly: InternalsVisibleTo("Material")]

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public interface IJavaObject : IDisposable { IntPtr Handle { get; } }

	public static class Extensions
	{
		/// <summary>The same Java object seen as another of its Java types; here the peer itself, if it is one.</summary>
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject =>
			instance == null ? null : instance as TResult ?? throw new InvalidCastException($"Unable to convert instance of type '{instance.GetType().FullName}' to type '{typeof(TResult).FullName}'.");
	}

	/// <summary>
	/// Empty here, while in Mono.Android it calls the app's resource designer to update resource id
	/// values.
	/// </summary>
	public static class ResourceIdManager { public static void UpdateIdValues() { } }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute { public bool AllMembers { get; set; } public bool Conditional { get; set; } }

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(Exception e) { Exception = e; }
		public Exception Exception { get; }
		public bool Handled { get; set; }
	}

	/// <summary>The runtime's hook for exceptions that escape a message of the main looper.</summary>
	public static class AndroidEnvironment
	{
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
		/// <summary>True when a handler marked the exception handled, so the looper goes on; else the app dies with it.</summary>
		internal static bool RaiseUnhandled(Exception e)
		{
			var args = new RaiseThrowableEventArgs(e);
			UnhandledExceptionRaiser?.Invoke(null, args);
			return args.Handled;
		}
	}

	public struct JValue
	{
		internal readonly long Primitive; internal readonly IntPtr Ref;
		public JValue(int value) { Primitive = value; Ref = IntPtr.Zero; }
		public JValue(IntPtr value) { Primitive = 0; Ref = value; }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged, while Mono.Android's wraps it so that an exception
		/// thrown inside reaches the unhandled-exception hook instead of crossing into Java.
		/// </summary>
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	/// <summary>The handle table that plays the JVM's reference tables.</summary>
	public static class JNIEnv
	{
		sealed class Entry { public object Value; public bool Local; }
		static readonly Dictionary<IntPtr, Entry> table = new();
		static long next = 0x1000;
		sealed class MethodId { public Type Class; public string Name, Signature; }

		internal static IntPtr Add(object value, bool local)
		{
			lock (table) { var h = new IntPtr(next += 4); table[h] = new Entry { Value = value, Local = local }; return h; }
		}
		internal static void Bind(IntPtr handle, object value)
		{
			lock (table) table[handle] = new Entry { Value = value };
		}
		internal static object Resolve(IntPtr handle)
		{
			if (handle == IntPtr.Zero) return null;
			lock (table) return table.TryGetValue(handle, out var e) ? e.Value : throw new ArgumentException($"Invalid JNI handle 0x{handle.ToInt64():x}");
		}
		internal static void Remove(IntPtr handle) { lock (table) table.Remove(handle); }

		public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : Add(text, true);
		public static string GetString(IntPtr handle, JniHandleOwnership transfer)
		{
			var v = Resolve(handle);
			if (transfer == JniHandleOwnership.TransferLocalRef) DeleteLocalRef(handle);
			return v?.ToString();
		}
		public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : Add(Resolve(value.Handle), true);
		public static void DeleteLocalRef(IntPtr handle)
		{
			lock (table) if (table.TryGetValue(handle, out var e) && e.Local) table.Remove(handle);
		}
		public static IntPtr NewGlobalRef(IntPtr handle) => handle == IntPtr.Zero ? IntPtr.Zero : Add(Resolve(handle), false);
		public static void DeleteGlobalRef(IntPtr handle) => Remove(handle);
		public static IntPtr GetObjectClass(IntPtr handle) => Add(Resolve(handle).GetType(), true);
		public static bool IsInstanceOf(IntPtr handle, IntPtr classHandle)
		{
			var o = Resolve(handle); var c = Resolve(classHandle) as Type;
			// A null object gives false here, while JNI's IsInstanceOf returns true for a null
			// reference.
			return o != null && c != null && (c.IsInstanceOfType(o) || JavaName(o.GetType()) == JavaName(c));
		}
		public static string GetClassNameFromInstance(IntPtr handle) => JavaName(Resolve(handle)?.GetType())?.Replace('/', '.');
		internal static string JavaName(Type t) => t == null ? null : t.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? t.FullName;

		/// <summary>
		/// Never fails here, because the name and signature are only matched when the method is
		/// called, and a miss then throws AbstractMethodError, while JNI's GetMethodID throws
		/// NoSuchMethodError at once.
		/// </summary>
		public static IntPtr GetMethodID(IntPtr classHandle, string name, string signature) =>
			Add(new MethodId { Class = Resolve(classHandle) as Type, Name = name, Signature = signature }, false);

		public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodId) => CallVoidMethod(handle, methodId, null);
		public static unsafe void CallVoidMethod(IntPtr handle, IntPtr methodId, JValue* args)
		{
			var id = (MethodId)Resolve(methodId);
			var target = Resolve(handle);
			Invoke(target, id.Name, id.Signature, i => args[i]);
		}

		/// <summary>Calls the managed method that carries [Register(name, signature)] on the target's type or its interfaces.</summary>
		static object Invoke(object target, string name, string signature, Func<int, JValue> arg)
		{
			var m = target.GetType().GetInterfaces().SelectMany(i => i.GetMethods()).Concat(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				.FirstOrDefault(x => x.GetCustomAttribute<RegisterAttribute>() is { } r && r.Name == name && r.Signature == signature);
			if (m == null || m.IsAbstract && m.DeclaringType.IsClass) throw new Java.Lang.AbstractMethodError(name + signature);
			var ps = m.GetParameters();
			var values = ps.Select((p, i) => p.ParameterType.IsPrimitive ? System.Convert.ChangeType(arg(i).Primitive, p.ParameterType) : Resolve(arg(i).Ref)).ToArray();
			return m.Invoke(target, values);
		}
	}

	public static class JavaDictionary
	{
		public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (IDictionary)JNIEnv.Resolve(handle);
		public static IntPtr ToLocalJniHandle(IDictionary dictionary) => dictionary == null ? IntPtr.Zero : JNIEnv.Add(dictionary, true);
	}

	public class JavaDictionary<K, V> : Dictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			var v = JNIEnv.Resolve(handle);
			// A non-generic dictionary behind the handle is copied into a new one, so edits to the
			// result don't reach it, unlike Mono.Android's wrapper, which works on the Java map
			// itself.
			return v as IDictionary<K, V> ?? (v is IDictionary d ? d.Cast<DictionaryEntry>().ToDictionary(e => (K)e.Key, e => (V)e.Value) : null);
		}
		public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => dictionary == null ? IntPtr.Zero : JNIEnv.Add(dictionary, true);
	}

	/// <summary>A Java array passed where a Java object is expected (a callback's value): its items in order.</summary>
	public sealed class JavaArray<T> : Java.Lang.Object
	{
		public JavaArray(T[] items) { Items = items; }
		public IReadOnlyList<T> Items { get; }
	}

	public static class JavaList
	{
		public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (IList)JNIEnv.Resolve(handle);
		public static IntPtr ToLocalJniHandle(IList list) => list == null ? IntPtr.Zero : JNIEnv.Add(list, true);
	}
}

namespace Java.Interop
{
	using Android.Runtime;

	public interface IJavaPeerable : IDisposable { }

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		public ExportAttribute(string name) { Name = name; }
		public string Name { get; set; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	public struct JniArgumentValue
	{
		internal readonly IntPtr Ref;
		public JniArgumentValue(IntPtr value) { Ref = value; }
	}

	public sealed class JniPeerType
	{
		internal JniPeerType(Type type) { PeerReference = new JniObjectReference(JNIEnv.Add(type, false)); }
		public JniObjectReference PeerReference { get; }
	}

	/// <summary>Field and method access of one Java class; fields live in the peer's own store.</summary>
	public class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName; ManagedPeerType = managedPeerType;
			JniPeerType = new JniPeerType(managedPeerType);
			InstanceFields = new JniInstanceFields(); InstanceMethods = new JniInstanceMethods(this);
		}
		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniPeerType JniPeerType { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniInstanceMethods InstanceMethods { get; }

		public sealed class JniInstanceFields
		{
			public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
			{
				((Java.Lang.Object)self).Fields.TryGetValue(encodedMember, out var v);
				return new JniObjectReference(v == null ? IntPtr.Zero : JNIEnv.Add(v, true));
			}
			public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) =>
				((Java.Lang.Object)self).Fields[encodedMember] = JNIEnv.Resolve(value.Handle);
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;
			internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }
			/// <summary>
			/// Ignores the signature and arguments and returns a fresh local handle to null, while
			/// Mono.Android creates the Java instance here; FinishCreateInstance below does
			/// nothing.
			/// </summary>
			public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
				new JniObjectReference(JNIEnv.Add(null, true));
			public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

			/// <summary>An abstract Java method has no body here: only a managed override can answer it.</summary>
			public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				throw new Java.Lang.AbstractMethodError(members.JniPeerTypeName + "." + encodedMember);
			public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				throw new Java.Lang.AbstractMethodError(members.JniPeerTypeName + "." + encodedMember);
		}
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
	}
}
