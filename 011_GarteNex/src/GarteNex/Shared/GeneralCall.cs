/*
 * Wraps a call as one of two cases, Regular or System, each a nested subclass holding one payload.
 * The integer tag set by the subclass constructor drives every operation here. The tag picks the
 * case for the Is properties, decides which payload type to cast to, and orders calls of different
 * cases. Calls of the same case compare, hash and test equality through their payloads with the F#
 * generic comparers. Instances are made through NewRegular and NewSystem, because the constructors
 * are internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    /// <summary>
    /// Any call of a PortSIP client: a regular call with a person, or a call that the exchange itself
    /// makes or offers.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class GeneralCall : IEquatable<GeneralCall>, IStructuralEquatable, IComparable<GeneralCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag values for the two cases; the same numbers are passed to the base constructor by
        /// Regular and System and checked by IsRegular and IsSystem.
        /// </summary>
        public static class Tags
        {
            public const int Regular = 0;
            public const int System = 1;
        }

        /// <summary>
        /// Case discriminator. Ordering subtracts it and hashing mixes it in, so renumbering the
        /// cases changes both sort order and hash values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeneralCall))]
        [DebuggerNonUserCode]
        internal GeneralCall(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the Regular subclass typed as the base class; callers test IsRegular or Tag
        /// before casting back to read Item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static GeneralCall NewRegular(RegularCall item)
        {
            return new Regular(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRegular
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static GeneralCall NewSystem(SystemCall item)
        {
            return new System(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSystem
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

        /// <summary>
        /// Text shown by the debugger for this type and both subclasses, built with F# structured
        /// printing.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GeneralCall, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GeneralCall, string>, Unit, string, string, GeneralCall>("%+A")).Invoke(this);
        }

        public int CompareTo(GeneralCall obj)
        {
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((GeneralCall)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Throws InvalidCastException when obj is not a GeneralCall; null passes through the
            // cast.
            GeneralCall other = (GeneralCall)obj;
            if (this != null)
            {
                if (other != null)
                {
                    // Different cases never reach the payloads: the tags alone decide, so a
                    // Regular call (0) against a System call (1) gives -1 and Regular sorts first.
                    if (this._tag != other._tag)
                    {
                        return this._tag - other._tag;
                    }
                    // The tags matched above, so other is cast to the same case as this. Any tag
                    // other than 0 is read as System.
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RegularCall>(comp, ((Regular)this).item, ((Regular)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SystemCall>(comp, ((System)this).item, ((System)other).item);
                    }
                }
                // A non-null call ranks above null.
                return 1;
            }
            // Both null compare equal; otherwise null ranks below.
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The case tag is mixed in after the payload hash, so equal payloads in different
                // cases still hash differently.
                switch (this.Tag)
                {
                    case 0:
                        // For Regular the tag term is (0 << 6) + (0 >> 2) = 0, giving -1640531527
                        // + payload hash.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RegularCall>(comp, ((Regular)this).item) + ((0 << 6) + (0 >> 2)));
                    default:
                        // For System the tag term is (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the
                        // result is 64 above the Regular formula for the same payload hash,
                        // wrapping on overflow.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SystemCall>(comp, ((System)this).item) + ((1 << 6) + (1 >> 2)));
                }
            }
            // Hash for a null receiver.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(GeneralCall obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                GeneralCall other = obj;
                // Mismatched tags or a null obj give false without touching the payloads.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RegularCall>(comp, ((Regular)this).item, ((Regular)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SystemCall>(comp, ((System)this).item, ((System)other).item);
                    }
                }
                return false;
            }
            // A null receiver equals only null.
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            GeneralCall other = obj as GeneralCall;
            // Null or a non-GeneralCall object gives false before comp is used.
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(GeneralCall obj)
        {
            if (this != null)
            {
                GeneralCall other = obj;
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RegularCall>(((Regular)this).item, ((Regular)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SystemCall>(((System)this).item, ((System)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            GeneralCall other = obj as GeneralCall;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Case 0, holding a RegularCall; built only through NewRegular.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Regular : GeneralCall
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RegularCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeneralCall))]
            [DebuggerNonUserCode]
            internal Regular(RegularCall item)
                : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public RegularCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Case 1, holding a SystemCall; built only through NewSystem.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class System : GeneralCall
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SystemCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GeneralCall))]
            [DebuggerNonUserCode]
            internal System(SystemCall item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public SystemCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
