// Stand-in for Mono.Android's Java.Lang: peers of Java objects, kept in the in-memory handle table.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers members = new XAPeerMembers("java/lang/Object", typeof(Object));
		internal readonly Dictionary<string, object> Fields = new();

		public Object() { SetHandle(JNIEnv.Add(this, false), JniHandleOwnership.DoNotTransfer); }
		public Object(IntPtr handle, JniHandleOwnership transfer) { if (handle != IntPtr.Zero) SetHandle(handle, transfer); }

		public IntPtr Handle { get; private set; }
		public virtual JniPeerMembers JniPeerMembers => members;
		protected virtual IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => GetType();

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			if (value != IntPtr.Zero) JNIEnv.Bind(value, this);
		}

		/// <summary>The managed peer behind a handle; a string or other value behind it is wrapped.</summary>
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			var v = JNIEnv.Resolve(handle);
			if (transfer == JniHandleOwnership.TransferLocalRef) JNIEnv.DeleteLocalRef(handle);
			return v switch { null => null, T t => t, string s => new String(s) as T, _ => throw new InvalidCastException($"{v.GetType()} is not {typeof(T)}") };
		}
		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing)
		{
			if (Handle != IntPtr.Zero) JNIEnv.Remove(Handle);
			Handle = IntPtr.Zero;
		}

		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(int value) => new Integer(value);
		public static implicit operator Object(long value) => new Long(value);
		public static explicit operator long(Object value) => value is Long l ? l.Value : value is Integer i ? i.Value : throw new InvalidCastException();
		public static implicit operator Object(bool value) => new Boolean(value);
		public static implicit operator Object(Object[] value) => value == null ? null : new Android.Runtime.JavaArray<Object>(value);
		/// <summary>The peer's reference: valid while the peer has a handle (until disposed).</summary>
		public JniObjectReference PeerReference => new JniObjectReference(Handle);
	}

	public sealed class String : Object, ICharSequence
	{
		readonly string value;
		public String(string value) { this.value = value; }
		public override string ToString() => value;
		public int Length() => value.Length;
		public override bool Equals(object obj) => obj is String s && s.value == value;
		public override int GetHashCode() => value.GetHashCode();
	}

	/// <summary>A Java char sequence; as in Mono.Android it enumerates its chars.</summary>
	public interface ICharSequence : IJavaObject, IEnumerable<char>
	{
		int Length();
		IEnumerator<char> IEnumerable<char>.GetEnumerator() => (ToString() ?? "").GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => (ToString() ?? "").GetEnumerator();
	}

	public sealed class Boolean : Object
	{
		public Boolean(bool value) { Value = value; }
		public bool Value { get; }
		public override string ToString() => Value ? "true" : "false";
	}

	public sealed class Integer : Object
	{
		public Integer(int value) { Value = value; }
		public int Value { get; }
		public int IntValue() => Value;
		public override string ToString() => Value.ToString();
	}

	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		public Throwable(string message) : base(message) { }
		public Throwable(string message, System.Exception inner) : base(message, inner) { }
		/// <summary>A managed exception as a Java throwable: itself if it is one, else a wrapper that keeps it.</summary>
		public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message, e);
		/// <summary>
		/// Always zero in this stub, and Dispose on the next line does nothing, unlike
		/// Mono.Android, where a throwable's handle refers to its Java object and disposing
		/// releases it.
		/// </summary>
		public IntPtr Handle => IntPtr.Zero;
		public void Dispose() { }
	}

	public class Exception : Throwable
	{
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class AbstractMethodError : Throwable
	{
		public AbstractMethodError(string message) : base(message) { }
	}

	public interface IRunnable : IJavaObject { void Run(); }

	public sealed class Runnable : Object, IRunnable
	{
		readonly Action action;
		public Runnable(Action action) { this.action = action; }
		public void Run() => action();
	}
}
