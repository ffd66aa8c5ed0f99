using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace Defaults
{
    static class SharedBuilders
    {
        /// <summary>
        /// Hidden from debugger variable windows. The field is readonly, so this one instance is
        /// created during the type's static initialization and is never replaced.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Builders.Builder DefaultBuilder = new Builders.Builder();
        /// <summary>
        /// Starts at zero, and this class never changes it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Version;
    }
}

namespace GarteNex.Platform.Domain
{
    /// <summary>
    /// The [voption] builder allows 'voption' types to be used from computation
    /// expressions.
    /// <para>&#160;</para>
    /// 
    /// Typically there is only one value of type voption.Builder, called voption, and it is automatically in scope
    /// in all F# code.
    /// <para>&#160;</para>
    /// 
    /// Example
    /// <code>
    /// let f (x:int) : voption&lt;int&gt; = voption { return (x + 1) }
    /// let teee = voption { let! x = f 1 in return! f (2 + x) }
    /// </code>
    /// <para>
    /// &#160;
    /// </para>
    /// </summary>
    [AutoOpen]
    public static class VOptionBuilder
    {
        /// <summary>
        /// Reads the static field on every access, so each use of voption returns that same stored
        /// builder and allocates nothing new.
        /// </summary>
        public static Builders.Builder voption => Defaults.BuilderHolder.DefaultBuilder;
    }
}
