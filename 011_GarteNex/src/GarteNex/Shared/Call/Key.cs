/*
 * Closed union keying a call, with two cases: PortSipSession, wrapping a PortSipSessionKey, and
 * Foo, wrapping a Never. The abstract base holds an integer tag that each nested case's
 * constructor sets. The Is properties, Tag, and all comparison, hashing and equality read that tag
 * and then cast to the matching case to reach its item. Outside this assembly, values come only
 * from the static New factories. Equals and GetHashCode are sealed, so both cases share one
 * definition of equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Shared.Call
{
    /// <summary>
    /// The key of a call. Only PortSipSession calls exist; Foo carries Never, so no value of it can be
    /// made (KeyModule.asString relies on that).
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Key : IEquatable<Key>, IStructuralEquatable, IComparable<Key>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag numbers of the cases. They match the values that PortSipSession (0) and Foo (1) pass
        /// to the base constructor and that IsPortSipSession and IsFoo test.
        /// </summary>
        public static class Tags
        {
            public const int PortSipSession = 0;
            public const int Foo = 1;
        }

        /// <summary>
        /// Case discriminator, fixed at construction; every switch below reads it to choose the
        /// cast.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Key))]
        [DebuggerNonUserCode]
        internal Key(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Key NewPortSipSession(PortSipSessionKey item)
        {
            return new PortSipSession(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPortSipSession
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Key NewFoo(Never item)
        {
            return new Foo(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFoo
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay attributes on Key and on both cases, which call it by
            // name.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Renders the value with FSharp.Core's structured %+A formatting.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, Key>("%+A")).Invoke(this);
        }

        public int CompareTo(Key obj)
        {
            // Boxes obj and uses GenericComparer, so typed and structural ordering agree.
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A non-Key object makes the cast throw. A null passes through as a null Key, and the
            // overload below then returns 1 for it.
            return this.CompareTo((Key)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Key other = (Key)obj;
            // An instance call always has a non-null this, so in practice only other's nullness
            // matters.
            if (this != null)
            {
                if (other != null)
                {
                    if (this._tag != other._tag)
                    {
                        // Example: a PortSipSession (tag 0) against a Foo (tag 1) gives 0 - 1 =
                        // -1, so PortSipSession sorts first and neither payload is read.
                        return this._tag - other._tag;
                    }
                    switch (this.Tag)
                    {
                        case 0:
                            // Both sides carry tag 0 here, so both casts succeed; comp is passed
                            // on to the PortSipSessionKey comparison.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PortSipSessionKey>(comp, ((PortSipSession)this).item, ((PortSipSession)other).item);
                        default:
                            // Any tag other than 0 lands here and is cast to Foo.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Never>(comp, ((Foo)this).item, ((Foo)other).item);
                    }
                }
                // A non-null key sorts after null.
                return 1;
            }
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                switch (this.Tag)
                {
                    case 0:
                        // For tag 0, (0 << 6) + (0 >> 2) is 0, so the hash is -1640531527 plus the
                        // item's hash.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PortSipSessionKey>(comp, ((PortSipSession)this).item) + ((0 << 6) + (0 >> 2)));
                    default:
                        // For tag 1, (1 << 6) + (1 >> 2) is 64 + 0, so a Foo hash sits 64 above a
                        // PortSipSession hash whose item hash is the same.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Never>(comp, ((Foo)this).item) + ((1 << 6) + (1 >> 2)));
                }
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed, so a case cannot change hashing; it uses FSharp.Core's
            // GenericEqualityComparer.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Key obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                Key other = obj;
                // Different tags are unequal at once, so payloads are only compared within one
                // case; a null obj gives false.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PortSipSessionKey>(comp, ((PortSipSession)this).item, ((PortSipSession)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Never>(comp, ((Foo)this).item, ((Foo)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // as turns a null or non-Key obj into null, which yields false instead of an
            // exception.
            Key other = obj as Key;
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(Key obj)
        {
            if (this != null)
            {
                Key other = obj;
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // Uses FSharp.Core's equivalence-relation equality on the
                            // PortSipSessionKey, with no external comparer.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PortSipSessionKey>(((PortSipSession)this).item, ((PortSipSession)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Never>(((Foo)this).item, ((Foo)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed, like GetHashCode, so equality and hashing stay consistent across both cases.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Key other = obj as Key;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Tag-0 case. Its constructor passes 0 to the base, which Tag, IsPortSipSession and case 0
        /// of every switch above depend on.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PortSipSession : Key
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PortSipSessionKey item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Key))]
            [DebuggerNonUserCode]
            internal PortSipSession(PortSipSessionKey item)
                : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public PortSipSessionKey Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Tag-1 case. It passes 1 to the base, and every switch above treats any non-zero tag as
        /// this type.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Foo : Key
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Never item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Key))]
            [DebuggerNonUserCode]
            internal Foo(Never item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Never Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
