/*
 * Models a two-case value for each element type T0: an Operator case carrying one T0 item, and a
 * payload-free System case held as one shared instance. Callers build values through NewOperator
 * or the System property and branch on Tag, IsOperator or IsSystem, or by testing for the Operator
 * subclass and reading Item. Equality, ordering and hashing first distinguish the case (Operator
 * is 0, System is 1) and only then look at the carried item through F# generic comparison and
 * hashing. ToString and the debugger display both go through F# structured printf formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarteNex.T.Smpp

{
    [Serializable]
    [StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class InformOrigin<T0> : IEquatable<InformOrigin<T0>>, IStructuralEquatable, IComparable<InformOrigin<T0>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly InformOrigin<T0> _unique_System = new _System();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InformOrigin<>))]
        [DebuggerNonUserCode]
        internal InformOrigin() { }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static InformOrigin<T0> NewOperator(T0 item)
        {
            // Each call allocates a new Operator, so two Operators with equal items are equal by
            // Equals but not by reference.
            return new Operator(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOperator
        {
            [DebuggerNonUserCode]
            get
            {
                return this is Operator;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static InformOrigin<T0> System
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_System;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSystem
        {
            [DebuggerNonUserCode]
            get
            {
                return this is _System;
            }
        }


        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Any value that is not _System reports 0, which matches the Operator case index;
                // the comparison and equality methods below use the same 0/1 mapping.
                return (this is _System) ? 1 : 0;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Used by the DebuggerDisplay attribute, so debugger windows show the F# %A rendering
            // of the value rather than the type name.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InformOrigin<T0>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InformOrigin<T0>, string>, Unit, string, string, InformOrigin<T0>>("%+A")).Invoke(this);
        }

        public int CompareTo(InformOrigin<T0> obj)
        {
            // A null argument sorts before any value: a non-null instance compared with null
            // returns 1.
            if (this == null)
            { return (obj == null) ? 0 : -1; }
            else
                if (obj == null)
            { return 1; }
            else
            {
                var compare = (this is _System) ? (1) : (0);
                var other_compare = (obj is _System) ? (1) : (0);
                if (compare == other_compare)
                {
                    if (this is Operator)
                    {
                        // Reaching here means both tags are 0 and this is Operator, so obj is also
                        // an Operator and the cast holds.
                        var uc = (Operator)this;
                        var oth_uc = (Operator)obj;
                        // The items are ordered with F# generic comparison, so T0 must support it
                        // at run time, or that call reports the failure.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, uc.item, oth_uc.item);
                    }
                    else
                    {
                        // Both values are System, which has no payload, so they compare as equal.
                        return 0;
                    }
                }
                else
                {
                    // The tags differ, so the result is the tag difference: Operator against
                    // System gives 0 - 1 = -1 and System against Operator gives 1, which places
                    // every Operator before System.
                    return compare - other_compare;
                }
            }
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and gives 1; an argument of another type makes the
            // cast throw.
            return CompareTo((InformOrigin<T0>)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var objTyped = (InformOrigin<T0>)obj;
            if (this == null)
            { return (objTyped == null) ? 0 : -1; }
            else
                if (objTyped == null)
            { return 1; }
            else
            {
                var compare = (this is _System) ? (1) : (0);
                var other_compare = (objTyped is _System) ? (1) : (0);
                if (compare == other_compare)
                {
                    if (this is Operator)
                    {
                        var uc = (Operator)this;
                        var oth_uc = (Operator)objTyped;
                        // Same ordering as the typed overload, but the item comparison uses the
                        // supplied comparer instead of the default generic comparer.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, uc.item, oth_uc.item);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return compare - other_compare;
                }
            }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            if (this == null) { return hash; }

            if (this is Operator)
            {
                var uc = (Operator)this;
                hash = 0;
                // With hash fixed at 0, the shift terms add nothing, so the result is -1640531527
                // plus the item's hash under comp.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, uc.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            else
            {
                // A System value has no payload and hashes to its tag, 1.
                return ((int)this.Tag);
            }
        }

        public sealed override int GetHashCode()
        {
            // The parameterless hash uses the F# generic equality comparer, which matches how
            // Equals(object) compares items.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(InformOrigin<T0> obj, IEqualityComparer comp)
        {
            if (this == null) { return obj == null; }
            if (obj == null) { return false; }
            var obj_ = obj;
            var compare = (this is _System) ? (1) : (0);
            var oth_compare = (obj_ is _System) ? (1) : (0);
            if (compare == oth_compare)
            {
                if (this is Operator)
                {
                    var uc = (Operator)this;
                    var oth_uc = (Operator)obj_;
                    // Item equality follows the supplied comparer, so how special values such as
                    // floating-point NaN compare depends on which comparer the caller passes.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, uc.item, oth_uc.item);
                }
                else
                {
                    // Two System values are always equal.
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Objects of any other type, and null, give false here instead of an exception.
            return ((obj is InformOrigin<T0>) ? (Equals((InformOrigin<T0>)obj, comp)) : (false));
        }

        public bool Equals(InformOrigin<T0> obj)
        {
            if (this == null)
            { return obj == null; }
            else
                if (obj == null)
            { return false; }
            else
            {
                var compare = (this is _System) ? (1) : (0);
                var oth_compare = (obj is _System) ? (1) : (0);
                if (compare == oth_compare)
                {
                    if (this is Operator)
                    {
                        var uc = (Operator)this;
                        var oth_uc = (Operator)obj;
                        // The ER form of F# generic equality treats NaN as equal to itself, so an
                        // Operator holding NaN equals itself and remains findable in hashed
                        // collections.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(uc.item, oth_uc.item);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Checks the type before casting, so comparing with an unrelated object returns false.
            return ((obj is InformOrigin<T0>) ? (Equals((InformOrigin<T0>)obj)) : (false));
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(InformOrigin<>.OperatorDebugTypeProxy))]
        public class Operator : InformOrigin<T0>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T0 item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InformOrigin<>))]
            [DebuggerNonUserCode]
            internal Operator(T0 item) { this.item = item; }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T0 Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(InformOrigin<>.SystemDebugTypeProxy))]
        internal class _System : InformOrigin<T0>
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InformOrigin<>))]
            [DebuggerNonUserCode]
            internal _System() : base() { }
        }
        [SpecialName]
        internal class OperatorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Operator _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InformOrigin<>))]
            [DebuggerNonUserCode]
            public OperatorDebugTypeProxy(Operator obj) { _obj = obj; }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T0 Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
        [SpecialName]
        internal class SystemDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _System _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InformOrigin<>))]
            [DebuggerNonUserCode]
            public SystemDebugTypeProxy(_System obj) { _obj = obj; }
        }
    }
}
