/*
 * Exposes a Java utility class to managed code through JNI, so callers can build key/value
 * parameter maps without touching JNI directly. Each static method copies its C# arguments into a
 * stack-allocated JniArgumentValue array and calls the Java static method named by its __id key,
 * which is the method name plus its JNI signature. It then wraps the returned java.util.HashMap or
 * java.util.List as a live JavaDictionary or JavaList. Every call goes through the one shared
 * _members table, which resolves the Java class and method IDs from those keys. String arguments
 * become JNI local references that are deleted in a finally block after the call, object arguments
 * pass their existing handle and are pinned with GC.KeepAlive until the call returns, and
 * primitive-only methods need neither step.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/utils/AnalyticsParam", DoNotGenerateAcw=true)]
	public class AnalyticsParam : global::Java.Lang.Object {
		/// <summary>
		/// JNI class reference for the bound Java class, read through the shared member table
		/// rather than stored separately, so it always matches the class _members resolved.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// PeerReference is the class reference that JniPeerType holds; Handle is its raw
				// IntPtr, and callers must not delete it because the peer type owns it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single static lookup table for the whole class, keyed by the JNI class path and tied to
		/// this managed type. Every constructor and static method below resolves its Java method
		/// through this object, so a change to the class path here would break all of them at once.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/pdftron/pdf/utils/AnalyticsParam", typeof (global::pdftron.PDF.Tools.Utils.AnalyticsParam));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object the same member table the static methods use, so
			// instance-level JNI lookups and static calls resolve against one Java class.
			get { return _members; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle that the base class treats as this wrapper's own class
			// when it resolves members for this instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed counterpart of ThresholdClass: the exact C# type tied to _members. A managed
			// subclass has a different runtime type, so the two can be compared to tell this class
			// apart from a subclass.
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer value
		/// tells the base class whether this wrapper takes over the incoming reference or leaves
		/// its lifetime to the caller.
		/// </summary>
		protected AnalyticsParam (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/constructor[@name='AnalyticsParam' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AnalyticsParam () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI descriptor of the no-argument Java constructor: an empty parameter list and a
			// void return.
			const string __id = "()V";
			// A non-zero handle means a Java peer is already attached to this instance, so
			// creating a second Java object would orphan one of them; returning here keeps exactly
			// one peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
				return;
			}

			// Allocates the Java object for the runtime type, not for AnalyticsParam, so a managed
			// subclass gets an instance of its own Java class. The null argument matches the empty
			// "()V" parameter list.
			var __jniArgs = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Binds the new reference to this wrapper before the Java constructor runs.
			// TransferLocalRef hands ownership of the local reference to the wrapper, so the
			// wrapper releases it and no separate delete is needed.
			SetHandle (__jniArgs.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java "()V" constructor on the object bound just above. Keep this step after
			// SetHandle, because it works on the handle this instance now carries.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='addCustomStampParam' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.pdftron.pdf.model.CustomStampOption'] and parameter[3][@type='java.lang.String']]"
		[Register ("addCustomStampParam", "(ILcom/pdftron/pdf/model/CustomStampOption;Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AddCustomStampParam (int stampType, global::pdftron.PDF.Model.CustomStampOption stamp, string colorName)
		{
			// The Java string is created before the try block, and the finally block deletes it
			// once the call is done. Only the int goes into its slot directly; the other two
			// arguments need handles.
			IntPtr native_colorName = JNIEnv.NewString (colorName);
			// The part before the dot picks the Java method name and the part after it is the JNI
			// signature that picks the overload. Here
			// "(ILcom/...CustomStampOption;Ljava/lang/String;)" reads as int, object, String, and
			// the return is HashMap. A key that does not match a real Java method makes the lookup
			// fail at call time.
			const string __id = "addCustomStampParam.(ILcom/pdftron/pdf/model/CustomStampOption;Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// One slot for each parameter in the signature. The slots are filled in signature
				// order: index 0 gets the I, index 1 the CustomStampOption, and index 2 the
				// String.
				var __jniArgs = stackalloc JniArgumentValue [3];
				__jniArgs [0] = new JniArgumentValue (stampType);
				// A null managed argument becomes IntPtr.Zero, which JNI passes to Java as null.
				// Otherwise the wrapper's existing handle is passed as is, without making a new
				// reference.
				__jniArgs [1] = new JniArgumentValue ((object) stamp == null ? IntPtr.Zero : ((global::Java.Lang.Object) stamp).Handle);
				__jniArgs [2] = new JniArgumentValue (native_colorName);
				// Calls the static Java method and returns its result as a JNI local reference
				// wrapped in __rm; its Handle is zero when the Java method returns null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// TransferLocalRef gives the returned local reference to the JavaDictionary
				// wrapper. That is why __rm is never deleted here: the dictionary now owns it, and
				// reads and writes on it go through to the Java HashMap.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed stamp wrapper reachable until the Java call has returned.
				// Without it the wrapper could be finalized during the call, and the handle in
				// slot 1 might be released while Java is still using it.
				global::System.GC.KeepAlive (stamp);
				// Frees the temporary Java string whether the call returned or threw. Each
				// NewString in this class has a matching DeleteLocalRef, which keeps long loops
				// from exhausting the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_colorName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='addRubberStampParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("addRubberStampParam", "(ILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AddRubberStampParam (int stampType, string stampName)
		{
			// Only one JNI string is needed here because the int goes straight into its slot; the
			// reference is freed in the finally block below.
			IntPtr native_stampName = JNIEnv.NewString (stampName);
			// The signature "(ILjava/lang/String;)" gives an int first and a String second, and
			// the slots below follow that same order.
			const string __id = "addRubberStampParam.(ILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Two slots match the two parameters. A stackalloc buffer lives only in this
				// frame, so nothing has to be freed for the argument array itself.
				var __jniArgs = stackalloc JniArgumentValue [2];
				__jniArgs [0] = new JniArgumentValue (stampType);
				__jniArgs [1] = new JniArgumentValue (native_stampName);
				// The same _members table serves this and every other static method; only the __id
				// key changes.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// The result is a view over the Java HashMap, not a copy, so changes made through
				// the dictionary change the Java map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The only native resource this method creates is the string reference, so this
				// delete is the whole of its cleanup.
				JNIEnv.DeleteLocalRef (native_stampName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationFilterParam' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("annotationFilterParam", "(Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationFilterParam (string state)
		{
			// The state text goes to Java as a fresh local reference that lives only for the
			// duration of this call.
			IntPtr native_state = JNIEnv.NewString (state);
			// The signature takes a single String, "(Ljava/lang/String;)", and returns a HashMap.
			const string __id = "annotationFilterParam.(Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// A one-slot buffer, because the Java method takes exactly one argument.
				var __jniArgs = stackalloc JniArgumentValue [1];
				__jniArgs [0] = new JniArgumentValue (native_state);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Ownership of the returned reference passes to the wrapper, which the finally
				// block below does not touch.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the return value has been built, so the dictionary is already wrapped
				// by the time the argument string is released.
				JNIEnv.DeleteLocalRef (native_state);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationToolbarItemParams' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.dialog.toolbarswitcher.model.ToolbarSwitcherItem']]"
		[Register ("annotationToolbarItemParams", "(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::System.Collections.Generic.IDictionary<string, string>> AnnotationToolbarItemParams (global::pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem item)
		{
			// Unlike most methods here, the signature ends in Ljava/util/List;, so the result is a
			// list of maps rather than a single map.
			const string __id = "annotationToolbarItemParams.(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;";
			// There is no string to free; the try/finally exists only so that GC.KeepAlive runs on
			// every exit path, including a thrown Java exception.
			try {
				var __jniArgs = stackalloc JniArgumentValue [1];
				// Passes the existing handle of the ToolbarSwitcherItem wrapper, or IntPtr.Zero
				// for null, with no new JNI reference created.
				__jniArgs [0] = new JniArgumentValue ((object) item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the returned java.util.List as a JavaList typed as a list of string
				// dictionaries, taking ownership of the local reference just like the
				// map-returning methods.
				return global::Android.Runtime.JavaList<global::System.Collections.Generic.IDictionary<string, string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps item alive until after the call, because only its raw handle was copied
				// into the argument slot.
				global::System.GC.KeepAlive (item);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationToolbarModifiedParam' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.dialog.toolbarswitcher.model.ToolbarSwitcherItem'] and parameter[2][@type='boolean']]"
		[Register ("annotationToolbarModifiedParam", "(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationToolbarModifiedParam (global::pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem item, bool hasReordered)
		{
			// The Z at the end of the signature is the JNI boolean, which corresponds to the
			// hasReordered parameter.
			const string __id = "annotationToolbarModifiedParam.(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;Z)Ljava/util/HashMap;";
			// This try block guards the lifetime of item; the bool needs no cleanup.
			try {
				var __jniArgs = stackalloc JniArgumentValue [2];
				// Slot 0 carries the item handle, or IntPtr.Zero so Java receives null.
				__jniArgs [0] = new JniArgumentValue ((object) item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				// The bool is stored as a JNI jboolean in slot 1, in the place the Z occupies in
				// the signature.
				__jniArgs [1] = new JniArgumentValue (hasReordered);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// The single HashMap result is wrapped with ownership of its local reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// item is the only managed object whose handle went to Java, so it is the only one
				// kept alive.
				global::System.GC.KeepAlive (item);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationToolbarParam' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.ToolbarItem']]"
		[Register ("annotationToolbarParam", "(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationToolbarParam (global::pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem type)
		{
			// Object overload of AnnotationToolbarParam; the int overload further down differs
			// only in its signature, "(I)" instead of "(L...ToolbarItem;)".
			const string __id = "annotationToolbarParam.(Lcom/pdftron/pdf/widget/toolbar/builder/ToolbarItem;)Ljava/util/HashMap;";
			// As with the other object-argument methods, the finally block only keeps the wrapper
			// alive.
			try {
				var __jniArgs = stackalloc JniArgumentValue [1];
				// The parameter is named type but holds a ToolbarItem wrapper; its handle is
				// passed on unchanged.
				__jniArgs [0] = new JniArgumentValue ((object) type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// The returned HashMap is wrapped without copying.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Prevents collection of the ToolbarItem wrapper until Java has returned.
				global::System.GC.KeepAlive (type);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationToolbarParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("annotationToolbarParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationToolbarParam (int selectId)
		{
			// Primitive-only overload: an int argument needs no JNI reference, so this method has
			// no try/finally.
			const string __id = "annotationToolbarParam.(I)Ljava/util/HashMap;";
			// One slot for the single int.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is passed by value into the slot; nothing about it outlives the call.
			__jniArgs [0] = new JniArgumentValue (selectId);
			// C# picks between this overload and the ToolbarItem one from the static argument
			// type, and the matching __id then selects the Java overload with the same signature.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// On the primitive path the wrapped result is the only JNI reference this method
			// produces.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationToolbarSwitcherParam' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.dialog.toolbarswitcher.model.ToolbarSwitcherItem']]"
		[Register ("annotationToolbarSwitcherParam", "(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationToolbarSwitcherParam (global::pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem item)
		{
			// Same argument type as AnnotationToolbarItemParams, but this signature returns a
			// HashMap instead of a List.
			const string __id = "annotationToolbarSwitcherParam.(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/HashMap;";
			// The try block exists so that item stays reachable through the call.
			try {
				var __jniArgs = stackalloc JniArgumentValue [1];
				// The item handle goes to Java, or IntPtr.Zero when item is null.
				__jniArgs [0] = new JniArgumentValue ((object) item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Returns a single map rather than a list of maps.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Matches the KeepAlive pattern of the other ToolbarSwitcherItem methods.
				global::System.GC.KeepAlive (item);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='annotationsListActionParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("annotationsListActionParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AnnotationsListActionParam (int actionId)
		{
			// A single int in, a HashMap out; nothing needs cleanup.
			const string __id = "annotationsListActionParam.(I)Ljava/util/HashMap;";
			// A one-element argument buffer allocated on the stack.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// actionId goes to Java unchanged as a jint.
			__jniArgs [0] = new JniArgumentValue (actionId);
			// All the work happens in the Java static method; this wrapper only carries the
			// argument across and the result back.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Ownership of the local reference moves to the returned dictionary.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='autoDrawParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("autoDrawParam", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> AutoDrawParam (string action, string svg)
		{
			// The first of two JNI strings; both are created before the try block and both are
			// deleted in the finally block.
			IntPtr native_action = JNIEnv.NewString (action);
			// The svg argument becomes a separate local reference. Each string argument costs one
			// reference slot until the finally block runs.
			IntPtr native_svg = JNIEnv.NewString (svg);
			// "(Ljava/lang/String;Ljava/lang/String;)" has two String parameters, and the slots
			// below keep the order action, svg.
			const string __id = "autoDrawParam.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// Two slots, one for each string handle.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// Swapping slots 0 and 1 would still call the same method, but Java would receive
				// the action and svg values in each other's places.
				__jniArgs [0] = new JniArgumentValue (native_action);
				// The svg handle goes in the second position, matching the signature.
				__jniArgs [1] = new JniArgumentValue (native_svg);
				// Both string references are still valid here, because they are freed only after
				// this call returns.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// The result map is wrapped before the finally block runs.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The references are deleted in the order they were created; each delete affects
				// only its own reference.
				JNIEnv.DeleteLocalRef (native_action);
				// The second string reference is freed as well.
				JNIEnv.DeleteLocalRef (native_svg);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='colorParam' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("colorParam", "(Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ColorParam (string colorStr)
		{
			// The color text is converted once to a JNI string and used for this one call.
			IntPtr native_colorStr = JNIEnv.NewString (colorStr);
			// A single-String signature with a HashMap return.
			const string __id = "colorParam.(Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// One slot for the one string handle.
				var __jniArgs = stackalloc JniArgumentValue [1];
				// Slot 0 holds the string reference created above.
				__jniArgs [0] = new JniArgumentValue (native_colorStr);
				// Calls the Java method through the shared member table.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// The dictionary takes over the returned reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleanup for the color string, which runs even when the Java method throws.
				JNIEnv.DeleteLocalRef (native_colorStr);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='createNewParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("createNewParam", "(II)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CreateNewParam (int itemId, int originId)
		{
			// "(II)" gives two ints, here itemId followed by originId.
			const string __id = "createNewParam.(II)Ljava/util/HashMap;";
			// Two slots for the two ints; with no object or string arguments there is nothing to
			// keep alive or delete.
			var __jniArgs = stackalloc JniArgumentValue [2];
			// itemId takes the first I.
			__jniArgs [0] = new JniArgumentValue (itemId);
			// originId takes the second I.
			__jniArgs [1] = new JniArgumentValue (originId);
			// Returns a local reference that is not freed here, because the wrapper takes it over.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// The map wrapper owns the returned reference from this point on.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='cropPageParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("cropPageParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CropPageParam (int action)
		{
			// One-argument overload of CropPageParam; the two-argument overload below is told
			// apart by "(II)".
			const string __id = "cropPageParam.(I)Ljava/util/HashMap;";
			// One slot for action.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is copied into the slot.
			__jniArgs [0] = new JniArgumentValue (action);
			// The key string decides which Java overload runs, so this call always reaches the
			// one-int version.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the live map wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='cropPageParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("cropPageParam", "(II)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CropPageParam (int action, int details)
		{
			// Two-int overload; C# picks it whenever a second int argument is given.
			const string __id = "cropPageParam.(II)Ljava/util/HashMap;";
			// Two slots, action first and details second.
			var __jniArgs = stackalloc JniArgumentValue [2];
			// action takes position 0.
			__jniArgs [0] = new JniArgumentValue (action);
			// details takes position 1.
			__jniArgs [1] = new JniArgumentValue (details);
			// Reaches the "(II)" Java overload through its own key.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// The result is wrapped in the same way as in the one-int overload.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='customColorParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("customColorParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CustomColorParam (int action)
		{
			// The shortest of three CustomColorParam overloads; the others take 5 and 6 arguments
			// and each has its own signature key.
			const string __id = "customColorParam.(I)Ljava/util/HashMap;";
			// One slot for the single action value.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int action is passed by value.
			__jniArgs [0] = new JniArgumentValue (action);
			// Calls the "(I)" Java overload.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Ownership of the returned map reference passes to the wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='customColorParam' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("customColorParam", "(IIZII)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CustomColorParam (int action, int position, bool isDefault, int bgColor, int textColor)
		{
			// "(IIZII)" reads as int, int, boolean, int, int, which is action, position,
			// isDefault, bgColor and textColor in that order.
			const string __id = "customColorParam.(IIZII)Ljava/util/HashMap;";
			// Five slots, one per letter in the parameter list.
			var __jniArgs = stackalloc JniArgumentValue [5];
			// Position 0 takes the first I, action.
			__jniArgs [0] = new JniArgumentValue (action);
			// Position 1 takes the second I, position.
			__jniArgs [1] = new JniArgumentValue (position);
			// The Z at index 2 must receive the bool; if it were placed in another slot, Java
			// would read it as an int there.
			__jniArgs [2] = new JniArgumentValue (isDefault);
			// bgColor goes to index 3 as a plain jint.
			__jniArgs [3] = new JniArgumentValue (bgColor);
			// textColor fills the last I.
			__jniArgs [4] = new JniArgumentValue (textColor);
			// All five values are primitives, so the call needs no try/finally.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the wrapped HashMap.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='customColorParam' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean']]"
		[Register ("customColorParam", "(IIZIIZ)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> CustomColorParam (int action, int position, bool isDefault, int bgColor, int textColor, bool applySelection)
		{
			// Extends the five-argument signature with a trailing Z: "(IIZIIZ)" adds
			// applySelection as a sixth, boolean, argument.
			const string __id = "customColorParam.(IIZIIZ)Ljava/util/HashMap;";
			// Six slots, matching the six parameters.
			var __jniArgs = stackalloc JniArgumentValue [6];
			// The first five slots are filled exactly as in the five-argument overload.
			__jniArgs [0] = new JniArgumentValue (action);
			// position goes in the second slot.
			__jniArgs [1] = new JniArgumentValue (position);
			// isDefault is the first of the two booleans.
			__jniArgs [2] = new JniArgumentValue (isDefault);
			// bgColor goes in the fourth slot.
			__jniArgs [3] = new JniArgumentValue (bgColor);
			// textColor goes in the fifth slot.
			__jniArgs [4] = new JniArgumentValue (textColor);
			// applySelection is the sixth argument and the second Z.
			__jniArgs [5] = new JniArgumentValue (applySelection);
			// Its distinct key keeps this call apart from the five-argument Java overload.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// The map reference is handed over to the wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='editToolbarParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("editToolbarParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> EditToolbarParam (int selectId)
		{
			// A single int selectId in a "(I)" signature.
			const string __id = "editToolbarParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The id goes to Java unchanged.
			__jniArgs [0] = new JniArgumentValue (selectId);
			// Static call with no object receiver, through _members.StaticMethods.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// The returned HashMap is wrapped without copying.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='favToolbarDuplicateToolCountParams' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.dialog.toolbarswitcher.model.ToolbarSwitcherItem']]"
		[Register ("favToolbarDuplicateToolCountParams", "(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::System.Collections.Generic.IDictionary<string, string>> FavToolbarDuplicateToolCountParams (global::pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem item)
		{
			// Returns a List of maps, like FavToolbarToolCountParams below; the two share a
			// signature and differ only in the Java method name.
			const string __id = "favToolbarDuplicateToolCountParams.(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;";
			// The try/finally exists so that item stays reachable through the call.
			try {
				var __jniArgs = stackalloc JniArgumentValue [1];
				// The item handle, or IntPtr.Zero for null.
				__jniArgs [0] = new JniArgumentValue ((object) item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the java.util.List result as a JavaList of string dictionaries.
				return global::Android.Runtime.JavaList<global::System.Collections.Generic.IDictionary<string, string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the reachability guarantee on item only after the list has been
				// wrapped.
				global::System.GC.KeepAlive (item);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='favToolbarToolCountParams' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.dialog.toolbarswitcher.model.ToolbarSwitcherItem']]"
		[Register ("favToolbarToolCountParams", "(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::System.Collections.Generic.IDictionary<string, string>> FavToolbarToolCountParams (global::pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem item)
		{
			// Same "(L...ToolbarSwitcherItem;)Ljava/util/List;" signature as the method above;
			// only the name part of the key differs.
			const string __id = "favToolbarToolCountParams.(Lcom/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem;)Ljava/util/List;";
			// Protects the lifetime of item during the call.
			try {
				var __jniArgs = stackalloc JniArgumentValue [1];
				// Passes the item handle directly.
				__jniArgs [0] = new JniArgumentValue ((object) item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Ownership of the returned list reference moves to the JavaList.
				return global::Android.Runtime.JavaList<global::System.Collections.Generic.IDictionary<string, string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// item stays alive until this point.
				global::System.GC.KeepAlive (item);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='firstTimeParam' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("firstTimeParam", "(Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> FirstTimeParam (bool rtl)
		{
			// The Z in the signature is the rtl bool.
			const string __id = "firstTimeParam.(Z)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The bool is stored as a jboolean.
			__jniArgs [0] = new JniArgumentValue (rtl);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the wrapped map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='hugeThumbParam' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("hugeThumbParam", "(IIII)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> HugeThumbParam (int width, int height, int bufferLength, int location)
		{
			// "(IIII)" carries four ints: width, height, bufferLength, location.
			const string __id = "hugeThumbParam.(IIII)Ljava/util/HashMap;";
			// Four slots in declaration order.
			var __jniArgs = stackalloc JniArgumentValue [4];
			// width is the first I.
			__jniArgs [0] = new JniArgumentValue (width);
			// height is the second.
			__jniArgs [1] = new JniArgumentValue (height);
			// bufferLength is the third; it is passed as a 32-bit int like the others.
			__jniArgs [2] = new JniArgumentValue (bufferLength);
			// location is the last.
			__jniArgs [3] = new JniArgumentValue (location);
			// No references are created, so there is nothing to free after the call.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// The result is wrapped as a live dictionary.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='lowMemoryParam' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("lowMemoryParam", "(Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> LowMemoryParam (string location)
		{
			// Unlike the int location parameters elsewhere in this class, this location is a
			// String, so it needs a JNI string and a delete afterwards.
			IntPtr native_location = JNIEnv.NewString (location);
			// A single String parameter and a HashMap return.
			const string __id = "lowMemoryParam.(Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// One slot.
				var __jniArgs = stackalloc JniArgumentValue [1];
				// The string handle fills slot 0.
				__jniArgs [0] = new JniArgumentValue (native_location);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the location string.
				JNIEnv.DeleteLocalRef (native_location);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='mergeParam' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("mergeParam", "(III)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> MergeParam (int screenId, int numNonPdf, int numPdf)
		{
			// "(III)" takes screenId, numNonPdf and numPdf in that order.
			const string __id = "mergeParam.(III)Ljava/util/HashMap;";
			// Three slots.
			var __jniArgs = stackalloc JniArgumentValue [3];
			// screenId goes first.
			__jniArgs [0] = new JniArgumentValue (screenId);
			// numNonPdf goes second; swapping it with numPdf would not change the call, only which
			// value Java sees in which position.
			__jniArgs [1] = new JniArgumentValue (numNonPdf);
			// numPdf goes third.
			__jniArgs [2] = new JniArgumentValue (numPdf);
			// An all-primitive call with no cleanup afterwards.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Ownership of the returned map passes to the wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='navigateListCloseParam' and count(parameter)=2 and parameter[1][@type='com.google.android.material.tabs.TabLayout.Tab'] and parameter[2][@type='boolean']]"
		[Register ("navigateListCloseParam", "(Lcom/google/android/material/tabs/TabLayout$Tab;Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> NavigateListCloseParam (global::Google.Android.Material.Tabs.TabLayout.Tab tab, bool hasAction)
		{
			// In JNI descriptors a nested Java class uses $ rather than a dot, so the tab
			// parameter appears as TabLayout$Tab.
			const string __id = "navigateListCloseParam.(Lcom/google/android/material/tabs/TabLayout$Tab;Z)Ljava/util/HashMap;";
			// Keeps the tab wrapper alive for the length of the call.
			try {
				var __jniArgs = stackalloc JniArgumentValue [2];
				// Passes the tab's existing handle, or IntPtr.Zero for null.
				__jniArgs [0] = new JniArgumentValue ((object) tab == null ? IntPtr.Zero : ((global::Java.Lang.Object) tab).Handle);
				// hasAction fills the Z slot.
				__jniArgs [1] = new JniArgumentValue (hasAction);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the returned HashMap.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Ensures the tab's handle stayed valid while Java used it.
				global::System.GC.KeepAlive (tab);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='navigationListsTabParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("navigationListsTabParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> NavigationListsTabParam (int tabId)
		{
			// A single int tab id.
			const string __id = "navigationListsTabParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is stored directly.
			__jniArgs [0] = new JniArgumentValue (tabId);
			// Static call through _members.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the map wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='noActionParam' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("noActionParam", "(Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> NoActionParam (bool hasEventAction)
		{
			// A bool-only signature, "(Z)".
			const string __id = "noActionParam.(Z)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// hasEventAction goes to Java as a jboolean.
			__jniArgs [0] = new JniArgumentValue (hasEventAction);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the result.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='openFileParam' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.model.ExternalFileInfo'] and parameter[2][@type='android.content.ContentResolver'] and parameter[3][@type='int']]"
		[Register ("openFileParam", "(Lcom/pdftron/pdf/model/ExternalFileInfo;Landroid/content/ContentResolver;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> OpenFileParam (global::pdftron.PDF.Model.ExternalFileInfo externalFileInfo, global::Android.Content.ContentResolver contentResolver, int screenId)
		{
			// The first of four OpenFileParam overloads. A call with a bare null as the first
			// argument fails to compile, because C# cannot choose between the class-typed and
			// string overloads.
			const string __id = "openFileParam.(Lcom/pdftron/pdf/model/ExternalFileInfo;Landroid/content/ContentResolver;I)Ljava/util/HashMap;";
			// Two managed object arguments are kept alive in the finally block below.
			try {
				var __jniArgs = stackalloc JniArgumentValue [3];
				// The ExternalFileInfo handle, or IntPtr.Zero for null.
				__jniArgs [0] = new JniArgumentValue ((object) externalFileInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) externalFileInfo).Handle);
				// The ContentResolver handle is passed the same way; Java receives null when the
				// argument is null.
				__jniArgs [1] = new JniArgumentValue ((object) contentResolver == null ? IntPtr.Zero : ((global::Java.Lang.Object) contentResolver).Handle);
				// screenId fills the trailing I.
				__jniArgs [2] = new JniArgumentValue (screenId);
				// Calls the three-parameter Java overload.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the returned map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Each wrapper whose handle went into a slot needs its own KeepAlive.
				global::System.GC.KeepAlive (externalFileInfo);
				// The ContentResolver is kept reachable as well.
				global::System.GC.KeepAlive (contentResolver);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='openFileParam' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.model.FileInfo'] and parameter[2][@type='int']]"
		[Register ("openFileParam", "(Lcom/pdftron/pdf/model/FileInfo;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> OpenFileParam (global::pdftron.PDF.Model.FileInfo fileInfo, int screenId)
		{
			// The FileInfo overload: "(L...FileInfo;I)" is an object plus an int.
			const string __id = "openFileParam.(Lcom/pdftron/pdf/model/FileInfo;I)Ljava/util/HashMap;";
			// Guards the lifetime of fileInfo.
			try {
				var __jniArgs = stackalloc JniArgumentValue [2];
				// The fileInfo handle, or IntPtr.Zero.
				__jniArgs [0] = new JniArgumentValue ((object) fileInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) fileInfo).Handle);
				__jniArgs [1] = new JniArgumentValue (screenId);
				// Calls the Java overload.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps fileInfo alive through the call.
				global::System.GC.KeepAlive (fileInfo);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='openFileParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("openFileParam", "(Ljava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> OpenFileParam (string extension, int screenId)
		{
			// The extension string becomes a JNI local reference that is freed after the call.
			IntPtr native_extension = JNIEnv.NewString (extension);
			// "(Ljava/lang/String;I)" is a String plus an int; the overload below takes two
			// Strings instead.
			const string __id = "openFileParam.(Ljava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// The extension handle goes first.
				__jniArgs [0] = new JniArgumentValue (native_extension);
				// screenId goes second.
				__jniArgs [1] = new JniArgumentValue (screenId);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the extension string.
				JNIEnv.DeleteLocalRef (native_extension);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='openFileParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("openFileParam", "(Ljava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> OpenFileParam (string extension, string uri)
		{
			// The two-string overload creates two local references before the try block.
			IntPtr native_extension = JNIEnv.NewString (extension);
			// The uri string is a separate reference, freed alongside the extension string.
			IntPtr native_uri = JNIEnv.NewString (uri);
			// "(Ljava/lang/String;Ljava/lang/String;)" is the key that separates this from the
			// (String, int) overload.
			const string __id = "openFileParam.(Ljava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// extension goes first.
				__jniArgs [0] = new JniArgumentValue (native_extension);
				// uri goes second.
				__jniArgs [1] = new JniArgumentValue (native_uri);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both references are freed here.
				JNIEnv.DeleteLocalRef (native_extension);
				// Frees the uri reference.
				JNIEnv.DeleteLocalRef (native_uri);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='passFailParam' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("passFailParam", "(Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> PassFailParam (bool passed)
		{
			// A single bool, "(Z)".
			const string __id = "passFailParam.(Z)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// passed goes to Java as a jboolean.
			__jniArgs [0] = new JniArgumentValue (passed);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='quickMenuDismissParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("quickMenuDismissParam", "(IZ)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> QuickMenuDismissParam (int typeId, bool hasAction)
		{
			// "(IZ)" takes typeId and then hasAction.
			const string __id = "quickMenuDismissParam.(IZ)Ljava/util/HashMap;";
			// Two slots.
			var __jniArgs = stackalloc JniArgumentValue [2];
			// typeId goes first.
			__jniArgs [0] = new JniArgumentValue (typeId);
			// hasAction goes second.
			__jniArgs [1] = new JniArgumentValue (hasAction);
			// A primitive-only call.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the wrapped map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='quickMenuOpenParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("quickMenuOpenParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> QuickMenuOpenParam (int typeId)
		{
			// A single int typeId.
			const string __id = "quickMenuOpenParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is stored directly.
			__jniArgs [0] = new JniArgumentValue (typeId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the map wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='quickMenuParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("quickMenuParam", "(ILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> QuickMenuParam (int typeId, string action)
		{
			// Two-argument QuickMenuParam; only action needs a JNI string.
			IntPtr native_action = JNIEnv.NewString (action);
			// "(ILjava/lang/String;)" is an int plus a String.
			const string __id = "quickMenuParam.(ILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// typeId fills the I.
				__jniArgs [0] = new JniArgumentValue (typeId);
				// The action handle fills the String slot.
				__jniArgs [1] = new JniArgumentValue (native_action);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the action string.
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='quickMenuParam' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("quickMenuParam", "(ILjava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> QuickMenuParam (int typeId, string action, string nextAction)
		{
			// The three-argument overload carries two strings, action and nextAction, each with
			// its own reference.
			IntPtr native_action = JNIEnv.NewString (action);
			// nextAction becomes a second local reference.
			IntPtr native_nextAction = JNIEnv.NewString (nextAction);
			// An int followed by two Strings.
			const string __id = "quickMenuParam.(ILjava/lang/String;Ljava/lang/String;)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// typeId goes first.
				__jniArgs [0] = new JniArgumentValue (typeId);
				// action goes second.
				__jniArgs [1] = new JniArgumentValue (native_action);
				// nextAction goes third.
				__jniArgs [2] = new JniArgumentValue (native_nextAction);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both string references are freed here.
				JNIEnv.DeleteLocalRef (native_action);
				// Frees nextAction.
				JNIEnv.DeleteLocalRef (native_nextAction);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='rageScrollingParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("rageScrollingParam", "(Ljava/lang/String;Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> RageScrollingParam (string action, bool neverShowAgain)
		{
			// The action string is passed together with a bool.
			IntPtr native_action = JNIEnv.NewString (action);
			// "(Ljava/lang/String;Z)" is a String followed by a boolean.
			const string __id = "rageScrollingParam.(Ljava/lang/String;Z)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// The action handle goes first.
				__jniArgs [0] = new JniArgumentValue (native_action);
				// neverShowAgain fills the Z.
				__jniArgs [1] = new JniArgumentValue (neverShowAgain);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the action string.
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='shortcutParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("shortcutParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ShortcutParam (int itemId)
		{
			// A single int itemId.
			const string __id = "shortcutParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// itemId is passed as a jint.
			__jniArgs [0] = new JniArgumentValue (itemId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the wrapped map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='showAllToolsParam' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showAllToolsParam", "(Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ShowAllToolsParam (bool showAllTools)
		{
			// A single bool, "(Z)".
			const string __id = "showAllToolsParam.(Z)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The flag is passed as a jboolean.
			__jniArgs [0] = new JniArgumentValue (showAllTools);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the result.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerBasicParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("stylePickerBasicParam", "(ILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerBasicParam (int location, string annotation)
		{
			// Every StylePicker method takes the annotation argument as a String, so each one
			// creates and frees one JNI string for it.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// "(ILjava/lang/String;)" is location and then annotation.
			const string __id = "stylePickerBasicParam.(ILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// location goes first.
				__jniArgs [0] = new JniArgumentValue (location);
				// annotation goes second.
				__jniArgs [1] = new JniArgumentValue (native_annotation);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerCloseParam' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("stylePickerCloseParam", "(ZILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerCloseParam (bool hasAction, int location, string annotation)
		{
			// The annotation string is the only reference created here.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// "(ZILjava/lang/String;)" is a boolean, an int and a String.
			const string __id = "stylePickerCloseParam.(ZILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// hasAction fills the Z.
				__jniArgs [0] = new JniArgumentValue (hasAction);
				// location fills the I.
				__jniArgs [1] = new JniArgumentValue (location);
				// The annotation handle fills the String slot.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerDeselectPresetParam' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("stylePickerDeselectPresetParam", "(ILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerDeselectPresetParam (int location, string annotation, int presetIndex)
		{
			// One string for annotation; the two ints go into their slots directly.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// "(ILjava/lang/String;I)": the String sits between location and presetIndex.
			const string __id = "stylePickerDeselectPresetParam.(ILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// location goes first.
				__jniArgs [0] = new JniArgumentValue (location);
				// annotation goes in the middle.
				__jniArgs [1] = new JniArgumentValue (native_annotation);
				// presetIndex goes last.
				__jniArgs [2] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectColorParam' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='int']]"
		[Register ("stylePickerSelectColorParam", "(Ljava/lang/String;IIILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectColorParam (string colorStr, int picker, int type, int location, string annotation, int presetIndex)
		{
			// Two JNI strings are created: colorStr here and annotation on the next line.
			IntPtr native_colorStr = JNIEnv.NewString (colorStr);
			// annotation needs its own local reference.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// "(Ljava/lang/String;IIILjava/lang/String;I)" places the two Strings at positions 0
			// and 4, with ints between and after them.
			const string __id = "stylePickerSelectColorParam.(Ljava/lang/String;IIILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Six slots.
				var __jniArgs = stackalloc JniArgumentValue [6];
				// The colorStr handle goes in position 0.
				__jniArgs [0] = new JniArgumentValue (native_colorStr);
				// picker takes the first I.
				__jniArgs [1] = new JniArgumentValue (picker);
				// type takes the second I.
				__jniArgs [2] = new JniArgumentValue (type);
				// location takes the third I.
				__jniArgs [3] = new JniArgumentValue (location);
				// The annotation handle takes position 4, the second String.
				__jniArgs [4] = new JniArgumentValue (native_annotation);
				// presetIndex takes the final I.
				__jniArgs [5] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both strings are freed after the call.
				JNIEnv.DeleteLocalRef (native_colorStr);
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectEraserParam' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("stylePickerSelectEraserParam", "(ZILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectEraserParam (bool enabled, int location, string annotation)
		{
			// Same "(ZILjava/lang/String;)" shape as StylePickerCloseParam; only the Java method
			// name differs.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the eraser variant.
			const string __id = "stylePickerSelectEraserParam.(ZILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// enabled fills the Z.
				__jniArgs [0] = new JniArgumentValue (enabled);
				// location fills the I.
				__jniArgs [1] = new JniArgumentValue (location);
				// The annotation handle goes in position 2.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectOpacityParam' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("stylePickerSelectOpacityParam", "(FILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectOpacityParam (float opacity, int location, string annotation, int presetIndex)
		{
			// The first of five StylePicker methods with the "(FILjava/lang/String;I)" shape: a
			// float, an int, a String and an int.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// The F in the signature is a 32-bit float.
			const string __id = "stylePickerSelectOpacityParam.(FILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// opacity is stored as a jfloat; JNI argument arrays hold it as a float, without
				// widening it to double.
				__jniArgs [0] = new JniArgumentValue (opacity);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// presetIndex goes fourth.
				__jniArgs [3] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectPresetParam' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("stylePickerSelectPresetParam", "(ILjava/lang/String;IZ)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectPresetParam (int location, string annotation, int presetIndex, bool defaultPreset)
		{
			// The annotation string is the only reference that needs freeing.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// "(ILjava/lang/String;IZ)" is an int, a String, an int and a boolean.
			const string __id = "stylePickerSelectPresetParam.(ILjava/lang/String;IZ)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// location goes first.
				__jniArgs [0] = new JniArgumentValue (location);
				// annotation goes second.
				__jniArgs [1] = new JniArgumentValue (native_annotation);
				// presetIndex goes third.
				__jniArgs [2] = new JniArgumentValue (presetIndex);
				// defaultPreset fills the trailing Z.
				__jniArgs [3] = new JniArgumentValue (defaultPreset);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectPressureParam' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("stylePickerSelectPressureParam", "(ZILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectPressureParam (bool enabled, int location, string annotation)
		{
			// Same argument shape as the eraser and rich-text methods.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the pressure variant.
			const string __id = "stylePickerSelectPressureParam.(ZILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// enabled is passed as a jboolean.
				__jniArgs [0] = new JniArgumentValue (enabled);
				// location is passed as a jint.
				__jniArgs [1] = new JniArgumentValue (location);
				// The annotation handle goes last.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectRichTextParam' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("stylePickerSelectRichTextParam", "(ZILjava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectRichTextParam (bool enabled, int location, string annotation)
		{
			// A boolean, an int and a String, in the same order as the other bool-first
			// StylePicker methods.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the rich-text variant.
			const string __id = "stylePickerSelectRichTextParam.(ZILjava/lang/String;)Ljava/util/HashMap;";
			try {
				// Three slots.
				var __jniArgs = stackalloc JniArgumentValue [3];
				// enabled goes first.
				__jniArgs [0] = new JniArgumentValue (enabled);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectRulerBaseParam' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("stylePickerSelectRulerBaseParam", "(FILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectRulerBaseParam (float @base, int location, string annotation, int presetIndex)
		{
			// The @ prefix lets the C# keyword base be used as a parameter name; the value is
			// still an ordinary float.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Same "(FILjava/lang/String;I)" shape as the opacity method.
			const string __id = "stylePickerSelectRulerBaseParam.(FILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// The float goes in the F slot.
				__jniArgs [0] = new JniArgumentValue (@base);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// presetIndex goes fourth.
				__jniArgs [3] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectRulerTranslateParam' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("stylePickerSelectRulerTranslateParam", "(FILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectRulerTranslateParam (float translate, int location, string annotation, int presetIndex)
		{
			// translate is a float in the same leading F position.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the translate variant.
			const string __id = "stylePickerSelectRulerTranslateParam.(FILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// translate goes first.
				__jniArgs [0] = new JniArgumentValue (translate);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// presetIndex goes fourth.
				__jniArgs [3] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectTextSizeParam' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("stylePickerSelectTextSizeParam", "(FILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectTextSizeParam (float textSize, int location, string annotation, int presetIndex)
		{
			// textSize goes in the leading float slot.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the text-size variant.
			const string __id = "stylePickerSelectTextSizeParam.(FILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// textSize goes first.
				__jniArgs [0] = new JniArgumentValue (textSize);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// presetIndex goes fourth.
				__jniArgs [3] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='stylePickerSelectThicknessParam' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("stylePickerSelectThicknessParam", "(FILjava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> StylePickerSelectThicknessParam (float thickness, int location, string annotation, int presetIndex)
		{
			// thickness goes in the leading float slot; this is the last of the five float-first
			// methods.
			IntPtr native_annotation = JNIEnv.NewString (annotation);
			// Key for the thickness variant.
			const string __id = "stylePickerSelectThicknessParam.(FILjava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// thickness goes first.
				__jniArgs [0] = new JniArgumentValue (thickness);
				// location goes second.
				__jniArgs [1] = new JniArgumentValue (location);
				// annotation goes third.
				__jniArgs [2] = new JniArgumentValue (native_annotation);
				// presetIndex goes fourth.
				__jniArgs [3] = new JniArgumentValue (presetIndex);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the annotation string.
				JNIEnv.DeleteLocalRef (native_annotation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='thumbnailsViewCountParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("thumbnailsViewCountParam", "(II)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ThumbnailsViewCountParam (int actionId, int pageCount)
		{
			// "(II)" is actionId followed by pageCount.
			const string __id = "thumbnailsViewCountParam.(II)Ljava/util/HashMap;";
			// Two slots.
			var __jniArgs = stackalloc JniArgumentValue [2];
			// actionId goes first.
			__jniArgs [0] = new JniArgumentValue (actionId);
			// pageCount goes second.
			__jniArgs [1] = new JniArgumentValue (pageCount);
			// A primitive-only call.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the wrapped map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='thumbnailsViewParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("thumbnailsViewParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ThumbnailsViewParam (int actionId)
		{
			// A single int actionId.
			const string __id = "thumbnailsViewParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is stored directly.
			__jniArgs [0] = new JniArgumentValue (actionId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the result.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='toolToggleClose' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("toolToggleClose", "(Z)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ToolToggleClose (bool isToggle)
		{
			// A "(Z)" signature; the Java name has no Param suffix, and the key must match it
			// exactly.
			const string __id = "toolToggleClose.(Z)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// isToggle is passed as a jboolean.
			__jniArgs [0] = new JniArgumentValue (isToggle);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='userBookmarksActionParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("userBookmarksActionParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> UserBookmarksActionParam (int actionId)
		{
			// A single int actionId.
			const string __id = "userBookmarksActionParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is stored directly.
			__jniArgs [0] = new JniArgumentValue (actionId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the map wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewModeParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("viewModeParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewModeParam (int selectId)
		{
			// The one-int ViewModeParam; the overload below adds a boolean.
			const string __id = "viewModeParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// selectId goes in position 0.
			__jniArgs [0] = new JniArgumentValue (selectId);
			// Calls the "(I)" overload.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the result.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewModeParam' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("viewModeParam", "(IZ)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewModeParam (int selectId, bool isCurrentSameMode)
		{
			// "(IZ)" adds isCurrentSameMode after selectId.
			const string __id = "viewModeParam.(IZ)Ljava/util/HashMap;";
			// Two slots.
			var __jniArgs = stackalloc JniArgumentValue [2];
			// selectId goes first.
			__jniArgs [0] = new JniArgumentValue (selectId);
			// The boolean goes second.
			__jniArgs [1] = new JniArgumentValue (isCurrentSameMode);
			// Calls the "(IZ)" overload.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the map.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewerNavigateByParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("viewerNavigateByParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewerNavigateByParam (int itemId)
		{
			// A single int itemId.
			const string __id = "viewerNavigateByParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is passed by value.
			__jniArgs [0] = new JniArgumentValue (itemId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Wraps the result.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewerSaveCopyParam' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("viewerSaveCopyParam", "(I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewerSaveCopyParam (int typeId)
		{
			// A single int typeId.
			const string __id = "viewerSaveCopyParam.(I)Ljava/util/HashMap;";
			// One slot.
			var __jniArgs = stackalloc JniArgumentValue [1];
			// The int is stored directly.
			__jniArgs [0] = new JniArgumentValue (typeId);
			// Calls the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
			// Returns the map wrapper.
			return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewerUndoRedoParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("viewerUndoRedoParam", "(Ljava/lang/String;I)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewerUndoRedoParam (string action, int locationId)
		{
			// The two-argument ViewerUndoRedoParam needs one string, action.
			IntPtr native_action = JNIEnv.NewString (action);
			// "(Ljava/lang/String;I)" is action and then locationId.
			const string __id = "viewerUndoRedoParam.(Ljava/lang/String;I)Ljava/util/HashMap;";
			try {
				// Two slots.
				var __jniArgs = stackalloc JniArgumentValue [2];
				// The action handle goes first.
				__jniArgs [0] = new JniArgumentValue (native_action);
				// locationId goes second.
				__jniArgs [1] = new JniArgumentValue (locationId);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the action string.
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.utils']/class[@name='AnalyticsParam']/method[@name='viewerUndoRedoParam' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("viewerUndoRedoParam", "(Ljava/lang/String;III)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ViewerUndoRedoParam (string action, int locationId, int undoCount, int redoCount)
		{
			// The four-argument overload adds undoCount and redoCount, still with only one string
			// to free.
			IntPtr native_action = JNIEnv.NewString (action);
			// "(Ljava/lang/String;III)" is a String and then three ints.
			const string __id = "viewerUndoRedoParam.(Ljava/lang/String;III)Ljava/util/HashMap;";
			try {
				// Four slots.
				var __jniArgs = stackalloc JniArgumentValue [4];
				// The action handle goes first.
				__jniArgs [0] = new JniArgumentValue (native_action);
				// locationId goes second.
				__jniArgs [1] = new JniArgumentValue (locationId);
				// undoCount goes third.
				__jniArgs [2] = new JniArgumentValue (undoCount);
				// redoCount goes fourth.
				__jniArgs [3] = new JniArgumentValue (redoCount);
				// Calls the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __jniArgs);
				// Wraps the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the action string, the last JNI reference this class creates.
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

	}
}
