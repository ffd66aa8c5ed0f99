/*
 * Represents whether a feed is online or offline with two shared instances, built when the type is
 * initialised and exposed as Online and Offline. Because the tag is the only data, ToString, the
 * debugger display, ordering, equality and hashing all read _tag directly instead of going through
 * the generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Whether a live feed for an entity is open. Both cases carry no data, so each is one shared
/// instance read through the static properties.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class EntityInfoStatus : IEquatable<EntityInfoStatus>, IStructuralEquatable, IComparable<EntityInfoStatus>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Online is 0 and Offline is 1; ToString and the debugger display treat any tag other than 0
    /// as Offline.
    /// </summary>
    public static class Tags
    {
        public const int Online = 0;
        public const int Offline = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Each property returns one of these instances every time, so any two Online values obtained
    /// through the property are also the same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EntityInfoStatus _unique_Online = new EntityInfoStatus(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly EntityInfoStatus _unique_Offline = new EntityInfoStatus(1);

    [DebuggerNonUserCode]
    internal EntityInfoStatus(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityInfoStatus Online
    {
        [DebuggerNonUserCode]
        get { return _unique_Online; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnline
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EntityInfoStatus Offline
    {
        [DebuggerNonUserCode]
        get { return _unique_Offline; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOffline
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
    internal object __DebugDisplay() => this._tag == 0 ? "Online" : "Offline";

    public override string ToString() => this._tag == 0 ? "Online" : "Offline";

    /// <summary>
    /// Returns the tag difference: Online against Offline gives -1, the reverse gives 1, and a null
    /// argument gives 1.
    /// </summary>
    public int CompareTo(EntityInfoStatus obj) => obj is null ? 1 : this._tag - obj._tag;

    public int CompareTo(object obj) => this.CompareTo((EntityInfoStatus)obj);

    /// <summary>
    /// The comparer is ignored, because with no payload the tag alone decides.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => this.CompareTo((EntityInfoStatus)obj);

    /// <summary>
    /// The hash is the tag itself, 0 or 1, which stays consistent with Equals, since Equals also
    /// compares only tags.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this._tag;

    public override int GetHashCode() => this._tag;

    public bool Equals(EntityInfoStatus obj, IEqualityComparer comp) => obj is not null && this._tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityInfoStatus other && this.Equals(other, comp);

    public bool Equals(EntityInfoStatus obj) => obj is not null && this._tag == obj._tag;

    /// <summary>
    /// A non-matching object fails the pattern test and gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is EntityInfoStatus other && this.Equals(other);
}
