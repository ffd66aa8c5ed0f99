/*
 * Models the body of a message sent to the user as an F# union whose shown case, Text, wraps a
 * TextBody. NewText builds values. The tag stored in the base class tells each comparison, hash
 * and equality method which case class to cast to before reading its field. Ordering weighs the
 * case number before the field contents. A null argument ranks below any value in CompareTo and is
 * unequal in both Equals overloads. Equals(object) and GetHashCode are sealed, so case classes
 * cannot override them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// What a message to the user carries.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class SentBody : IEquatable<SentBody>, IStructuralEquatable, IComparable<SentBody>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers as stored in Tag; Text is 0, matching the base(0) call in the Text constructor.
    /// </summary>
    public static class Tags
    {
        public const int Text = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentBody))]
    [DebuggerNonUserCode]
    internal SentBody(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SentBody NewText(TextBody item) => new Text(item);

    /// <summary>
    /// The case's field, read off the union itself as F# does for a union of one case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public TextBody Item
    {
        // The cast to Text throws InvalidCastException if this value is some other subclass.
        [DebuggerNonUserCode] get => ((Text)this).item;
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Text : SentBody
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TextBody item;

        /// <summary>
        /// The constructor is internal, so callers outside the assembly build values through
        /// NewText; it passes 0 up so Tag marks the Text case.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentBody))]
        [DebuggerNonUserCode]
        internal Text(TextBody item)
            : base(0)
        {
            this.item = item;
        }

        [DebuggerNonUserCode]
        public TextBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Feeds the class's DebuggerDisplay attribute, so debuggers show the F# printed form rather
    /// than the type name.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentBody, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints through F#'s structured "%A" formatter, which shows the case name and its TextBody.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SentBody, string>, Unit, string, string, SentBody>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes and ranks with F#'s generic comparer.
    /// </summary>
    public int CompareTo(SentBody obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast makes a non-SentBody argument throw InvalidCastException; a null argument passes
    /// through to the null check below.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentBody)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (SentBody)obj;
        // Returning 1 ranks this value above null, so nulls come first in a sort.
        if (other is null) return 1;
        // Values of different cases order by the difference of their tags, which is negative when
        // this value's case number is lower.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // Both casts succeed because the tags are known to be equal here.
                var a = (Text)this;
                var b = (Text)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                return 0;
        }
    }

    /// <summary>
    /// For Text, num starts at 0, so both shift terms add nothing, and the result is -1640531527
    /// plus the hash of the TextBody. Any other tag hashes to the tag itself.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (Text)this;
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SentBody obj, IEqualityComparer comp)
    {
        // Null, or a value of a different case, is unequal before any field is read.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // Both casts are valid because the tags match; the two TextBody values are
                // compared through the given comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Text)this).item, ((Text)obj).item);
            default:
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is SentBody other && Equals(other, comp);

    public bool Equals(SentBody obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                // Makes the same check as above, but uses F#'s ER equality on the TextBody instead
                // of a caller comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Text)this).item, ((Text)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed, like GetHashCode, so no case class can override either.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is SentBody other && Equals(other);
}
