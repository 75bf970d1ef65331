using System;

internal delegate bool _JniMarshal_PPLII_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2);
/// <summary>
/// Entries are sorted by ordinal name, where the underscore sorts after every letter, so a
/// signature that continues past a shared prefix comes before the shorter one: PPLILI_V precedes
/// PPLIL_F.
/// </summary>
internal delegate void _JniMarshal_PPLILI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, int p3);
internal delegate void _JniMarshal_PPLILLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, IntPtr p3, int p4);
internal delegate void _JniMarshal_PPLILZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, bool p3);
/// <summary>
/// Return types vary independently of the arguments: the next five delegates share the argument
/// list L, I, L and differ only in returning float, int, IntPtr, void or bool.
/// </summary>
internal delegate float _JniMarshal_PPLIL_F (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
internal delegate int _JniMarshal_PPLIL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
/// <summary>
/// An L return is an IntPtr holding a JNI object reference rather than a managed object.
/// </summary>
internal delegate IntPtr _JniMarshal_PPLIL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
internal delegate void _JniMarshal_PPLIL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
internal delegate bool _JniMarshal_PPLIL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2);
/// <summary>
/// Seven arguments decoded letter by letter from LIZILLI: IntPtr, int, bool, int, IntPtr, IntPtr,
/// int.
/// </summary>
internal delegate void _JniMarshal_PPLIZILLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, bool p2, int p3, IntPtr p4, IntPtr p5, int p6);
internal delegate void _JniMarshal_PPLIZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, bool p2);
internal delegate float _JniMarshal_PPLI_F (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate int _JniMarshal_PPLI_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate IntPtr _JniMarshal_PPLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate bool _JniMarshal_PPLI_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate bool _JniMarshal_PPLLFF_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, float p2, float p3);
internal delegate void _JniMarshal_PPLLII_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, int p3);
/// <summary>
/// J is the JNI code for a Java long, so p3 here is a 64-bit long.
/// </summary>
internal delegate void _JniMarshal_PPLLIJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, long p3);
internal delegate void _JniMarshal_PPLLILL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3, IntPtr p4);
internal delegate void _JniMarshal_PPLLILZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3, bool p4);
internal delegate void _JniMarshal_PPLLIZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, bool p3);
internal delegate void _JniMarshal_PPLLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2);
internal delegate IntPtr _JniMarshal_PPLLLIF_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, int p3, float p4);
internal delegate void _JniMarshal_PPLLLII_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, int p3, int p4);
internal delegate IntPtr _JniMarshal_PPLLLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, int p3);
internal delegate void _JniMarshal_PPLLLLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, int p4);
internal delegate IntPtr _JniMarshal_PPLLLLLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4, int p5);
internal delegate IntPtr _JniMarshal_PPLLLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
internal delegate void _JniMarshal_PPLLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
internal delegate int _JniMarshal_PPLLLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
internal delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
/// <summary>
/// Eight arguments: three object references, then five booleans from the five Z letters.
/// </summary>
internal delegate void _JniMarshal_PPLLLZZZZZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, bool p3, bool p4, bool p5, bool p6, bool p7);
internal delegate int _JniMarshal_PPLLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate IntPtr _JniMarshal_PPLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate bool _JniMarshal_PPLLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate void _JniMarshal_PPLLZL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2, IntPtr p3);
internal delegate IntPtr _JniMarshal_PPLLZ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2);
internal delegate int _JniMarshal_PPLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate bool _JniMarshal_PPLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate void _JniMarshal_PPLZL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, IntPtr p2);
internal delegate void _JniMarshal_PPLZZZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, bool p2, bool p3);
internal delegate IntPtr _JniMarshal_PPLZZ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, bool p2);
internal delegate IntPtr _JniMarshal_PPLZ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1);
internal delegate void _JniMarshal_PPLZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1);
/// <summary>
/// Once the argument letters shrink to a single L, only the return letter tells these five apart.
/// </summary>
internal delegate float _JniMarshal_PPL_F (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// Names that start PPZ take a bool as the first Java argument instead of an object reference; here
/// it is followed by four floats and an IntPtr.
/// </summary>
internal delegate void _JniMarshal_PPZFFFFL_V (IntPtr jnienv, IntPtr klass, bool p0, float p1, float p2, float p3, float p4, IntPtr p5);
internal delegate void _JniMarshal_PPZIIII_V (IntPtr jnienv, IntPtr klass, bool p0, int p1, int p2, int p3, int p4);
internal delegate void _JniMarshal_PPZII_V (IntPtr jnienv, IntPtr klass, bool p0, int p1, int p2);
internal delegate void _JniMarshal_PPZIL_V (IntPtr jnienv, IntPtr klass, bool p0, int p1, IntPtr p2);
internal delegate void _JniMarshal_PPZI_V (IntPtr jnienv, IntPtr klass, bool p0, int p1);
internal delegate IntPtr _JniMarshal_PPZL_L (IntPtr jnienv, IntPtr klass, bool p0, IntPtr p1);
internal delegate void _JniMarshal_PPZL_V (IntPtr jnienv, IntPtr klass, bool p0, IntPtr p1);
internal delegate void _JniMarshal_PPZZZZ_V (IntPtr jnienv, IntPtr klass, bool p0, bool p1, bool p2, bool p3);
internal delegate void _JniMarshal_PPZZZ_V (IntPtr jnienv, IntPtr klass, bool p0, bool p1, bool p2);
internal delegate void _JniMarshal_PPZZ_V (IntPtr jnienv, IntPtr klass, bool p0, bool p1);
internal delegate int _JniMarshal_PPZ_I (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate IntPtr _JniMarshal_PPZ_L (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate bool _JniMarshal_PPZ_Z (IntPtr jnienv, IntPtr klass, bool p0);
/// <summary>
/// With nothing between PP and the underscore, these take only the JNIEnv and class pointers, so
/// they fit Java methods with no arguments; the C and D return codes appear only in this group.
/// </summary>
internal delegate char _JniMarshal_PP_C (IntPtr jnienv, IntPtr klass);
internal delegate double _JniMarshal_PP_D (IntPtr jnienv, IntPtr klass);
internal delegate float _JniMarshal_PP_F (IntPtr jnienv, IntPtr klass);
internal delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
internal delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
/// <summary>
/// This shape matches the JNI signature ()V, as on onDialogDismiss or onToolbarStateUpdated.
/// </summary>
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
internal delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
