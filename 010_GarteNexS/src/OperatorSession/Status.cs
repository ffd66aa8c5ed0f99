/*
 * Wraps a status name string as a single-case F# union value, so statuses are told apart only by
 * their exact name. Ordering uses ordinal string comparison, and equality uses ordinal,
 * case-sensitive string equality. As a result, "Break" and "break" are distinct values, and they
 * sort by character code with uppercase first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.OperatorSession
{
    /// <summary>
    /// An operator's status (such as available or on a break), by its name. The operator asks for
    /// one, or one is proposed to the operator; its users only compare, order and hash it.
    /// </summary>
    [Serializable]
    [Struct]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct Status : IEquatable<Status>, IStructuralEquatable, IComparable<Status>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Not checked for null or emptiness. A default Status holds null, which equality treats as
        /// equal only to another null name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Status))]
        [DebuggerNonUserCode]
        internal Status(string item)
        {
            this.item = item;
        }

        /// <summary>
        /// The internal constructor makes this the only way to build a Status from outside the
        /// assembly; it stores the string as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Status NewStatus(string item)
        {
            return new Status(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }

        /// <summary>
        /// Always 0, since Status has a single case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return 0; }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the type, which shows this text without quotes in
        /// the debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Status, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Status, string>, Unit, string, string, Status>("%+A")).Invoke(this);
        }

        public int CompareTo(Status obj)
        {
            // Ordinal comparison orders by UTF-16 code units. A null name sorts before any
            // non-null one, and two nulls compare equal.
            return string.CompareOrdinal(this.item, obj.item);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((Status)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer argument plays no part: ordering is the same ordinal comparison as the
            // typed overload. The cast throws for a null argument or one of another type.
            return string.CompareOrdinal(this.item, ((Status)obj).item);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // With num fixed at 0 both shift terms vanish, so the hash is the constant plus the
            // name's hash under comp.
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.item) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Status obj, IEqualityComparer comp)
        {
            // comp is not consulted here either; equality is exact ordinal string equality.
            return string.Equals(this.item, obj.item);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is Status other && this.Equals(other, comp);
        }

        public bool Equals(Status obj)
        {
            return string.Equals(this.item, obj.item);
        }

        public override bool Equals(object obj)
        {
            return obj is Status other && this.Equals(other);
        }
    }
}
