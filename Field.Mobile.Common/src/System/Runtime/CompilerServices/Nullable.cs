#if !NET45
using System;
using EmbeddedAttribute = Microsoft.CodeAnalysis.EmbeddedAttribute;

namespace System.Runtime.CompilerServices {
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple=false, Inherited=false)]
    internal sealed class NullableAttribute : Attribute {
        public readonly byte[] NullableFlags;
        public NullableAttribute(byte flag) => NullableFlags = new byte[]{flag};
        public NullableAttribute(byte[] flags) => NullableFlags = flags;
    }
}

namespace Microsoft.CodeAnalysis {
    internal sealed class EmbeddedAttribute : System.Attribute {}
}
#endif
