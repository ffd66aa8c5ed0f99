/*
 * Defines the four reasons a command on a conversation can be refused, as a value type that holds
 * only a case number. Each case is made by a static property that wraps its number in a new
 * struct, and is tested by an Is property that compares that number. Equality, hashing and
 * ordering use the number alone, and text comes from FSharp.Core's %A printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Command
{
    /// <summary>
    /// Why a command on a conversation was refused: opening one that is open, acting on one that is
    /// closed, assigning an operator who is on it already, or revoking one who is not.
    /// </summary>
    [Serializable]
    [Struct]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct ExecutionError : IEquatable<ExecutionError>, IStructuralEquatable, IComparable<ExecutionError>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These are the case numbers that Tag exposes. They must match the numbers the case
        /// properties pass to the constructor and the numbers the Is properties test.
        /// </summary>
        public static class Tags
        {
            public const int AlreadyOpen = 0;
            public const int Closed = 1;
            public const int OperatorAlreadyAssigned = 2;
            public const int OperatorNotAssigned = 3;
        }

        /// <summary>
        /// This is the only field. default(ExecutionError) holds 0 here, so it reads as
        /// AlreadyOpen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets values only from the four
        /// case properties or default. It does not check that the number is in range.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExecutionError))]
        [DebuggerNonUserCode]
        internal ExecutionError(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Each read builds a fresh value, but two reads are still equal because equality compares
        /// only the number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExecutionError AlreadyOpen => new(0);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAlreadyOpen => _tag == 0;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ExecutionError Closed => new(1);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsClosed => _tag == 1;

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ExecutionError OperatorAlreadyAssigned => new(2);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOperatorAlreadyAssigned => _tag == 2;

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ExecutionError OperatorNotAssigned => new(3);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOperatorNotAssigned => _tag == 3;

        /// <summary>
        /// The DebuggerDisplay attribute on the struct calls this. The nq in that attribute drops
        /// the quotes around the returned text.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// %A prints the union case by its name, so the text shows names, not numbers.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExecutionError, string>, Unit, string, string, ExecutionError>("%+A")).Invoke(this);

        /// <summary>
        /// Cases order by their number; no case carries data.
        /// </summary>
        public int CompareTo(ExecutionError obj) => _tag - obj._tag;

        /// <summary>
        /// The typed overload subtracts case numbers. For example, Closed against
        /// OperatorNotAssigned gives 1 - 3 = -2, so only the sign carries meaning. Unboxing a null
        /// argument throws NullReferenceException, and an argument of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ExecutionError)obj);

        /// <summary>
        /// The comparer is ignored, since no case carries data for it to compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((ExecutionError)obj);

        /// <summary>
        /// The hash is the case number itself, 0 to 3, whatever comparer is passed.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        /// <summary>
        /// This goes through the comparer overload, so both hash methods give the same number.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(ExecutionError obj, IEqualityComparer comp) => _tag == obj._tag;

        /// <summary>
        /// An argument that is null or of another type gives false here, whereas CompareTo(object)
        /// throws in that case.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is ExecutionError other && Equals(other, comp);

        public bool Equals(ExecutionError obj) => _tag == obj._tag;

        public override bool Equals(object obj) => obj is ExecutionError other && Equals(other);
    }
}
