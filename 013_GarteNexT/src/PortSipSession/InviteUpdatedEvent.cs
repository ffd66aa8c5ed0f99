/*
 * An immutable value record for one update of an INVITE session: a session id, audio and video
 * codec name strings, flags for audio, video and screen presence, the raw SIP message text and a
 * timestamp. The constructor only stores its arguments. Equality, ordering and hashing all read
 * the same eight fields, and equality and ordering go in declaration order and stop at the first
 * field that differs. The object-typed overloads unbox and forward to the typed bodies. No state
 * is shared between instances.
 */
namespace GarteNex.T.PortSipSession;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// As a readonly struct marked as an F# record, instances are copied by value and their fields
/// cannot change after construction, so a stored event never changes under a holder.
/// </summary>
[Serializable]
[global::Microsoft.FSharp.Core.StructAttribute]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct InviteUpdatedEvent : IEquatable<InviteUpdatedEvent>, IStructuralEquatable, IComparable<InviteUpdatedEvent>, IComparable, IStructuralComparable
{
  /// <summary>
  /// These fields stay hidden in the debugger because the matching public properties already show
  /// the same values.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int sessionId;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly string audioCodecNames;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly string videoCodecNames;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly bool existsAudio;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly bool existsVideo;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly bool existsScreen;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly string sipMessage;

  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly DateTimeOffset time;

  /// <summary>
  /// This attribute tells the trimmer to keep every public and non-public field and property of
  /// this type whenever the constructor is kept, so reflection over the record, such as the
  /// formatting in ToString, still finds them.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute((((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields) | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties) | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(global::GarteNex.T.PortSipSession.InviteUpdatedEvent))]
  public InviteUpdatedEvent(int sessionId, string audioCodecNames, string videoCodecNames, bool existsAudio, bool existsVideo, bool existsScreen, string sipMessage, DateTimeOffset time)
  {
    {
      // No argument is checked, so null strings are stored as given, and the comparison, equality
      // and hash code below all handle null.
      this.sessionId = sessionId;
      this.audioCodecNames = audioCodecNames;
      this.videoCodecNames = videoCodecNames;
      this.existsAudio = existsAudio;
      this.existsVideo = existsVideo;
      this.existsScreen = existsScreen;
      this.sipMessage = sipMessage;
      this.time = time;
    }
  }

  /// <summary>
  /// The index in each mapping attribute, 0 to 7, is the field's position in the record, and it
  /// matches the order used by CompareTo and Equals.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
  public int SessionId
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.sessionId;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
  public string AudioCodecNames
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.audioCodecNames;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
  public string VideoCodecNames
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.videoCodecNames;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
  public bool ExistsAudio
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.existsAudio;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
  public bool ExistsVideo
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.existsVideo;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
  public bool ExistsScreen
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.existsScreen;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
  public string SipMessage
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.sipMessage;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
  public DateTimeOffset Time
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get
    {
      return this.time;
    }
  }
  public override string ToString()
  {
    // The F# "%+A" format prints the record through reflection with its field names, so the output
    // follows the properties and needs no change when a field is added.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteUpdatedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteUpdatedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.InviteUpdatedEvent>("%+A")).Invoke(this);
  }

  public int CompareTo(InviteUpdatedEvent obj)
  {
    ref readonly global::GarteNex.T.PortSipSession.InviteUpdatedEvent obj2 = ref obj;
    int num = this.sessionId;
    int num2 = obj2.sessionId;
    // This is a three-way compare without subtraction, so extreme values cannot overflow. For 5 vs
    // 3 it gives 1 - 0 = 1, for 3 vs 5 it gives 0 - 1 = -1, and for equal ids it gives 0.
    int num3 = ((num > num2) ? 1 : 0) - ((num >= num2) ? 0 : 1);
    if (num3 != 0)
    {
      return num3;
    }

    // An ordinal comparison looks at UTF-16 code units and ignores culture. A null string sorts
    // before any non-null string, and two nulls are equal.
    int num4 = global::System.String.CompareOrdinal(this.audioCodecNames, obj2.audioCodecNames);
    if (num4 != 0)
    {
      return num4;
    }

    int num5 = global::System.String.CompareOrdinal(this.videoCodecNames, obj2.videoCodecNames);
    if (num5 != 0)
    {
      return num5;
    }

    bool flag = this.existsAudio;
    bool flag2 = obj2.existsAudio;
    // False sorts before true: true vs false gives 1 - 0 = 1, false vs true gives 0 - 1 = -1, and
    // equal flags give 0 and fall through to the next field.
    int num6 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num6 != 0)
    {
      return num6;
    }

    flag = this.existsVideo;
    flag2 = obj2.existsVideo;
    int num7 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num7 != 0)
    {
      return num7;
    }

    flag = this.existsScreen;
    flag2 = obj2.existsScreen;
    int num8 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num8 != 0)
    {
      return num8;
    }

    int num9 = global::System.String.CompareOrdinal(this.sipMessage, obj2.sipMessage);
    if (num9 != 0)
    {
      return num9;
    }

    // The timestamp is compared last, through F#'s generic comparer. DateTimeOffset orders by
    // instant, so two times at the same moment with different offsets give 0.
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.time, obj2.time);
  }

  public int CompareTo(object obj)
  {
    // The cast throws InvalidCastException for a value of another type and NullReferenceException
    // for null, unlike Equals(object), which returns false.
    return this.CompareTo((InviteUpdatedEvent)obj);
  }

  /// <summary>
  /// This repeats the typed CompareTo step by step, but the given comparer is only passed to the
  /// timestamp compare. Strings and flags still compare ordinally and ignore it.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    InviteUpdatedEvent obj2 = (InviteUpdatedEvent)obj;
    ref readonly global::GarteNex.T.PortSipSession.InviteUpdatedEvent obj3 = ref obj2;
    int num = this.sessionId;
    int num2 = obj3.sessionId;
    int num3 = ((num > num2) ? 1 : 0) - ((num >= num2) ? 0 : 1);
    if (num3 != 0)
    {
      return num3;
    }

    int num4 = global::System.String.CompareOrdinal(this.audioCodecNames, obj3.audioCodecNames);
    if (num4 != 0)
    {
      return num4;
    }

    int num5 = global::System.String.CompareOrdinal(this.videoCodecNames, obj3.videoCodecNames);
    if (num5 != 0)
    {
      return num5;
    }

    bool flag = this.existsAudio;
    bool flag2 = obj3.existsAudio;
    int num6 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num6 != 0)
    {
      return num6;
    }

    flag = this.existsVideo;
    flag2 = obj3.existsVideo;
    int num7 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num7 != 0)
    {
      return num7;
    }

    flag = this.existsScreen;
    flag2 = obj3.existsScreen;
    int num8 = ((flag && !flag2) ? 1 : 0) - ((!flag && flag2) ? 1 : 0);
    if (num8 != 0)
    {
      return num8;
    }

    int num9 = global::System.String.CompareOrdinal(this.sipMessage, obj3.sipMessage);
    if (num9 != 0)
    {
      return num9;
    }

    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj3.time);
  }

  public int GetHashCode(IEqualityComparer comp)
  {
    int num = 0;
    // Each field is folded in with num = C + (h + (num << 6) + (num >> 2)) in unchecked int
    // arithmetic, so overflow wraps. For example, a previous num of 4 adds (4 << 6) + (4 >> 2) =
    // 256 + 1 = 257 before the field hash h and the constant. Fields go in reverse order,
    // timestamp first and session id last.
    num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
    int num2 = -1640531527;
    string text = this.sipMessage;
    string text2 = text;
    int num3;
    if (text2 != null)
    {
      // string.GetHashCode is ordinal and ignores comp, which matches the ordinal String.Equals
      // used in Equals. On .NET Core it is randomized per process, so these hash codes must not be
      // stored or sent elsewhere.
      num3 = text.GetHashCode();
    }
    else
    {
      // A null string adds 0, so a null and a string that happens to hash to 0 mix the same way
      // here, while Equals still tells them apart.
      num3 = 0;
    }

    num = num2 + (num3 + ((num << 6) + (num >> 2)));
    int num4 = -1640531527;
    // A flag adds 1 when true and 0 when false.
    num = num4 + ((this.existsScreen ? 1 : 0) + ((num << 6) + (num >> 2)));
    int num5 = -1640531527;
    num = num5 + ((this.existsVideo ? 1 : 0) + ((num << 6) + (num >> 2)));
    int num6 = -1640531527;
    num = num6 + ((this.existsAudio ? 1 : 0) + ((num << 6) + (num >> 2)));
    int num7 = -1640531527;
    string text3 = this.videoCodecNames;
    string text4 = text3;
    int num8;
    if (text4 != null)
    {
      num8 = text3.GetHashCode();
    }
    else
    {
      num8 = 0;
    }

    num = num7 + (num8 + ((num << 6) + (num >> 2)));
    int num9 = -1640531527;
    string text5 = this.audioCodecNames;
    string text6 = text5;
    int num10;
    if (text6 != null)
    {
      num10 = text5.GetHashCode();
    }
    else
    {
      num10 = 0;
    }

    num = num9 + (num10 + ((num << 6) + (num >> 2)));
    int num11 = -1640531527;
    // The session id goes in as its raw int value, with no extra hashing.
    num = num11 + (this.sessionId + ((num << 6) + (num >> 2)));
    return num;
  }

  public override int GetHashCode()
  {
    // This uses the same generic equality comparer that Equals relies on, so two events that are
    // equal always get the same hash code.
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(InviteUpdatedEvent obj, IEqualityComparer comp)
  {
    ref readonly global::GarteNex.T.PortSipSession.InviteUpdatedEvent obj2 = ref obj;
    // The nested checks stop at the first field that differs, in the same order as CompareTo.
    // String fields use ordinal String.Equals, where two nulls are equal.
    if (this.sessionId == obj2.sessionId)
    {
      if (global::System.String.Equals(this.audioCodecNames, obj2.audioCodecNames))
      {
        if (global::System.String.Equals(this.videoCodecNames, obj2.videoCodecNames))
        {
          if (this.existsAudio == obj2.existsAudio)
          {
            if (this.existsVideo == obj2.existsVideo)
            {
              if (this.existsScreen == obj2.existsScreen)
              {
                if (global::System.String.Equals(this.sipMessage, obj2.sipMessage))
                {
                  // Only the timestamp is checked through the supplied comparer. All other fields
                  // ignore comp.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj2.time);
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return false;
    }

    return false;
  }
  public bool Equals(object obj, IEqualityComparer comp)
  {
    object p = obj;
    // The type test is false for null and for any other type, so this returns false instead of
    // throwing.
    if (p is InviteUpdatedEvent)
    {
      InviteUpdatedEvent obj2 = (InviteUpdatedEvent)p;
      return this.Equals(obj2, comp);
    }

    return false;
  }

  public bool Equals(InviteUpdatedEvent obj)
  {
    ref readonly global::GarteNex.T.PortSipSession.InviteUpdatedEvent obj2 = ref obj;
    if (this.sessionId == obj2.sessionId)
    {
      if (global::System.String.Equals(this.audioCodecNames, obj2.audioCodecNames))
      {
        if (global::System.String.Equals(this.videoCodecNames, obj2.videoCodecNames))
        {
          if (this.existsAudio == obj2.existsAudio)
          {
            if (this.existsVideo == obj2.existsVideo)
            {
              if (this.existsScreen == obj2.existsScreen)
              {
                if (global::System.String.Equals(this.sipMessage, obj2.sipMessage))
                {
                  // The timestamp is checked with F# generic equality and no outside comparer, so
                  // two times at the same instant are equal even when their offsets differ.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj2.time);
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return false;
    }

    return false;
  }
  public override bool Equals(object obj)
  {
    object p = obj;
    if (p is InviteUpdatedEvent)
    {
      InviteUpdatedEvent obj2 = (InviteUpdatedEvent)p;
      // The boxed value is unboxed into a copy and checked with the typed Equals, so boxed and
      // unboxed calls give the same result.
      return this.Equals(obj2);
    }

    return false;
  }
}
