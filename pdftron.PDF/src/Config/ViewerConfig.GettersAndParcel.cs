/*
 * Exposes a Java viewer configuration object and its nested builder to managed code through JNI.
 * Most Java getters here are bound by three parts. A public member calls the Java method by name
 * and signature through _members. A static n_ callback is what Java reaches when that method runs
 * on a managed peer. A handler getter wraps that callback in a delegate on first use and caches it
 * in a static field. The Register attribute on each public member ties the Java name, the JNI
 * signature and the handler getter's name together, and values cross the boundary by converting
 * Java strings, arrays, lists and objects to managed ones and back.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/config/ViewerConfig", DoNotGenerateAcw=true)]
	public partial class ViewerConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Entry point Java calls with the raw JNI environment and object handle. It finds the
		/// managed peer for native__this with DoNotTransfer, so the caller's local reference is
		/// neither taken over nor released. It then reads the virtual property, so an override in a
		/// managed subclass supplies the answer.
		/// </summary>
		static bool n_IsUserBookmarksListEditingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsUserBookmarksListEditingEnabled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='isUserBookmarksListEditingEnabled' and count(parameter)=0]"
		[Register ("isUserBookmarksListEditingEnabled", "()Z", "GetIsUserBookmarksListEditingEnabledHandler")]
		public virtual unsafe bool IsUserBookmarksListEditingEnabled {
			// The getter goes straight to Java on every read and keeps no managed copy, so its
			// value always reflects the Java object's current state.
			get {
				// The id is the Java method name, a dot, then its JNI signature: ()Z means no
				// arguments and a boolean result. It must match the Register attribute above, or
				// the method cannot be found when it is looked up.
				const string __id = "isUserBookmarksListEditingEnabled.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI callback delegate only on the first request and returns the cached one
		/// afterwards. If two first requests race, each may build a delegate, and either works
		/// since both wrap the same static callback.
		/// </summary>
		static Delegate GetGetLayoutInDisplayCutoutModeHandler ()
		{
			if (cb_getLayoutInDisplayCutoutMode == null)
				cb_getLayoutInDisplayCutoutMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLayoutInDisplayCutoutMode);
			return cb_getLayoutInDisplayCutoutMode;
		}

		/// <summary>
		/// Returns the int unchanged, because a JNI int and a C# int have the same 32-bit width, so
		/// no conversion step is needed.
		/// </summary>
		static int n_GetLayoutInDisplayCutoutMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LayoutInDisplayCutoutMode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getLayoutInDisplayCutoutMode' and count(parameter)=0]"
		[Register ("getLayoutInDisplayCutoutMode", "()I", "GetGetLayoutInDisplayCutoutModeHandler")]
		public virtual unsafe int LayoutInDisplayCutoutMode {
			get {
				const string __id = "getLayoutInDisplayCutoutMode.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy cache pattern as the handler getter above; the delegate type Func&lt;IntPtr,
		/// IntPtr, int&gt; must match the n_ callback's parameters (environment, object) and its
		/// int result.
		/// </summary>
		static Delegate GetGetMaximumTabCountHandler ()
		{
			if (cb_getMaximumTabCount == null)
				cb_getMaximumTabCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaximumTabCount);
			return cb_getMaximumTabCount;
		}

		/// <summary>
		/// Reads the managed property rather than calling Java directly, so a subclass override of
		/// MaximumTabCount is what Java sees when it asks through this callback.
		/// </summary>
		static int n_GetMaximumTabCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaximumTabCount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getMaximumTabCount' and count(parameter)=0]"
		[Register ("getMaximumTabCount", "()I", "GetGetMaximumTabCountHandler")]
		public virtual unsafe int MaximumTabCount {
			get {
				// Every call reaches Java anew; the count is not cached on the managed side.
				const string __id = "getMaximumTabCount.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate's last type argument is IntPtr rather than string, because the callback
		/// hands Java a reference handle, not a managed string.
		/// </summary>
		static Delegate GetGetOpenUrlCachePathHandler ()
		{
			if (cb_getOpenUrlCachePath == null)
				cb_getOpenUrlCachePath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOpenUrlCachePath);
			return cb_getOpenUrlCachePath;
		}

		/// <summary>
		/// Converts the managed string result into a new Java string and returns its local
		/// reference for Java to use as the method's result.
		/// </summary>
		static IntPtr n_GetOpenUrlCachePath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.OpenUrlCachePath);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getOpenUrlCachePath' and count(parameter)=0]"
		[Register ("getOpenUrlCachePath", "()Ljava/lang/String;", "GetGetOpenUrlCachePathHandler")]
		public virtual unsafe string OpenUrlCachePath {
			get {
				const string __id = "getOpenUrlCachePath.()Ljava/lang/String;";
				// Java returns a local reference to a java.lang.String. With TransferLocalRef,
				// GetString takes ownership of that reference, copies the text into a managed
				// string and releases the reference, so the caller has nothing left to free.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPdfViewCtrlConfigHandler ()
		{
			if (cb_getPdfViewCtrlConfig == null)
				cb_getPdfViewCtrlConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPdfViewCtrlConfig);
			return cb_getPdfViewCtrlConfig;
		}

		/// <summary>
		/// Java expects an object reference back. ToLocalJniHandle produces a local reference to
		/// the Java object behind the returned managed wrapper.
		/// </summary>
		static IntPtr n_GetPdfViewCtrlConfig (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PdfViewCtrlConfig);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getPdfViewCtrlConfig' and count(parameter)=0]"
		[Register ("getPdfViewCtrlConfig", "()Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetGetPdfViewCtrlConfigHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig PdfViewCtrlConfig {
			get {
				const string __id = "getPdfViewCtrlConfig.()Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
				// GetObject turns the returned reference into a managed PDFViewCtrlConfig, reusing
				// an existing peer for that Java object where one is registered. TransferLocalRef
				// gives the wrapper ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetReflowOrientationHandler ()
		{
			if (cb_getReflowOrientation == null)
				cb_getReflowOrientation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetReflowOrientation);
			return cb_getReflowOrientation;
		}

		/// <summary>
		/// Passes the orientation through as a plain int; this binding does not map it to an enum.
		/// </summary>
		static int n_GetReflowOrientation (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReflowOrientation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getReflowOrientation' and count(parameter)=0]"
		[Register ("getReflowOrientation", "()I", "GetGetReflowOrientationHandler")]
		public virtual unsafe int ReflowOrientation {
			get {
				const string __id = "getReflowOrientation.()I";
				// Each read goes to Java, so changes made on the Java side show up here without
				// any refresh.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetSaveCopyExportPathHandler ()
		{
			if (cb_getSaveCopyExportPath == null)
				cb_getSaveCopyExportPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSaveCopyExportPath);
			return cb_getSaveCopyExportPath;
		}

		/// <summary>
		/// Like the other string callbacks, this wraps the managed path in a fresh Java string
		/// before returning its handle.
		/// </summary>
		static IntPtr n_GetSaveCopyExportPath (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SaveCopyExportPath);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getSaveCopyExportPath' and count(parameter)=0]"
		[Register ("getSaveCopyExportPath", "()Ljava/lang/String;", "GetGetSaveCopyExportPathHandler")]
		public virtual unsafe string SaveCopyExportPath {
			get {
				const string __id = "getSaveCopyExportPath.()Ljava/lang/String;";
				// The returned Java string reference is owned and released by GetString once its
				// text is copied.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetToolManagerBuilderHandler ()
		{
			if (cb_getToolManagerBuilder == null)
				cb_getToolManagerBuilder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToolManagerBuilder);
			return cb_getToolManagerBuilder;
		}

		/// <summary>
		/// Returns a local reference so the Java caller receives the builder object that the
		/// managed property yields.
		/// </summary>
		static IntPtr n_GetToolManagerBuilder (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ToolManagerBuilder);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getToolManagerBuilder' and count(parameter)=0]"
		[Register ("getToolManagerBuilder", "()Lcom/pdftron/pdf/config/ToolManagerBuilder;", "GetGetToolManagerBuilderHandler")]
		public virtual unsafe global::pdftron.PDF.Config.ToolManagerBuilder ToolManagerBuilder {
			get {
				const string __id = "getToolManagerBuilder.()Lcom/pdftron/pdf/config/ToolManagerBuilder;";
				// Wraps the Java ToolManagerBuilder that comes back; ownership of its local
				// reference passes to the wrapper through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolManagerBuilder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetToolManagerBuilderStyleResHandler ()
		{
			if (cb_getToolManagerBuilderStyleRes == null)
				cb_getToolManagerBuilderStyleRes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetToolManagerBuilderStyleRes);
			return cb_getToolManagerBuilderStyleRes;
		}

		/// <summary>
		/// The style resource value crosses JNI as a plain int.
		/// </summary>
		static int n_GetToolManagerBuilderStyleRes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ToolManagerBuilderStyleRes;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getToolManagerBuilderStyleRes' and count(parameter)=0]"
		[Register ("getToolManagerBuilderStyleRes", "()I", "GetGetToolManagerBuilderStyleResHandler")]
		public virtual unsafe int ToolManagerBuilderStyleRes {
			get {
				const string __id = "getToolManagerBuilderStyleRes.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetToolbarBuildersHandler ()
		{
			if (cb_getToolbarBuilders == null)
				cb_getToolbarBuilders = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToolbarBuilders);
			return cb_getToolbarBuilders;
		}

		/// <summary>
		/// JavaList.ToLocalJniHandle turns the managed IList into a java.util.List reference so
		/// Java can read the builders back.
		/// </summary>
		static IntPtr n_GetToolbarBuilders (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder>.ToLocalJniHandle (__this.ToolbarBuilders);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getToolbarBuilders' and count(parameter)=0]"
		[Register ("getToolbarBuilders", "()Ljava/util/List;", "GetGetToolbarBuildersHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder> ToolbarBuilders {
			// The JNI signature ()Ljava/util/List; carries no element type. The element type
			// AnnotationToolbarBuilder comes only from the generic argument on the next line, so
			// it must agree with what the Java list actually holds.
			get {
				const string __id = "getToolbarBuilders.()Ljava/util/List;";
				// FromJniHandle wraps the returned java.util.List as a managed IList and takes
				// ownership of the local reference.
				return global::Android.Runtime.JavaList<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetGetToolbarTitleHandler ()
		{
			if (cb_getToolbarTitle == null)
				cb_getToolbarTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToolbarTitle);
			return cb_getToolbarTitle;
		}

		static IntPtr n_GetToolbarTitle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToolbarTitle);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getToolbarTitle' and count(parameter)=0]"
		[Register ("getToolbarTitle", "()Ljava/lang/String;", "GetGetToolbarTitleHandler")]
		public virtual unsafe string ToolbarTitle {
			get {
				const string __id = "getToolbarTitle.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		static Delegate GetAnnotationsListEditingEnabledHandler ()
		{
			if (cb_annotationsListEditingEnabled == null)
				cb_annotationsListEditingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AnnotationsListEditingEnabled);
			return cb_annotationsListEditingEnabled;
		}

		/// <summary>
		/// Bound as a method, not a property, because the Java name has no get or is prefix. The
		/// callback therefore calls AnnotationsListEditingEnabled () rather than reading a
		/// property.
		/// </summary>
		static bool n_AnnotationsListEditingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AnnotationsListEditingEnabled ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='annotationsListEditingEnabled' and count(parameter)=0]"
		[Register ("annotationsListEditingEnabled", "()Z", "GetAnnotationsListEditingEnabledHandler")]
		public virtual unsafe bool AnnotationsListEditingEnabled ()
		{
			const string __id = "annotationsListEditingEnabled.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for describeContents, a member of the Parcelable contract this class implements
		/// together with WriteToParcel.
		/// </summary>
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			// The int that Java returns is passed through unchanged.
			const string __id = "describeContents.()I";
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetGetHideThumbnailFilterModesHandler ()
		{
			if (cb_getHideThumbnailFilterModes == null)
				cb_getHideThumbnailFilterModes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHideThumbnailFilterModes);
			return cb_getHideThumbnailFilterModes;
		}

		/// <summary>
		/// JNIEnv.NewArray copies the managed int[] into a new Java int array and returns its
		/// reference; later changes to the managed array do not reach that Java copy.
		/// </summary>
		static IntPtr n_GetHideThumbnailFilterModes (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetHideThumbnailFilterModes ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getHideThumbnailFilterModes' and count(parameter)=0]"
		[Register ("getHideThumbnailFilterModes", "()[I", "GetGetHideThumbnailFilterModesHandler")]
		public virtual unsafe int[] GetHideThumbnailFilterModes ()
		{
			const string __id = "getHideThumbnailFilterModes.()[I";
			// GetArray copies the Java int[] into a managed array of element type int. The cast is
			// needed because GetArray is typed as returning a general Array. TransferLocalRef
			// releases the Java reference after the copy.
			return (int[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

#pragma warning disable 0169
		static Delegate GetGetHideViewModeIdsHandler ()
		{
			if (cb_getHideViewModeIds == null)
				cb_getHideViewModeIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHideViewModeIds);
			return cb_getHideViewModeIds;
		}

		/// <summary>
		/// Same array round trip as the thumbnail filter modes: the managed int[] result is copied
		/// into a new Java array for the caller.
		/// </summary>
		static IntPtr n_GetHideViewModeIds (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetHideViewModeIds ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getHideViewModeIds' and count(parameter)=0]"
		[Register ("getHideViewModeIds", "()[I", "GetGetHideViewModeIdsHandler")]
		public virtual unsafe int[] GetHideViewModeIds ()
		{
			const string __id = "getHideViewModeIds.()[I";
			// Returns a managed copy of the Java int array; edits to it do not write back to the
			// Java object.
			return (int[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

#pragma warning disable 0169
		static Delegate GetGetToolbarsToHideHandler ()
		{
			if (cb_getToolbarsToHide == null)
				cb_getToolbarsToHide = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToolbarsToHide);
			return cb_getToolbarsToHide;
		}

		/// <summary>
		/// NewArray here builds a Java String array from the managed string[], one Java string per
		/// element.
		/// </summary>
		static IntPtr n_GetToolbarsToHide (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetToolbarsToHide ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='getToolbarsToHide' and count(parameter)=0]"
		[Register ("getToolbarsToHide", "()[Ljava/lang/String;", "GetGetToolbarsToHideHandler")]
		public virtual unsafe string[] GetToolbarsToHide ()
		{
			const string __id = "getToolbarsToHide.()[Ljava/lang/String;";
			// Passing typeof (string) makes GetArray convert each Java string element into a
			// managed string while copying.
			return (string[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
		}

#pragma warning disable 0169
		static Delegate GetSkipReadOnlyCheckHandler ()
		{
			if (cb_skipReadOnlyCheck == null)
				cb_skipReadOnlyCheck = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SkipReadOnlyCheck);
			return cb_skipReadOnlyCheck;
		}

		/// <summary>
		/// Bound as a method because the Java name skipReadOnlyCheck has no get or is prefix.
		/// </summary>
		static bool n_SkipReadOnlyCheck (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SkipReadOnlyCheck ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='skipReadOnlyCheck' and count(parameter)=0]"
		[Register ("skipReadOnlyCheck", "()Z", "GetSkipReadOnlyCheckHandler")]
		public virtual unsafe bool SkipReadOnlyCheck ()
		{
			const string __id = "skipReadOnlyCheck.()Z";
			// ()Z: a boolean result, read through InvokeVirtualBooleanMethod.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type is Action, not Func, because writeToParcel returns void. Its four
		/// parameters are environment, object, parcel handle and flags.
		/// </summary>
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Wraps both the target object and the incoming parcel without taking ownership of their
		/// references. It casts the raw int to ParcelableWriteFlags, so flag bits with no named
		/// value pass through unchanged.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_parcel, int native_i)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var parcel = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_parcel, JniHandleOwnership.DoNotTransfer);
			var i = (global::Android.OS.ParcelableWriteFlags) native_i;
			__this.WriteToParcel (parcel, i);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel parcel, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags i)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				// Two argument slots, in the order of the Java signature (Landroid/os/Parcel;I):
				// the parcel reference first, then the int flags. They are stack allocated, so no
				// heap memory outlives the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is sent to Java as a null reference (IntPtr.Zero) rather than
				// raising a managed error here.
				__args [0] = new JniArgumentValue ((parcel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
				__args [1] = new JniArgumentValue ((int) i);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the parcel wrapper reachable until the Java call returns. Otherwise it
				// could be collected, and its handle released, while Java still uses the raw
				// handle copied into __args.
				GC.KeepAlive (parcel);
			}
		}

		/// <summary>
		/// The JNI member table for the Java class com/pdftron/pdf/config/ViewerConfig, created
		/// once when this type is initialized. Every method-id string above is looked up through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/config/ViewerConfig", typeof (ViewerConfig));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/class[@name='Builder']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/config/ViewerConfig$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {

			/// <summary>
			/// The raw handle of the Java class that _members refers to. It is declared new to hide
			/// the member with the same name inherited from the base type.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Tells the runtime which member table to use for calls on this type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType report the Java class and managed type this binding
			/// stands for. The runtime compares them with the object's actual type when it
			/// dispatches calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when wrapping a Java object that already exists. transfer says whether the new
			/// wrapper takes over the given reference or leaves it to the caller.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/class[@name='Builder']/constructor[@name='ViewerConfig.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a handle is already set, the Java object already exists, for instance when
				// the object is being created from the Java side. Creating a second one would
				// orphan it, so the constructor stops here.
				if (Handle != IntPtr.Zero)
					return;

				const string __id = "()V";

				// The order matters. StartCreateInstance creates the Java instance for the actual
				// managed type, and SetHandle binds it to this wrapper and takes over the local
				// reference. Only then does FinishCreateInstance complete construction, so any
				// Java callback during that step already finds this peer.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ViewerConfig']/class[@name='Builder']/method[@name='addToolbarBuilder' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.widget.toolbar.builder.AnnotationToolbarBuilder']]"
			[Register ("addToolbarBuilder", "(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;", "GetAddToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler")]
			public virtual unsafe global::pdftron.PDF.Config.ViewerConfig.Builder AddToolbarBuilder (global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder builderToAdd)
			{
				// The signature takes one AnnotationToolbarBuilder and returns a
				// ViewerConfig$Builder, which lets calls be chained.
				const string __id = "addToolbarBuilder.(Lcom/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder;)Lcom/pdftron/pdf/config/ViewerConfig$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null builderToAdd is passed to Java as a null reference; how Java treats
					// it is up to the Java method.
					__args [0] = new JniArgumentValue ((builderToAdd == null) ? IntPtr.Zero : builderToAdd.Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps whatever builder Java returns. If Java returns this same object,
					// GetObject finds the existing peer, so the chain continues on the same
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps builderToAdd alive until Java has finished with the raw handle copied
					// into the argument slot.
					GC.KeepAlive (builderToAdd);
				}
			}

			/// <summary>
			/// Static cache for the callback delegate below; it stays null until its handler getter
			/// first runs.
			/// </summary>
			static Delegate cb_addToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate type's three IntPtr inputs are environment, object and the argument
			/// handle, and its IntPtr result is the returned builder reference.
			/// </summary>
			static Delegate GetAddToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_Handler ()
			{
				if (cb_addToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ == null)
					cb_addToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_);
				return cb_addToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_;
			}

			/// <summary>
			/// Wraps the incoming argument without taking ownership. It then calls the virtual
			/// AddToolbarBuilder, so a managed override runs, and hands Java a local reference to
			/// the builder it returns.
			/// </summary>
			static IntPtr n_AddToolbarBuilder_Lcom_pdftron_pdf_widget_toolbar_builder_AnnotationToolbarBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_builderToAdd)
			{
				global::pdftron.PDF.Config.ViewerConfig.Builder __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ViewerConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder builderToAdd = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder> (native_builderToAdd, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AddToolbarBuilder (builderToAdd));
			}
#pragma warning restore 0169

			/// <summary>
			/// Static delegate slots of the same kind as cb_addToolbarBuilder_…: one per Java
			/// builder method, named after that method and its parameter signature. Each starts
			/// null.
			/// </summary>
			static Delegate cb_annotationsListEditingEnabled_Z;

			static Delegate cb_autoHideToolbarEnabled_Z;

			static Delegate cb_bottomBarBuilder_Lcom_pdftron_pdf_widget_bottombar_builder_BottomBarBuilder_;

			static Delegate cb_build;

			static Delegate cb_conversionCachePath_Ljava_lang_String_;

			static Delegate cb_conversionOptions_Ljava_lang_String_;

			static Delegate cb_documentEditingEnabled_Z;

			static Delegate cb_fullscreenModeEnabled_Z;

			static Delegate cb_hideThumbnailFilterModes_arrayLcom_pdftron_pdf_controls_ThumbnailsViewFragment_FilterModes_;

			static Delegate cb_hideToolbars_arrayLjava_lang_String_;

			static Delegate cb_hideViewModeItems_arrayLcom_pdftron_pdf_dialog_ViewModePickerDialogFragment_ViewModePickerItems_;

			static Delegate cb_imageInReflowEnabled_Z;

			static Delegate cb_initialToolbarTag_Ljava_lang_String_;

			static Delegate cb_layoutInDisplayCutoutMode_I;

			static Delegate cb_longPressQuickMenuEnabled_Z;

			static Delegate cb_maximumTabCount_I;

			static Delegate cb_multiTabEnabled_Z;

			static Delegate cb_navigationListAsSheetOnLargeDevice_Z;

			static Delegate cb_openUrlCachePath_Ljava_lang_String_;

			static Delegate cb_pageStackEnabled_Z;

			static Delegate cb_pdfViewCtrlConfig_Lcom_pdftron_pdf_config_PDFViewCtrlConfig_;

			static Delegate cb_permanentToolbars_Z;

			static Delegate cb_permanentTopToolbar_Z;

			static Delegate cb_reflowOrientation_I;

			static Delegate cb_rememberLastUsedTool_Z;

			static Delegate cb_rememberLastUsedToolbar_Z;

			static Delegate cb_restrictDownloadUsage_Z;

			static Delegate cb_rightToLeftModeEnabled_Z;

			static Delegate cb_saveCopyExportPath_Ljava_lang_String_;

			static Delegate cb_setInitialToolbarTag_Ljava_lang_String_;

			static Delegate cb_setToolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_;

			static Delegate cb_showAnnotationToolbarOption_Z;

			static Delegate cb_showAnnotationsList_Z;

			static Delegate cb_showAppBar_Z;

			static Delegate cb_showBookmarksView_Z;

			static Delegate cb_showBottomNavBar_Z;

			static Delegate cb_showBottomToolbar_Z;

			static Delegate cb_showCloseTabOption_Z;

			static Delegate cb_showCropOption_Z;

			static Delegate cb_showDocumentSettingsOption_Z;

			static Delegate cb_showDocumentSlider_Z;

			static Delegate cb_showEditMenuOption_Z;

			static Delegate cb_showEditPagesOption_Z;

			static Delegate cb_showFileAttachmentOption_Z;

			static Delegate cb_showFillAndSignToolbarOption_Z;

			static Delegate cb_showFormToolbarOption_Z;

			static Delegate cb_showOpenFileOption_Z;

			static Delegate cb_showOpenUrlOption_Z;

			static Delegate cb_showOutlineList_Z;

			static Delegate cb_showPageNumberIndicator_Z;

			static Delegate cb_showPrintOption_Z;

			static Delegate cb_showQuickNavigationButton_Z;

			static Delegate cb_showReflowOption_Z;

			static Delegate cb_showRightToLeftOption_Z;

			static Delegate cb_showSaveCopyOption_Z;

			static Delegate cb_showSearchView_Z;

			static Delegate cb_showShareOption_Z;

			static Delegate cb_showThumbnailView_Z;

			static Delegate cb_showToolbarSwitcher_Z;

			static Delegate cb_showTopToolbar_Z;

			static Delegate cb_showUserBookmarksList_Z;

			static Delegate cb_showViewLayersToolbarOption_Z;

			static Delegate cb_skipReadOnlyCheck_Z;

			static Delegate cb_thumbnailViewEditingEnabled_Z;

			static Delegate cb_toolManagerBuilder_Lcom_pdftron_pdf_config_ToolManagerBuilder_;

			static Delegate cb_toolManagerBuilderStyleRes_I;

			static Delegate cb_toolbarTitle_Ljava_lang_String_;

			static Delegate cb_useCompactViewer_Z;

			static Delegate cb_useStandardLibrary_Z;

			static Delegate cb_useSupportActionBar_Z;

			static Delegate cb_userBookmarkCreationEnabled_Z;

			static Delegate cb_userBookmarksListEditingEnabled_Z;
		}
	}
}
