/*
 * Models a session error as a closed set of two cases sharing the base class's _tag. NotRegistered
 * carries nothing and exists as one shared instance; Failed carries a FailedError. Outside code
 * gets values only through the NotRegistered property and NewFailed, since the constructors are
 * internal and _NotRegistered is an internal type. Comparison, equality and hashing check _tag
 * first and look at a payload only for Failed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// Why a session has no calls: it has not registered yet, or registering failed.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Error : IEquatable<Error>, IStructuralEquatable, IComparable<Error>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each number must equal what the matching subclass passes to the base constructor; the
    /// switches below cast on it.
    /// </summary>
    public static class Tags
    {
        public const int NotRegistered = 0;
        public const int Failed = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Error))]
    [DebuggerNonUserCode]
    internal Error(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Built once when the type initializes and returned by every NotRegistered read, so all
    /// NotRegistered values from that property are one reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Error _unique_NotRegistered = new _NotRegistered();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Error NotRegistered
    {
        [DebuggerNonUserCode] get => _unique_NotRegistered;
    }

    /// <summary>
    /// Each call makes a new Failed; equal FailedError payloads make two of them Equal though they
    /// are different objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Error NewFailed(FailedError item) => new Failed(item);

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _NotRegistered : Error
    {
        /// <summary>
        /// Passes tag 0 and holds no field, so any two _NotRegistered instances are Equal and tie
        /// in CompareTo whatever their references.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Error))]
        [DebuggerNonUserCode]
        internal _NotRegistered()
            : base(0)
        {
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Failed : Error
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FailedError item;

        /// <summary>
        /// Passes tag 1, matching Tags.Failed; the switches below cast to Failed on that number
        /// alone.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Error))]
        [DebuggerNonUserCode]
        internal Failed(FailedError item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FailedError Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Error, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Error, string>, Unit, string, string, Error>("%+A")).Invoke(this);

    public int CompareTo(Error obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Error)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Error)obj;
        if (other is null) return 1;
        // Example: NotRegistered (0) against a Failed (1) returns 0 - 1 = -1, so NotRegistered
        // sorts first.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 1:
            {
                var a = (Failed)this;
                var b = (Failed)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Reached for two NotRegistered values, which have nothing more to compare and tie.
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 1:
            {
                var a = (Failed)this;
                // Starting at 1, the mix adds (1 << 6) + (1 >> 2) = 64, giving the fixed constant
                // plus the FailedError's hash plus 64.
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // NotRegistered hashes to its tag, 0, the same for every instance.
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Error obj, IEqualityComparer comp)
    {
        // Differing tags give false before any cast, which keeps the cast to Failed valid.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Failed)this).item, ((Failed)obj).item);
            default:
                // Two NotRegistered values are always equal.
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Error other && Equals(other, comp);

    public bool Equals(Error obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Failed)this).item, ((Failed)obj).item);
            default:
                return true;
        }
    }

    public sealed override bool Equals(object obj) => obj is Error other && Equals(other);
}
