/*
 * Holds one user's access rights as an immutable ten-section value and gives it the structural
 * equality, ordering and hashing of an F# struct record. Callers build grants through the
 * constructor, or combine them with Append starting from Empty; each section is picked from one
 * input or the other, and the two non-optional sections are combined part by part. Equality, both
 * CompareTo overloads and GetHashCode visit the same ten fields, and each takes an optional
 * comparer that it passes down to every field. No state is shared between instances and nothing
 * mutates after construction, so no call order is required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using global::GarteNex.Platform.Domain;
using Microsoft.FSharp.Core;


namespace GarteNex.T.Access
{
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.StructAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public readonly partial struct Access : global::System.IEquatable<global::GarteNex.T.Access.Access>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.Access.Access>, global::System.IComparable, global::System.Collections.IStructuralComparable
  , global::GarteNex.Platform.Domain.IMonoid<global::GarteNex.T.Access.Access>{

    /// <summary>
    /// Record of one user's rights. calls and conversationStatuses are always present, while every
    /// other section is a value option in which ValueNone means no access to that area. Field
    /// positions 0 to 9 in CompilationMapping fix the order used by comparison and by the record's
    /// reflection metadata.
    /// </summary>
    // The names StateModule.reducer reads the sections under.
    internal global::GarteNex.T.Access.CallsAccess callsAccess => calls;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess> messagingSessionsAccess => messagingSessions;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess> employeeDetailsAccess => employeeDetails;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess> phoneBookAccess => phoneBook;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess> operatorSessionAccess => operatorSession;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess> operatorDirectionsAccess => operatorDirections;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess> statusesAccess => statuses;
    internal global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess> exportAccess => export;
    internal global::GarteNex.T.Access.ConversationStatusesAccess conversationStatusesAccess => conversationStatuses;

    /// <summary>
    /// Backing fields are hidden from the debugger so that only the positioned properties appear.
    /// calls is a plain value rather than an option, so every grant carries a calls section, even
    /// when all of its inner parts are ValueNone as in EmptyAccess.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.T.Access.CallsAccess calls;

    /// <summary>
    /// The field index links this property to record position 0 for F# reflection and %A printing,
    /// and it matches the first constructor parameter; renumbering the properties without
    /// reordering the constructor would mismatch them.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::GarteNex.T.Access.CallsAccess Calls
    {
      // Marked as non-user code, so debuggers step over this trivial getter instead of stopping in
      // it.
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.calls;
      }
    }

    /// <summary>
    /// ValueNone means the section is not granted. When both grants in Append carry this section,
    /// m2's value replaces m1's whole, and their inner contents are not merged.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess> messagingSessions;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess> MessagingSessions
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.messagingSessions;
      }
    }

    /// <summary>
    /// Optional section at position 2; like the other option fields it is compared, hashed and
    /// tested for equality only as a whole value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess> employeeDetails;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess> EmployeeDetails
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.employeeDetails;
      }
    }

    /// <summary>
    /// Optional section at position 3; Append keeps m1's phone book only when m2 has none.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess> phoneBook;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess> PhoneBook
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.phoneBook;
      }
    }

    /// <summary>
    /// Optional section at position 4, fourth in line to break a tie after calls, messaging
    /// sessions, employee details and phone book have compared equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess> operatorSession;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess> OperatorSession
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.operatorSession;
      }
    }

    /// <summary>
    /// Optional section at position 5; a difference here decides CompareTo only when positions 0 to
    /// 4 compare equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess> operatorDirections;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess> OperatorDirections
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.operatorDirections;
      }
    }

    /// <summary>
    /// Optional section at position 6, compared after operator directions and before export.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess> statuses;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess> Statuses
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.statuses;
      }
    }

    /// <summary>
    /// Optional section at position 7; the name export is an ordinary C# identifier and is used as
    /// is.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess> export;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess> Export
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.export;
      }
    }

    /// <summary>
    /// Non-optional section holding two Range options, mineAccess and anyAccess. Append chooses
    /// each of the two separately, so one grant can supply mine while another supplies any.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.T.Access.ConversationStatusesAccess conversationStatuses;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public global::GarteNex.T.Access.ConversationStatusesAccess ConversationStatuses
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.conversationStatuses;
      }
    }

    /// <summary>
    /// The only field whose name ends in Access. It is the last field CompareTo and Equals check
    /// and the first one GetHashCode folds in.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.SearchAccess> searchAccess;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.SearchAccess> SearchAccess
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get
      {
        return this.searchAccess;
      }
    }

    /// <summary>
    /// DynamicDependency tells the trimmer to keep every field and property of Access, so
    /// reflection-based code such as the %A printer in ToString still finds them in a trimmed
    /// build.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.Access.Access))]
    public Access(global::GarteNex.T.Access.CallsAccess calls, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess> messagingSessions, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess> employeeDetails, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess> phoneBook, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess> operatorSession, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess> operatorDirections, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess> statuses, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess> export, global::GarteNex.T.Access.ConversationStatusesAccess conversationStatuses, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.SearchAccess> searchAccess)
    {
      // The constructor stores its arguments without checks, so any mix of ValueNone and ValueSome
      // is accepted, including a grant equal to Empty.
      this.calls = calls;
      this.messagingSessions = messagingSessions;
      this.employeeDetails = employeeDetails;
      this.phoneBook = phoneBook;
      this.operatorSession = operatorSession;
      this.operatorDirections = operatorDirections;
      this.statuses = statuses;
      this.export = export;
      this.conversationStatuses = conversationStatuses;
      this.searchAccess = searchAccess;
    }

    public override string ToString()
    {
      // Formats the record with F#'s %+A structured printer. A new format object is created on
      // every call, so ToString is meant for display and logging rather than for hot paths.
      return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.Access.Access, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.Access.Access, string>, Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.Access.Access>("%+A")).Invoke(this);
    }

    public int CompareTo(global::GarteNex.T.Access.Access obj)
    {
      // Compares lexicographically in field order 0 to 9: the first field whose comparison is
      // nonzero decides, and later fields are not examined. For example, if two grants differ in
      // both calls and searchAccess, only the calls comparison decides the sign.
      global::GarteNex.T.Access.Access other = obj;
      int callsResult;
      // GenericComparer makes nested F# values compare structurally, the same as calling the
      // comparer overload with that comparer.
      if ((callsResult = this.calls.CompareTo((object)other.calls, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
      {
        return callsResult;
      }
      else
      {
        int messagingResult;
        if ((messagingResult = this.messagingSessions.CompareTo((object)other.messagingSessions, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
        {
          return messagingResult;
        }
        else
        {
          int employeeResult;
          if ((employeeResult = this.employeeDetails.CompareTo((object)other.employeeDetails, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
          {
            return employeeResult;
          }
          else
          {
            int phoneBookResult;
            if ((phoneBookResult = this.phoneBook.CompareTo((object)other.phoneBook, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
            {
              return phoneBookResult;
            }
            else
            {
              int sessionResult;
              if ((sessionResult = this.operatorSession.CompareTo((object)other.operatorSession, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
              {
                return sessionResult;
              }
              else
              {
                int directionsResult;
                if ((directionsResult = this.operatorDirections.CompareTo((object)other.operatorDirections, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
                {
                  return directionsResult;
                }
                else
                {
                  int statusesResult;
                  if ((statusesResult = this.statuses.CompareTo((object)other.statuses, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
                  {
                    return statusesResult;
                  }
                  else
                  {
                    int exportResult;
                    if ((exportResult = this.export.CompareTo((object)other.export, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
                    {
                      return exportResult;
                    }
                    else
                    {
                      int conversationResult;
                      if ((conversationResult = this.conversationStatuses.CompareTo((object)other.conversationStatuses, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer)) != 0)
                      {
                        return conversationResult;
                      }
                      else
                      {
                        // The last field's result is returned unchanged, so CompareTo yields 0
                        // only when all ten fields compare equal.
                        return this.searchAccess.CompareTo((object)other.searchAccess, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    public int CompareTo(object obj)
    {
      // Unboxes to Access, so an argument that is null or of another type throws at the cast
      // instead of returning a value.
      return CompareTo((global::GarteNex.T.Access.Access)obj);
    }

    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      // Same lexicographic walk as the typed overload, but every field uses the caller's comparer.
      // The cast throws for null or for objects of other types.
      global::GarteNex.T.Access.Access other = (global::GarteNex.T.Access.Access)obj;
      int callsResult;
      // A custom comparer reaches every nested value, so two comparers can order the same pair of
      // grants differently.
      if ((callsResult = this.calls.CompareTo((object)other.calls, comp)) != 0)
      {
        return callsResult;
      }
      else
      {
        int messagingResult;
        if ((messagingResult = this.messagingSessions.CompareTo((object)other.messagingSessions, comp)) != 0)
        {
          return messagingResult;
        }
        else
        {
          int employeeResult;
          if ((employeeResult = this.employeeDetails.CompareTo((object)other.employeeDetails, comp)) != 0)
          {
            return employeeResult;
          }
          else
          {
            int phoneBookResult;
            if ((phoneBookResult = this.phoneBook.CompareTo((object)other.phoneBook, comp)) != 0)
            {
              return phoneBookResult;
            }
            else
            {
              int sessionResult;
              if ((sessionResult = this.operatorSession.CompareTo((object)other.operatorSession, comp)) != 0)
              {
                return sessionResult;
              }
              else
              {
                int directionsResult;
                if ((directionsResult = this.operatorDirections.CompareTo((object)other.operatorDirections, comp)) != 0)
                {
                  return directionsResult;
                }
                else
                {
                  int statusesResult;
                  if ((statusesResult = this.statuses.CompareTo((object)other.statuses, comp)) != 0)
                  {
                    return statusesResult;
                  }
                  else
                  {
                    int exportResult;
                    if ((exportResult = this.export.CompareTo((object)other.export, comp)) != 0)
                    {
                      return exportResult;
                    }
                    else
                    {
                      int conversationResult;
                      if ((conversationResult = this.conversationStatuses.CompareTo((object)other.conversationStatuses, comp)) != 0)
                      {
                        return conversationResult;
                      }
                      else
                      {
                        // As in the typed overload, 0 here means that all ten fields are equal
                        // under comp.
                        return this.searchAccess.CompareTo((object)other.searchAccess, comp);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      // Folds the fields in reverse order, from searchAccess down to calls. Each step adds the
      // constant to the field's hash and to the running value shifted left by 6 plus the running
      // value shifted right by 2.
      int num = 0;
      // Unchecked lets the shifts and sums wrap on overflow instead of throwing, which the mixing
      // depends on.
      unchecked
      {
        // num is still 0 here, so the shifted terms add nothing; for example, a searchAccess hash
        // of 0 leaves num at -1640531527. Because int shifts right arithmetically, a negative num
        // stays negative after num >> 2.
        num = ((-1640531527 + this.searchAccess.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.conversationStatuses.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.export.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.statuses.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.operatorDirections.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.operatorSession.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.phoneBook.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.employeeDetails.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        num = ((-1640531527 + this.messagingSessions.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
        // calls is folded last, so it takes the least mixing. Grants that are equal under comp get
        // equal hashes because every field hashes through the same comp.
        return (-1640531527 + this.calls.GetHashCode(comp)) + ((num << 6) + (num >> 2));
      }
    }

    public override int GetHashCode()
    {
      // Uses F#'s generic equality comparer so that the default hash agrees with structural
      // equality of the nested values.
      return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(global::GarteNex.T.Access.Access obj, System.Collections.IEqualityComparer comp)
    {
      global::GarteNex.T.Access.Access other = obj;
      // Short-circuits on the first unequal field, so later fields are not compared. calls and
      // conversationStatuses take comp directly, while the option fields are boxed for the object
      // overload.
      if ((this.calls.Equals(other.calls, comp)) && (this.messagingSessions.Equals((object)other.messagingSessions, comp)) && (this.employeeDetails.Equals((object)other.employeeDetails, comp)) && (this.phoneBook.Equals((object)other.phoneBook, comp)) && (this.operatorSession.Equals((object)other.operatorSession, comp)) && (this.operatorDirections.Equals((object)other.operatorDirections, comp)) && (this.statuses.Equals((object)other.statuses, comp)) && (this.export.Equals((object)other.export, comp)) && (this.conversationStatuses.Equals(other.conversationStatuses, comp)))
      {
        // Reached only when the first nine fields all match, so searchAccess alone decides the
        // result.
        return this.searchAccess.Equals((object)other.searchAccess, comp);
      }
      else
      {
        return false;
      }
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      // A type test rather than a cast: null or any object that is not an Access returns false
      // instead of throwing.
      if (obj is Access)
      {
        return this.Equals((global::GarteNex.T.Access.Access)obj, comp);
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Empty is the static member that IMonoid consumers look up. It always returns a freshly
    /// built empty grant.
    /// </summary>
    public static global::GarteNex.T.Access.Access Empty => EmptyAccess();

    /// <summary>
    /// Joins two grants section by section: where the second grants a section it wins, otherwise
    /// the first's stays, so appending Empty on either side changes nothing.
    /// </summary>
    public static global::GarteNex.T.Access.Access Append(global::GarteNex.T.Access.Access m1, global::GarteNex.T.Access.Access m2)
    {
      // Right-biased choice: second wins whenever it holds a value. For example, Or(ValueSome a,
      // ValueSome b) is b and Or(ValueSome a, ValueNone) is a. The choice is associative, so
      // chained Appends give the same result however they are grouped.
      static global::Microsoft.FSharp.Core.FSharpValueOption<T> Or<T>(global::Microsoft.FSharp.Core.FSharpValueOption<T> first, global::Microsoft.FSharp.Core.FSharpValueOption<T> second) => second.IsSome ? second : first;
      // Not commutative: if m1.export is ValueSome a and m2.export is ValueSome b, then Append(m1,
      // m2) has b and Append(m2, m1) has a. Calls is rebuilt from its list-calls mine and any
      // levels and its live-listen and external-number parts, each chosen with Or.
      return new global::GarteNex.T.Access.Access(
        new global::GarteNex.T.Access.CallsAccess(
          new global::GarteNex.T.Access.ListCallsAccess(Or(m1.calls.listCallsAccess.mineAccess, m2.calls.listCallsAccess.mineAccess), Or(m1.calls.listCallsAccess.anyAccess, m2.calls.listCallsAccess.anyAccess)),
          Or(m1.calls.liveListenAccess, m2.calls.liveListenAccess), Or(m1.calls.callToExternalNumberAccess, m2.calls.callToExternalNumberAccess)),
        Or(m1.messagingSessions, m2.messagingSessions), Or(m1.employeeDetails, m2.employeeDetails), Or(m1.phoneBook, m2.phoneBook),
        Or(m1.operatorSession, m2.operatorSession), Or(m1.operatorDirections, m2.operatorDirections), Or(m1.statuses, m2.statuses), Or(m1.export, m2.export),
        new global::GarteNex.T.Access.ConversationStatusesAccess(Or(m1.conversationStatuses.mineAccess, m2.conversationStatuses.mineAccess), Or(m1.conversationStatuses.anyAccess, m2.conversationStatuses.anyAccess)),
        Or(m1.searchAccess, m2.searchAccess));
    }

    /// <summary>
    /// Builds a grant in which every optional section, and every inner option of calls and
    /// conversationStatuses, is ValueNone. Or never picks such a value over a present one, which is
    /// why Empty leaves the other grant unchanged.
    /// </summary>
    private static global::GarteNex.T.Access.Access EmptyAccess()
    {
      // The value is built again on each call, and it equals every other Empty because equality is
      // structural.
      return new global::GarteNex.T.Access.Access(new global::GarteNex.T.Access.CallsAccess(new global::GarteNex.T.Access.ListCallsAccess(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ListCallsAccessLevel>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ListCallsAccessLevel>.ValueNone), global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.LiveListenCallsAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.CallToExternalNumberAccess>.ValueNone), global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess>.ValueNone, new global::GarteNex.T.Access.ConversationStatusesAccess(global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.Range>.ValueNone, global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.Range>.ValueNone), global::Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.SearchAccess>.ValueNone);
    }

    public bool Equals(global::GarteNex.T.Access.Access obj)
    {
      global::GarteNex.T.Access.Access other = obj;
      // Checks fields in order 0 to 9 and stops at the first mismatch. The option fields use
      // FSharp.Core's ER generic equality intrinsic, and calls and conversationStatuses use their
      // own typed Equals.
      return (((((((((this.calls.Equals(other.calls)) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.MessagingSessionsAccess>>(this.messagingSessions, other.messagingSessions))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.EmployeeDetailsAccess>>(this.employeeDetails, other.employeeDetails))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.PhoneBookAccess>>(this.phoneBook, other.phoneBook))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorSessionAccess>>(this.operatorSession, other.operatorSession))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.OperatorDirectionsAccess>>(this.operatorDirections, other.operatorDirections))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.StatusesAccess>>(this.statuses, other.statuses))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.ExportAccess>>(this.export, other.export))) && (this.conversationStatuses.Equals(other.conversationStatuses))) && (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.T.Access.SearchAccess>>(this.searchAccess, other.searchAccess));
    }

    public override bool Equals(object obj)
    {
      // Boxed values are unboxed only after the type test, so null and objects of other types give
      // false, the same as in the comparer overload.
      if (obj is Access)
      {
        return this.Equals((global::GarteNex.T.Access.Access)obj);
      }
      else
      {
        return false;
      }
    }
  }
}
