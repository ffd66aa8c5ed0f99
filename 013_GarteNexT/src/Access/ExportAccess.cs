/*
 * Represents the export right as a one-case value: a shared object whose only state is case tag 0.
 * Code gets it through Instance, which returns the same object each time; that object is created
 * by the nested _Instance subclass when the type is initialised. Equality, hashing and ordering
 * look only at the tag, so any two non-null values compare equal and hash to 0. Text for ToString
 * and the debugger comes from FSharp.Core %A structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.Access;

/// <summary>
/// The right to export. It carries nothing: having it is the right.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ExportAccess : IEquatable<ExportAccess>, IStructuralEquatable, IComparable<ExportAccess>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        public const int Instance = 0;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only code in this assembly can derive cases. DynamicDependency tells the .NET
    /// trimmer to keep this type's fields, properties and nested types.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExportAccess))]
    [DebuggerNonUserCode]
    internal ExportAccess(int _tag)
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
    /// Built once during type initialisation and shared. Instance hands out this object, so reading
    /// it never allocates.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ExportAccess _unique_Instance = new _Instance();

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ExportAccess Instance
    {
        [DebuggerNonUserCode] get => _unique_Instance;
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Instance : ExportAccess
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExportAccess))]
        [DebuggerNonUserCode]
        internal _Instance()
            : base(0)
        {
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportAccess, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportAccess, string>, Unit, string, string, ExportAccess>("%+A")).Invoke(this);

    /// <summary>
    /// Routes through the structural overload with F#'s generic comparer, so a null argument yields
    /// 1.
    /// </summary>
    public int CompareTo(ExportAccess obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((ExportAccess)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ExportAccess)obj;
        if (other is null) return 1;
        // Subtracting tags gives a negative, zero or positive result. For two Instance values both
        // tags are 0, so the method returns 0.
        if (_tag != other._tag) return _tag - other._tag;
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    /// <summary>
    /// Sealed so the nested case class cannot change hashing. The result is the tag, which is 0 for
    /// Instance.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ExportAccess obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        return true;
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is ExportAccess other && Equals(other, comp);

    public bool Equals(ExportAccess obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        return true;
    }

    /// <summary>
    /// A null or an object of another type fails the pattern and gives false. A null passed to the
    /// typed overloads also gives false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is ExportAccess other && Equals(other);
}
