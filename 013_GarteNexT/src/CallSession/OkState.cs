/*
 * Holds one snapshot of a call session's state: an expirable map from Call keys to expirable
 * GeneralCall values, a mute flag, and a context of type T1. The constructor sets all three values
 * once, and they are read back through the three properties. Ordering, equality and hashing all
 * work field by field and lean on the F# generic comparers. These comparers walk into the nested
 * Expirable wrappers and the map structurally. As a result, two states count as equal only when
 * the calls, the flag and the context all match.
 */
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace GarteNex.T.CallSession;

/// <summary>
/// Marked as an F# record type, and the fields are assigned only in the constructor, so nothing in
/// this class changes an instance after it is built.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class OkState<Call, T1> : IEquatable<OkState<Call, T1>>, IStructuralEquatable, IComparable<OkState<Call, T1>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Expirable<FSharpMap<Call, Expirable<GeneralCall>>> calls;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isMuted;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal T1 context;

    /// <summary>
    /// The field index (0 here, 1 and 2 below) gives the record's field order, which matches the
    /// order used by printing and comparison.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Expirable<FSharpMap<Call, Expirable<GeneralCall>>> Calls
    {
        [DebuggerNonUserCode]
        get
        {
            return calls;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool IsMuted
    {
        [DebuggerNonUserCode]
        get
        {
            return isMuted;
        }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public T1 Context
    {
        [DebuggerNonUserCode]
        get
        {
            return context;
        }
    }
    /// <summary>
    /// The dynamic dependency keeps the public and non-public fields and properties of OkState from
    /// being trimmed, so reflection-based printing such as the %+A format in ToString can still
    /// find them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OkState<,>))]
    public OkState(Expirable<FSharpMap<Call, Expirable<GeneralCall>>> calls, bool isMuted, T1 context)
    {
        this.calls = calls;
        this.isMuted = isMuted;
        this.context = context;
    }

    public override string ToString()
    {
        // The %+A format prints the record structurally with field names, recursing into the map
        // and the Expirable values.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OkState<Call, T1>, string>, Unit, string, string, OkState<Call, T1>>("%+A")).Invoke(this);
    }

    public int CompareTo(OkState<Call, T1> obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // Calls are compared first, and any nonzero result decides the order outright; the
                // mute flag and the context only break ties.
                int tag_left = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Expirable<FSharpMap<Call, Expirable<GeneralCall>>>>(LanguagePrimitives.GenericComparer, calls, ((OkState<Call, T1>)obj).calls);
                if (tag_left < 0)
                {
                    return tag_left;
                }
                else
                {
                    if (tag_left > 0)
                    {
                        return tag_left;
                    }
                    else
                    {
                        int tag_left7;
                        bool x = isMuted;
                        bool y = ((OkState<Call, T1>)obj).isMuted;
                        // Booleans become 0 or 1 before subtracting, so an unmuted state against a
                        // muted one gives 0 - 1 = -1, and unmuted sorts first.
                        tag_left7 = (x ? 1 : 0) - (y ? 1 : 0);
                        if (tag_left7 < 0)
                        {
                            return tag_left7;
                        }
                        else
                        {
                            if (tag_left7 > 0)
                            {
                                return tag_left7;
                            }
                            else
                            {
                                IComparer cmp1 = LanguagePrimitives.GenericComparer;
                                T1 x1 = context;
                                T1 y1 = ((OkState<Call, T1>)obj).context;
                                // The context is compared last with the generic comparer, and its
                                // result is returned as is, even when it is zero.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T1>(cmp1, x1, y1);
                            }
                        }
                    }
                }
            }
            else
            {
                // Any instance sorts after null.
                return 1;
            }
        }
        else
        {
            if (obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    public int CompareTo(object obj)
    {
        // A cast that fails throws InvalidCastException rather than returning a result; a null obj
        // passes the cast and yields 1.
        return CompareTo((OkState<Call, T1>)obj);
    }

    /// <summary>
    /// Uses the same order as CompareTo above but with the caller's comparer for calls and context,
    /// which is how structural comparison of enclosing collections reaches into this record.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast happens before any field is read, so an obj of another type throws
        // InvalidCastException at once.
        OkState<Call, T1> okState = (OkState<Call, T1>)obj;
        if (this != null)
        {
            if ((OkState<Call, T1>)obj != null)
            {
                int tag_left = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Expirable<FSharpMap<Call, Expirable<GeneralCall>>>>(comp, calls, okState.calls);
                if (tag_left < 0)
                {
                    return tag_left;
                }
                else
                {
                    if (tag_left > 0)
                    {
                        return tag_left;
                    }
                    else
                    {
                        int tag_left7;
                        bool x = isMuted;
                        bool y = okState.isMuted;
                        tag_left7 = (x ? 1 : 0) - (y ? 1 : 0);
                        if (tag_left7 < 0)
                        {
                            return tag_left7;
                        }
                        else
                        {
                            if (tag_left7 > 0)
                            {
                                return tag_left7;
                            }
                            else
                            {
                                IComparer cmp1 = comp;
                                T1 x1 = context;
                                T1 y1 = okState.context;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T1>(cmp1, x1, y1);
                            }
                        }
                    }
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if ((OkState<Call, T1>)obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int tag_left = 0;
            // The hash folds the fields in reverse order (context, then mute flag, then calls).
            // Each step adds the field's hash to the running value shifted left 6 plus shifted
            // right 2, then adds a fixed constant. For example, with a context hash of 0 the first
            // step yields -1640531527.
            tag_left = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T1>(comp, context) + ((tag_left << 6) + (tag_left >> 2)));
            // A muted state adds 1 at this step and an unmuted one adds 0, so the flag alone
            // changes the final hash.
            tag_left = -1640531527 + ((isMuted ? 1 : 0) + ((tag_left << 6) + (tag_left >> 2)));
            tag_left = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Expirable<FSharpMap<Call, Expirable<GeneralCall>>>>(comp, calls) + ((tag_left << 6) + (tag_left >> 2)));
            return tag_left;
        }
        else
        {
            return 0;
        }
    }

    public sealed override int GetHashCode()
    {
        // Hashing without a comparer uses the F# generic equality comparer, so nested maps and
        // Expirable values are hashed by content rather than by reference.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks calls, then the flag, then the context with the given comparer, and returns false at
    /// the first mismatch, so later fields are never examined once one differs.
    /// </summary>
    public bool Equals(OkState<Call, T1> obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                OkState<Call, T1> okState = (OkState<Call, T1>)obj;
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Expirable<FSharpMap<Call, Expirable<GeneralCall>>>>(comp, calls, okState.calls))
                {
                    if (isMuted == okState.isMuted)
                    {
                        IEqualityComparer eqcomp1 = comp;
                        T1 x = context;
                        T1 y = okState.context;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T1>(eqcomp1, x, y);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        OkState<Call, T1> okState = this;
        // The as cast yields null for null or for any other type, so this overload returns false
        // instead of throwing, unlike CompareTo(object).
        OkState<Call, T1> okState1 = obj as OkState<Call, T1>;
        if (okState1 != null)
        {
            return okState.Equals(okState1, comp);
        }
        else
        {
            return false;
        }
    }

    public bool Equals(OkState<Call, T1> obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // ER equality is the F# equivalence-relation mode, in which a floating-point NaN
                // equals itself, so Equals stays reflexive even when NaN values sit in the calls
                // or the context.
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Expirable<FSharpMap<Call, Expirable<GeneralCall>>>>(calls, ((OkState<Call, T1>)obj).calls))
                {
                    if (isMuted == ((OkState<Call, T1>)obj).isMuted)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T1>(context, ((OkState<Call, T1>)obj).context);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    public sealed override bool Equals(object obj)
    {
        // Null or a value of another type gives false here; otherwise the typed Equals performs
        // the field-by-field check.
        OkState<Call, T1> okState = obj as OkState<Call, T1>;
        if (okState != null)
        {
            return Equals(okState);
        }
        else
        {
            return false;
        }
    }
}
