/*
 * Represents five fixed values, each a single shared instance tagged 0 to 4 and reached through a
 * static property of the same name. The Is properties, Equals, GetHashCode and every CompareTo
 * overload work only on that integer tag. As a result, equality means having the same tag,
 * ordering follows the order the cases are declared in, and the hash of a value is its tag.
 * Printing goes through FSharp.Core's %A formatting, in one form for ToString and another for the
 * debugger display.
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
    public static partial class GeorgianAddressModule
    {
        /// <summary>
        /// The districts (municipalities) of Tbilisi. A District prints as "Tbilisi <case>", which names
        /// its resource (addressDistrictTbilisi...) once the space is taken out.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class TbilisiDistrict : IEquatable<TbilisiDistrict>, IStructuralEquatable, IComparable<TbilisiDistrict>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag numbers of the five cases. The shared instances, the Is checks and the
            /// CompilationMapping indexes below repeat these numbers, so renumbering one means
            /// updating all of them.
            /// </summary>
            public static class Tags
            {
                public const int Tbilisi = 0;
                public const int IsaniSamgori = 1;
                public const int DidubeChughureti = 2;
                public const int VakeSaburtalo = 3;
                public const int MtatsmindaKrtsanisi = 4;
            }

            /// <summary>
            /// Holds the case number. Nothing else is stored, and every comparison and hash reads
            /// only this field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Built once when the type is initialised. The static case properties return these
            /// objects, so repeated reads of one case share a single reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TbilisiDistrict _unique_Tbilisi = new TbilisiDistrict(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TbilisiDistrict _unique_IsaniSamgori = new TbilisiDistrict(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TbilisiDistrict _unique_DidubeChughureti = new TbilisiDistrict(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TbilisiDistrict _unique_VakeSaburtalo = new TbilisiDistrict(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TbilisiDistrict _unique_MtatsmindaKrtsanisi = new TbilisiDistrict(4);

            /// <summary>
            /// Being internal, the constructor cannot be called from other assemblies, so values
            /// there come only from the five properties. The DynamicDependency attribute keeps
            /// fields and properties through trimming for reflection-based use such as %A printing.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TbilisiDistrict))]
            [DebuggerNonUserCode]
            internal TbilisiDistrict(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this._tag; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static TbilisiDistrict Tbilisi
            {
                // Union case index 0 for FSharp.Core reflection. The following getters carry 1 to
                // 4 in the same order as Tags.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Tbilisi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTbilisi
            {
                // Each Is property compares Tag against its own constant, here 0 and in the later
                // properties 1 to 4.
                [DebuggerNonUserCode]
                get { return this.Tag == 0; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static TbilisiDistrict IsaniSamgori
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_IsaniSamgori; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIsaniSamgori
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 1; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static TbilisiDistrict DidubeChughureti
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_DidubeChughureti; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDidubeChughureti
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 2; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static TbilisiDistrict VakeSaburtalo
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_VakeSaburtalo; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsVakeSaburtalo
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 3; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static TbilisiDistrict MtatsmindaKrtsanisi
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_MtatsmindaKrtsanisi; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMtatsmindaKrtsanisi
            {
                [DebuggerNonUserCode]
                get { return this.Tag == 4; }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Text for the debugger view, shown without quotes because of the nq specifier in
                // the class's DebuggerDisplay attribute.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TbilisiDistrict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name alone, which is how the resource keys are built from it.
            /// </summary>
            public override string ToString()
            {
                // Builds a fresh format object on every call before printing the value.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TbilisiDistrict, string>, Unit, string, string, TbilisiDistrict>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Cases are ordered as declared: the difference of the two tags.
            /// </summary>
            public int CompareTo(TbilisiDistrict obj)
            {
                // A null argument ranks below every case, so VakeSaburtalo.CompareTo(null) is 1.
                if (this != null)
                {
                    if (obj != null)
                    {
                        // For example, MtatsmindaKrtsanisi (4) against IsaniSamgori (1) gives 3, a
                        // positive result, so it sorts later. Tags from 0 to 4 keep the result
                        // between -4 and 4.
                        return this._tag - obj._tag;
                    }
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // Passing null yields 1. A non-null value of another type fails the cast with
                // InvalidCastException instead of returning a result.
                return this.CompareTo((TbilisiDistrict)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Here comp is unused, and the typed overload's tag difference decides the order.
                return this.CompareTo((TbilisiDistrict)obj);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag doubles as the hash, for example 3 for VakeSaburtalo, so values that
                // Equals treats as equal always share a hash.
                return this != null ? this._tag : 0;
            }

            public sealed override int GetHashCode()
            {
                // The generic equality comparer is passed only to satisfy the overload, since the
                // tag-based hash does not read it.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(TbilisiDistrict obj, IEqualityComparer comp)
            {
                // Ignores comp and compares tags.
                return this.Equals(obj);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Null or an object of another type gives false here rather than an exception.
                TbilisiDistrict other = obj as TbilisiDistrict;
                return other != null && this.Equals(other);
            }

            public bool Equals(TbilisiDistrict obj)
            {
                if (this != null)
                {
                    // Matching tags mean equal values. Null on the other side is never equal.
                    return obj != null && this._tag == obj._tag;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                TbilisiDistrict other = obj as TbilisiDistrict;
                return other != null && this.Equals(other);
            }
        }
    }
}
