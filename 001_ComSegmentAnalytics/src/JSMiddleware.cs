/*
 * Binds the Java class com/segment/analytics/JSMiddleware into .NET, so managed code can subclass
 * it, read and write its protected Java fields, and have Java call managed overrides. Calls from
 * Java enter through the static n_* callbacks. Their delegates are built on first request by the
 * Get*Handler methods named in each Register attribute, and each callback looks up the managed
 * peer before calling the abstract member. JSMiddlewareInvoker wraps Java instances as this
 * abstract type and forwards each abstract member to the Java method through JNI. Both types
 * resolve fields, methods and constructors through their own static _members table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Segment.Analytics {
	/// <summary>
	/// DoNotGenerateAcw means no Java callable wrapper is emitted for this type, because the Java
	/// class of that name already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/segment/analytics/JSMiddleware", DoNotGenerateAcw=true)]
	public abstract class JSMiddleware : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='getDataBridgeSnapshot' and count(parameter)=0]"
		public abstract global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> DataBridgeSnapshot { [global::Android.Runtime.RegisterAttribute ("getDataBridgeSnapshot", "()Ljava/util/Map;", "GetGetDataBridgeSnapshotHandler")] get; }

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='addToDataBridge' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("addToDataBridge", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAddToDataBridge_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public abstract void AddToDataBridge (string p0, global::Java.Lang.Object p1);

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='removeFromDataBridge' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("removeFromDataBridge", "(Ljava/lang/String;)V", "GetRemoveFromDataBridge_Ljava_lang_String_Handler")]
		public abstract void RemoveFromDataBridge (string p0);

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='setEdgeFunctionData' and count(parameter)=1 and parameter[1][@type='com.segment.analytics.ValueMap']]"
		[global::Android.Runtime.RegisterAttribute ("setEdgeFunctionData", "(Lcom/segment/analytics/ValueMap;)V", "GetSetEdgeFunctionData_Lcom_segment_analytics_ValueMap_Handler")]
		public abstract void SetEdgeFunctionData (global::Com.Segment.Analytics.ValueMap p0);

		// Metadata.xml XPath field reference: path="/android-metadata/managed-class[@name='JSMiddleware']/field[@name='context']"
		[Register ("context")]
		protected Android.Content.Context Context {
			// Each field property reads or writes the Java instance field by name plus JNI type
			// signature, so the string must match the Java declaration exactly or the lookup fails
			// at run time.
			get {
				var __v = _members.InstanceFields.GetObjectValue ("context.Landroid/content/Context;", this);
				// TransferLocalRef hands the local reference returned by the field read to the
				// wrapper, which then owns and releases it.
				return global::Java.Lang.Object.GetObject<Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				// A fresh local reference is made for the write, because SetValue needs a JNI
				// reference and not a managed object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("context.Landroid/content/Context;", this, new JniObjectReference (native_value));
				} finally {
					// The local reference is deleted even if SetValue throws; the Java field keeps
					// its own reference to the object, so only the temporary one goes.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-metadata/managed-class[@name='JSMiddleware']/field[@name='destinationMiddleware']"
		[Register ("destinationMiddleware")]
		protected global::System.Collections.IDictionary DestinationMiddleware {
			get {
				var __v = _members.InstanceFields.GetObjectValue ("destinationMiddleware.Ljava/util/Map;", this);
				// The Java map comes back as a non-generic IDictionary view that takes ownership
				// of the local reference.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				// A managed dictionary is converted to a Java map local reference here, and the
				// same delete-in-finally rule as the other setters applies.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("destinationMiddleware.Ljava/util/Map;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-metadata/managed-class[@name='JSMiddleware']/field[@name='settings']"
		[Register ("settings")]
		protected global::Com.Segment.Analytics.ValueMap Settings {
			// ValueMap is marshalled like Context: wrap on read, temporary local reference on
			// write.
			get {
				var __v = _members.InstanceFields.GetObjectValue ("settings.Lcom/segment/analytics/ValueMap;", this);
				return global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.ValueMap> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("settings.Lcom/segment/analytics/ValueMap;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-metadata/managed-class[@name='JSMiddleware']/field[@name='sourceMiddleware']"
		[Register ("sourceMiddleware")]
		protected global::System.Collections.IList SourceMiddleware {
			get {
				var __v = _members.InstanceFields.GetObjectValue ("sourceMiddleware.Ljava/util/List;", this);
				// The Java list is exposed as a non-generic IList and owns the returned local
				// reference.
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("sourceMiddleware.Ljava/util/List;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw JNI class handle for com/segment/analytics/JSMiddleware, taken from the shared
		/// _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type this binding level stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether the wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected JSMiddleware (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached marshalling delegate: built once by the handler method below, then reused for
		/// every later Java call.
		/// </summary>
		static Delegate? cb_getDataBridgeSnapshot;
#pragma warning disable 0169
		static Delegate GetGetDataBridgeSnapshotHandler ()
		{
			if (cb_getDataBridgeSnapshot == null)
				cb_getDataBridgeSnapshot = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDataBridgeSnapshot);
			return cb_getDataBridgeSnapshot;
		}

		/// <summary>
		/// Entry point when Java calls getDataBridgeSnapshot on an object whose managed type
		/// overrides DataBridgeSnapshot.
		/// </summary>
		static IntPtr n_GetDataBridgeSnapshot (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this-reference belongs to the calling Java frame and must
			// not be freed here.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.JSMiddleware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed dictionary is copied into a new Java map local reference, which becomes
			// the JNI return value that Java receives.
			return JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.DataBridgeSnapshot);
		}
#pragma warning restore 0169

		static Delegate? cb_addToDataBridge_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetAddToDataBridge_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_addToDataBridge_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_addToDataBridge_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddToDataBridge_Ljava_lang_String_Ljava_lang_Object_);
			return cb_addToDataBridge_Ljava_lang_String_Ljava_lang_Object_;
		}

		static void n_AddToDataBridge_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.JSMiddleware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming string and object references are only borrowed for the call, so neither
			// is taken over.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddToDataBridge (p0!, p1!);
		}
#pragma warning restore 0169

		static Delegate? cb_removeFromDataBridge_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveFromDataBridge_Ljava_lang_String_Handler ()
		{
			if (cb_removeFromDataBridge_Ljava_lang_String_ == null)
				cb_removeFromDataBridge_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveFromDataBridge_Ljava_lang_String_);
			return cb_removeFromDataBridge_Ljava_lang_String_;
		}

		/// <summary>
		/// Same borrowing rule as the add callback: the key reference stays owned by Java.
		/// </summary>
		static void n_RemoveFromDataBridge_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.JSMiddleware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveFromDataBridge (p0!);
		}
#pragma warning restore 0169

		static Delegate? cb_setEdgeFunctionData_Lcom_segment_analytics_ValueMap_;
#pragma warning disable 0169
		static Delegate GetSetEdgeFunctionData_Lcom_segment_analytics_ValueMap_Handler ()
		{
			if (cb_setEdgeFunctionData_Lcom_segment_analytics_ValueMap_ == null)
				cb_setEdgeFunctionData_Lcom_segment_analytics_ValueMap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetEdgeFunctionData_Lcom_segment_analytics_ValueMap_);
			return cb_setEdgeFunctionData_Lcom_segment_analytics_ValueMap_;
		}

		static void n_SetEdgeFunctionData_Lcom_segment_analytics_ValueMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.JSMiddleware> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java ValueMap yields a null p0, which is passed on to the override unchanged.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Segment.Analytics.ValueMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEdgeFunctionData (p0!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/android-metadata/managed-class[@name='JSMiddleware']/constructor[@name='JSMiddleware' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe JSMiddleware (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means the Java peer already exists, so no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One constructor argument: the Context handle, or IntPtr.Zero when context is
				// null, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// GetType() is passed so that a managed subclass gets an instance of its own
				// matching Java class rather than the bare base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The handle is set before FinishCreateInstance, so that Java code running in the
				// constructor that calls back into managed code finds this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper alive until the JNI call has used its handle.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Peer member table keyed by the Java class name and this managed type, used by every
		/// field, method and constructor access above.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/segment/analytics/JSMiddleware", typeof (JSMiddleware));
	}

	[global::Android.Runtime.Register ("com/segment/analytics/JSMiddleware", DoNotGenerateAcw=true)]
	internal class JSMiddlewareInvoker : JSMiddleware {
		/// <summary>
		/// Used to wrap a Java reference as JSMiddleware; ownership follows the transfer argument.
		/// </summary>
		public JSMiddlewareInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='getDataBridgeSnapshot' and count(parameter)=0]"
		public override unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> DataBridgeSnapshot {
			[global::Android.Runtime.RegisterAttribute ("getDataBridgeSnapshot", "()Ljava/util/Map;", "GetGetDataBridgeSnapshotHandler")]
			get {
				// Method key is name plus JNI signature, the format the InstanceMethods lookup
				// expects.
				const string __id = "getDataBridgeSnapshot.()Ljava/util/Map;";
				try {
					// Calls the Java method with no arguments; the result comes back as a local
					// reference.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The generic JavaDictionary wrapper takes ownership of that reference and
					// exposes the Java map with string keys.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='addToDataBridge' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("addToDataBridge", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetAddToDataBridge_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public override unsafe void AddToDataBridge (string? p0, global::Java.Lang.Object? p1)
		{
			const string __id = "addToDataBridge.(Ljava/lang/String;Ljava/lang/Object;)V";
			// NewString creates a Java string local reference that this method owns and must
			// delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null p1 is passed as IntPtr.Zero, a Java null.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Runs whether or not the Java call throws, so the string reference is never left
				// behind.
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p1 reachable until Java has finished with its handle.
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='removeFromDataBridge' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("removeFromDataBridge", "(Ljava/lang/String;)V", "GetRemoveFromDataBridge_Ljava_lang_String_Handler")]
		public override unsafe void RemoveFromDataBridge (string? p0)
		{
			const string __id = "removeFromDataBridge.(Ljava/lang/String;)V";
			// Same ownership pattern as AddToDataBridge: create the key string, call Java, delete
			// it in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/android-metadata/managed-method[@name='setEdgeFunctionData' and count(parameter)=1 and parameter[1][@type='com.segment.analytics.ValueMap']]"
		[global::Android.Runtime.RegisterAttribute ("setEdgeFunctionData", "(Lcom/segment/analytics/ValueMap;)V", "GetSetEdgeFunctionData_Lcom_segment_analytics_ValueMap_Handler")]
		public override unsafe void SetEdgeFunctionData (global::Com.Segment.Analytics.ValueMap? p0)
		{
			const string __id = "setEdgeFunctionData.(Lcom/segment/analytics/ValueMap;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The ValueMap is passed by its existing handle and needs no temporary reference,
				// so only KeepAlive is needed afterwards.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// A separate table keyed to JSMiddlewareInvoker, so lookups report the invoker as the
		/// managed peer type.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/segment/analytics/JSMiddleware", typeof (JSMiddlewareInvoker));
	}
}
