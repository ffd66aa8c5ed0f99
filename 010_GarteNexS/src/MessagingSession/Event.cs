/*
 * Models a messaging-session event as a four-case union (BecameOpen, OperatorAssigned,
 * OperatorRevoked, Closed), where each case is a nested subclass holding one payload in a readonly
 * item field. Outside this assembly, values can only be built through the static New* factories,
 * because every constructor is internal. Each case passes a fixed tag from 0 to 3 to the base
 * constructor, and Tag and the Is* properties read it back. Equality, hashing and ordering compare
 * tags first, then cast to the matching case and hand off to the payload's own Equals, GetHashCode
 * or CompareTo. The payload types must therefore offer those overloads, including the ones that
 * take a comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;

using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// Abstract root of the union, marked as an F# sum type so F# code and FSharp.Core reflection treat
/// it as a union. Direction and Operator only reach the payloads of OperatorAssigned and
/// OperatorRevoked, so the BecameOpen and Closed payload types are the same for every generic
/// instantiation.
/// </summary>
[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.CompilationMapping(
    global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class Event<Direction, Operator> : IEquatable<Event<Direction, Operator>>, IStructuralEquatable, IComparable<Event<Direction, Operator>>, IComparable, IStructuralComparable {
    /// <summary>
    /// Case with tag 0, wrapping a BecameOpenEvent. The DebuggerTypeProxy shows the payload through
    /// BecameOpenDebugView, and the DebuggerDisplay line comes from __DebugDisplay on the base
    /// class.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(global::GarteNex.S.MessagingSession.Event<,>.BecameOpenDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class BecameOpen :
        global::GarteNex.S.MessagingSession.Event<Direction, Operator>
    {
        /// <summary>
        /// Hidden from the debugger's field list so the payload appears only once, through Item.
        /// Being readonly, the stored reference cannot be replaced after construction, so the
        /// case's identity for Equals and GetHashCode stays fixed.
        /// </summary>
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.S.MessagingSession.BecameOpenEvent item;

        /// <summary>
        /// DynamicDependency keeps the fields and properties of Event&lt;,&gt; from being trimmed,
        /// because the %A formatting and F# reflection read them at run time rather than through
        /// direct calls.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        internal BecameOpen(
        global::GarteNex.S.MessagingSession.BecameOpenEvent item
)
            : base(0)
        {
            // Stores the payload exactly as given; the base constructor has already set tag 0.
            this.item = item;
        }

        /// <summary>
        /// The CompilationMapping(Field, 0, 0) attribute identifies this property to F# reflection
        /// and %A printing as field 0 of union case 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.BecameOpenEvent Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case with tag 1, wrapping an OperatorAssignedEvent that is generic over Operator only.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(global::GarteNex.S.MessagingSession.Event<,>.OperatorAssignedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorAssigned :
        global::GarteNex.S.MessagingSession.Event<Direction, Operator>
    {
        /// <summary>
        /// Holds the payload for case 1; hidden from the debugger and readonly for the same reasons
        /// as the BecameOpen field.
        /// </summary>
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> item;

        /// <summary>
        /// Same trimming protection as the other case constructors, so reflection-based printing
        /// and comparison still find the members of Event&lt;,&gt;.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        internal OperatorAssigned(
        global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> item
)
            : base(1)
        {
            // Stores the payload as given, after base(1) has fixed the tag.
            this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 1 for F# reflection; this is the value OperatorAssigned pattern
        /// matches and printing read.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case with tag 2, wrapping an OperatorRevokedEvent. This is the only payload that uses both
    /// Direction and Operator.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(global::GarteNex.S.MessagingSession.Event<,>.OperatorRevokedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OperatorRevoked :
        global::GarteNex.S.MessagingSession.Event<Direction, Operator>
    {
        /// <summary>
        /// Holds the case 2 payload; its reference is fixed once set.
        /// </summary>
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> item;

        /// <summary>
        /// Trimming protection, as for the other case constructors.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        internal OperatorRevoked(
        global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> item
)
            : base(2)
        {
            // Stores the payload after base(2) has set the tag.
            this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 2 for F# reflection and printing.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case with tag 3, wrapping a ClosedEvent that does not depend on either generic parameter.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof(global::GarteNex.S.MessagingSession.Event<,>.ClosedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Closed :
        global::GarteNex.S.MessagingSession.Event<Direction, Operator>
    {
        /// <summary>
        /// Holds the case 3 payload; hidden from the debugger and readonly.
        /// </summary>
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.S.MessagingSession.ClosedEvent item;

        /// <summary>
        /// Trimming protection, as for the other case constructors.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        internal Closed(
        global::GarteNex.S.MessagingSession.ClosedEvent item
)
            : base(3)
        {
            // Stores the payload after base(3) has set the tag.
            this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 3 for F# reflection and printing.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.ClosedEvent Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case number set by the nested constructors: 0 BecameOpen, 1 OperatorAssigned, 2
    /// OperatorRevoked, 3 Closed. CompareTo subtracts these numbers and GetHashCode mixes them in,
    /// so renumbering a case changes both the sort order and every hash value.
    /// </summary>
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so subclasses can only be created inside this assembly. Its DynamicDependency also
    /// keeps the nested types, which the debugger proxies and reflection reach by name.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
    [DebuggerNonUserCode]
    internal Event(int _tag)
    {
        // The tag is written once here and never changes, which is why Tag, the Is* properties and
        // the switch statements can rely on it.
        this._tag = _tag;
    }

    /// <summary>
    /// Factory for case 0, returning the base type. Callers then use Tag, IsBecameOpen or a type
    /// test to recover the case.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::GarteNex.S.MessagingSession.Event<Direction, Operator> NewBecameOpen(
      global::GarteNex.S.MessagingSession.BecameOpenEvent item
      )
    {
        return new global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen(item);
    }
    /// <summary>
    /// Case tests are hidden from the debugger because the proxy and display string already show
    /// which case is held.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBecameOpen
    {
        [DebuggerNonUserCode]
        get
        {
            // True only for instances created as BecameOpen, since only that constructor passes
            // tag 0.
            return this.Tag == 0;
        }
    }
    /// <summary>
    /// Factory for case 1; the payload's Operator type must match this union's Operator.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::GarteNex.S.MessagingSession.Event<Direction, Operator> NewOperatorAssigned(
      global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> item
      )
    {
        return new global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsOperatorAssigned
    {
        [DebuggerNonUserCode]
        get
        {
            // True only for OperatorAssigned instances, which alone pass tag 1.
            return this.Tag == 1;
        }
    }
    /// <summary>
    /// Factory for case 2, taking a payload generic over both Direction and Operator.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static global::GarteNex.S.MessagingSession.Event<Direction, Operator> NewOperatorRevoked(
      global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> item
      )
    {
        return new global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsOperatorRevoked
    {
        [DebuggerNonUserCode]
        get
        {
            // True only for OperatorRevoked instances, which alone pass tag 2.
            return this.Tag == 2;
        }
    }
    /// <summary>
    /// Factory for case 3.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static global::GarteNex.S.MessagingSession.Event<Direction, Operator> NewClosed(
      global::GarteNex.S.MessagingSession.ClosedEvent item
      )
    {
        return new global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed(item);
    }
    [DebuggerNonUserCode]
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsClosed
    {
        [DebuggerNonUserCode]
        get
        {
            // True only for Closed instances, which alone pass tag 3.
            return this.Tag == 3;
        }
    }
    /// <summary>
    /// Public read of _tag. The comparison, equality and hash methods switch on it to choose the
    /// downcast, so the tag and the runtime subclass must always agree, or those casts throw
    /// InvalidCastException.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return _tag;
        }
    }
    /// <summary>
    /// Debugger proxy for BecameOpen, named by that case's DebuggerTypeProxy. The debugger builds
    /// it with the case instance and lists its public Item property in place of the raw fields.
    /// </summary>
    internal class BecameOpenDebugView
    {
        /// <summary>
        /// Hidden so the debugger shows only Item, not the wrapped case object as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        public BecameOpenDebugView(global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen obj)
        {
            // Keeps the case instance the debugger is showing; Item reads through it whenever it
            // is asked for.
            _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.BecameOpenEvent Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the internal item field directly, which this nested class can access.
                return _obj.item;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for OperatorAssigned; it shows the OperatorAssignedEvent payload as Item.
    /// </summary>
    internal class OperatorAssignedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        public OperatorAssignedDebugView(global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned obj)
        {
            // Holds the case instance being shown by the debugger.
            _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns the payload straight from the case's internal field.
                return _obj.item;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for OperatorRevoked; it shows the OperatorRevokedEvent payload as Item.
    /// </summary>
    internal class OperatorRevokedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        public OperatorRevokedDebugView(global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked obj)
        {
            // Holds the case instance being shown by the debugger.
            _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns the payload straight from the case's internal field.
                return _obj.item;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for Closed; it shows the ClosedEvent payload as Item.
    /// </summary>
    internal class ClosedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.Event<,>))]
        [DebuggerNonUserCode]
        public ClosedDebugView(global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed obj)
        {
            // Holds the case instance being shown by the debugger.
            _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public global::GarteNex.S.MessagingSession.ClosedEvent Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns the payload straight from the case's internal field.
                return _obj.item;
            }
        }
    }
    /// <summary>
    /// Called by the DebuggerDisplay attribute on the base and on each case; the nq specifier stops
    /// the debugger from wrapping the result in quotes.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // Formats this value with F# structured printing under the "%+0.8A" format string, so the
        // debugger line can differ from what ToString produces.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::GarteNex.S.MessagingSession.Event<Direction, Operator>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::GarteNex.S.MessagingSession.Event<Direction, Operator>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Text form used by string conversion and logging.
    /// </summary>
    public override string ToString()
    {
        // Uses FSharp.Core's sprintf with "%+A", which renders the case name followed by its
        // payload.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::GarteNex.S.MessagingSession.Event<Direction, Operator>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::GarteNex.S.MessagingSession.Event<Direction, Operator>, string>, Unit, string, string, global::GarteNex.S.MessagingSession.Event<Direction, Operator>>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by case first and payload second. A null instance sorts before any non-null one, and
    /// two nulls are equal.
    /// </summary>
    public int CompareTo(global::GarteNex.S.MessagingSession.Event<Direction, Operator> obj)
    {
        // Lets the method answer even when called through a path where the receiver is null,
        // keeping null ordered lowest.
        if (this == null)
        {
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else if (obj == null)
        {
            // Any non-null event sorts after null.
            return 1;
        }
        else
        {
            // Tags are read into locals so that both the equal-tag branch and the fallback
            // subtraction use the same values.
            int _tag = this._tag;
            int _tag2 = obj._tag;
            // Payloads are only compared when both sides hold the same case; otherwise the tag
            // difference decides.
            if (_tag == _tag2)
            {
                // Equal tags mean both objects are the same nested class, so the casts below
                // cannot fail while the tags agree with the subclasses.
                switch (this.Tag)
                {
                    case 0:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)obj;
                            // The payload is compared with FSharp.Core's GenericComparer, which
                            // applies F# structural comparison to any nested values.
                            return becameOpen.item.CompareTo(becameOpen2.item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                        }
                    case 1:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)obj;
                            // Same-case OperatorAssigned values are ordered entirely by their
                            // payloads.
                            return operatorAssigned.item.CompareTo(operatorAssigned2.item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                        }
                    case 2:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)obj;
                            // Same-case OperatorRevoked values are ordered entirely by their
                            // payloads.
                            return operatorRevoked.item.CompareTo(operatorRevoked2.item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                        }
                    case 3:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)obj;
                            // Same-case Closed values are ordered entirely by their payloads.
                            return closed.item.CompareTo(closed2.item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                        }
                }
            }
            // For example, BecameOpen (0) against Closed (3) gives 0 - 3 = -3, and OperatorRevoked
            // (2) against OperatorAssigned (1) gives 1. The sign follows declaration order, but
            // the size of the number has no meaning.
            return _tag - _tag2;
        }
    }
    /// <summary>
    /// Non-generic IComparable entry point. The cast throws InvalidCastException for an object that
    /// is not this Event type; a null argument becomes a null Event and sorts below this one.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((global::GarteNex.S.MessagingSession.Event<Direction, Operator>)obj);
    }
    /// <summary>
    /// IStructuralComparable entry point. It follows the same order as CompareTo(Event), but passes
    /// the caller's comparer down to the payload instead of GenericComparer.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        // Unchecked cast: a non-Event argument throws InvalidCastException, and null passes
        // through and is handled below.
        global::GarteNex.S.MessagingSession.Event<Direction, Operator> other = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>)obj;
        if (this == null)
        {
            if (other == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        else if (other == null)
        {
            // A non-null receiver sorts above a null argument.
            return 1;
        }
        else
        {
            int _tag = this._tag;
            int _tag2 = other._tag;
            // As in the generic overload, different cases are ordered by tag alone, without
            // looking at the payloads.
            if (_tag == _tag2)
            {
                switch (this.Tag)
                {
                    case 0:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)other;
                            // Uses the supplied comparer, so a caller's custom ordering reaches
                            // the payload's nested values.
                            return becameOpen.item.CompareTo(becameOpen2.item, comp);
                        }
                    case 1:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)other;
                            return operatorAssigned.item.CompareTo(operatorAssigned2.item, comp);
                        }
                    case 2:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)other;
                            return operatorRevoked.item.CompareTo(operatorRevoked2.item, comp);
                        }
                    case 3:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)other;
                            return closed.item.CompareTo(closed2.item, comp);
                        }
                }
            }
            // Ordering by declaration order between different cases, for example 1 - 3 = -2 for
            // OperatorAssigned against Closed.
            return _tag - _tag2;
        }
    }
    /// <summary>
    /// IStructuralEquatable hash. It combines the payload's hash, computed with the supplied
    /// comparer, with a per-case term derived from the tag, so equal payloads in different cases
    /// usually hash differently.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            // num becomes the case number before it is mixed in; its value only survives to the
            // final return if no case matches.
            int num = 0;
            switch (this.Tag)
            {
                case 0:
                    {
                        global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)this;
                        num = 0;
                        global::System.Collections.IEqualityComparer equalityComparer = comp;
                        global::GarteNex.S.MessagingSession.BecameOpenEvent becameOpenEvent = becameOpen.item;
                        // For tag 0, (0 << 6) + (0 >> 2) is 0, so the result is the fixed constant
                        // plus the payload's hash. The int addition wraps on overflow rather than
                        // throwing.
                        return -1640531527 + (becameOpenEvent.GetHashCode(equalityComparer) + ((num << 6) + (num >> 2)));
                    }
                case 1:
                    {
                        global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)this;
                        num = 1;
                        global::System.Collections.IEqualityComparer equalityComparer2 = comp;
                        global::GarteNex.S.MessagingSession.OperatorAssignedEvent<Operator> operatorAssignedEvent = operatorAssigned.item;
                        // For tag 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64 is added to the payload
                        // hash and the constant.
                        return -1640531527 + (operatorAssignedEvent.GetHashCode(equalityComparer2) + ((num << 6) + (num >> 2)));
                    }
                case 2:
                    {
                        global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)this;
                        num = 2;
                        global::System.Collections.IEqualityComparer equalityComparer3 = comp;
                        global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, Operator> operatorRevokedEvent = operatorRevoked.item;
                        // For tag 2, (2 << 6) + (2 >> 2) = 128 + 0 = 128 is added to the payload
                        // hash and the constant.
                        return -1640531527 + (operatorRevokedEvent.GetHashCode(equalityComparer3) + ((num << 6) + (num >> 2)));
                    }
                case 3:
                    {
                        global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)this;
                        num = 3;
                        global::System.Collections.IEqualityComparer equalityComparer4 = comp;
                        global::GarteNex.S.MessagingSession.ClosedEvent closedEvent = closed.item;
                        // For tag 3, (3 << 6) + (3 >> 2) = 192 + 0 = 192 is added to the payload
                        // hash and the constant.
                        return -1640531527 + (closedEvent.GetHashCode(equalityComparer4) + ((num << 6) + (num >> 2)));
                    }
            }
            // Reached only for a tag outside 0 to 3, which none of the nested constructors shown
            // here produce; it returns 0.
            return num;
        }
        // A null receiver hashes to 0.
        return 0;
    }
    /// <summary>
    /// Sealed, so no case can change the hash. It uses FSharp.Core's GenericEqualityComparer so the
    /// payload hash follows F# structural rules.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality with a caller-supplied comparer. Two nulls are equal; null against
    /// non-null is not.
    /// </summary>
    public bool Equals(global::GarteNex.S.MessagingSession.Event<Direction, Operator> obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            global::GarteNex.S.MessagingSession.Event<Direction, Operator> _obj = obj;
            int _tag = this._tag;
            int _tag2 = _obj._tag;
            // Different cases are never equal, and their payloads are not examined.
            if (_tag == _tag2)
            {
                switch (this.Tag)
                {
                    case 0:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)_obj;
                            // Equal cases compare their payloads, passing the comparer down so
                            // nested values use the same equality rules.
                            return becameOpen.item.Equals(becameOpen2.item, comp);
                        }
                    case 1:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)_obj;
                            return operatorAssigned.item.Equals(operatorAssigned2.item, comp);
                        }
                    case 2:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)_obj;
                            return operatorRevoked.item.Equals(operatorRevoked2.item, comp);
                        }
                    case 3:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)_obj;
                            return closed.item.Equals(closed2.item, comp);
                        }
                }
            }
            // Reached for equal tags outside 0 to 3, which the shown constructors never produce.
            return false;
        }
        // A non-null receiver never equals a null argument.
        return false;
    }
    /// <summary>
    /// IStructuralEquatable entry point. Any object that is not this Event type, including null,
    /// gives false instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        global::GarteNex.S.MessagingSession.Event<Direction, Operator> x = this;
        // The type pattern fails for null, so a null obj falls through to false.
        if (obj is global::GarteNex.S.MessagingSession.Event<Direction, Operator> obj2)
        {
            return x.Equals(obj2, comp);
        }
        return false;
    }
    /// <summary>
    /// IEquatable implementation. It follows the same rules as the comparer overload, but calls the
    /// payload's own Equals with no comparer argument.
    /// </summary>
    public bool Equals(global::GarteNex.S.MessagingSession.Event<Direction, Operator> obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int _tag = this._tag;
            int _tag2 = obj._tag;
            // Tags must match before the payload check; an OperatorAssigned never equals an
            // OperatorRevoked, even with related payloads.
            if (_tag == _tag2)
            {
                switch (this.Tag)
                {
                    case 0:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen becameOpen2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.BecameOpen)obj;
                            // Equality of same-case values rests entirely on the payload's Equals
                            // overload.
                            return becameOpen.item.Equals(becameOpen2.item);
                        }
                    case 1:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned operatorAssigned2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorAssigned)obj;
                            return operatorAssigned.item.Equals(operatorAssigned2.item);
                        }
                    case 2:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked operatorRevoked2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.OperatorRevoked)obj;
                            return operatorRevoked.item.Equals(operatorRevoked2.item);
                        }
                    case 3:
                        {
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)this;
                            global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed closed2 = (global::GarteNex.S.MessagingSession.Event<Direction, Operator>.Closed)obj;
                            return closed.item.Equals(closed2.item);
                        }
                }
            }
            // Reached for equal tags outside 0 to 3, which the shown constructors never produce.
            return false;
        }
        return false;
    }
    /// <summary>
    /// Sealed object.Equals. It accepts only this exact Event&lt;Direction, Operator&gt;
    /// instantiation; an Event with other type arguments, or any other object, gives false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is global::GarteNex.S.MessagingSession.Event<Direction, Operator> other)
        {
            return this.Equals(other);
        }
        return false;
    }
}
