/*
 * Models a single-case refusal reason for access commands as a value type whose only state is an
 * integer case tag. Every comparison, equality and hash member reads that tag alone and ignores
 * any comparer passed in, so all values built through InvalidRange are interchangeable. Text for
 * ToString and the debugger comes from FSharp.Core %A structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

public static partial class CommandModule
{
    /// <summary>
    /// Why an access command was refused: InvalidRange when the span a command sets ends before it
    /// begins. Equality, hashing and ordering depend on the case tag only.
    /// </summary>
    [Serializable]
    [Struct]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct ExecutionError : IEquatable<ExecutionError>, IStructuralEquatable, IComparable<ExecutionError>, IComparable, IStructuralComparable
    {
        public static class Tags
        {
            public const int InvalidRange = 0;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so outside code gets values only through InvalidRange. Because this is a
        /// struct, default(ExecutionError) also has tag 0 and therefore equals InvalidRange.
        /// </summary>
        internal ExecutionError(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExecutionError InvalidRange => new(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, ExecutionError>("%+A")).Invoke(this);

        public int CompareTo(ExecutionError obj) => _tag.CompareTo(obj._tag);

        /// <summary>
        /// This is an unboxing cast, so a null or non-ExecutionError argument throws instead of
        /// returning a result.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ExecutionError)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((ExecutionError)obj);

        /// <summary>
        /// The tag itself is the hash, which keeps hashing consistent with Equals comparing only
        /// tags. The comparer is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => _tag;

        public bool Equals(ExecutionError obj, IEqualityComparer comp) => _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is ExecutionError other && Equals(other, comp);

        public bool Equals(ExecutionError obj) => _tag == obj._tag;

        public override bool Equals(object obj) => obj is ExecutionError other && Equals(other);
    }
}
