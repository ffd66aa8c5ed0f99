/*
 * Defines two immutable F# record structs that carry event data. The first holds from and to
 * display names and addresses, the Mimeand and SubMimeand strings, a payload byte array with a
 * separately stored length, and a timestamp. The second pairs a session id and a message id with a
 * timestamp. Each value is set once through its constructor and then read through getter
 * properties over internal readonly fields. Both types implement structural equality, hashing and
 * ordering over all their fields in a fixed order, so they work as dictionary keys, set members or
 * sort keys. The typed and object overloads share the same field-by-field logic, and the
 * comparer-taking overloads apply the comparer only to the array and DateTimeOffset fields.
 */
namespace GarteNex.T.PortSipSession {
  /// <summary>
  /// An immutable record of nine values. Two instances are equal, and compare as equal, only when
  /// all nine fields match, so the payload bytes and the timestamp are part of its identity.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.Struct]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public readonly struct RecvOutOfDialogMessageEvent : global::System.IEquatable<global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _FromDisplayName_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _From_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _ToDisplayName_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _To_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _Mimeand_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly string _SubMimeand_;
    
    /// <summary>
    /// Holds the array reference passed to the constructor, not a copy. Array elements stay
    /// writable, so changing them after construction changes this value's equality, ordering and
    /// hash code.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly byte[] _MessageData_;
    
    /// <summary>
    /// Stored separately from MessageData, and the constructor does not check it against the
    /// array's Length. Equality and ordering treat it as a field of its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _MessageDataLength_;
    
    /// <summary>
    /// Equality, ordering and hashing of this field go through DateTimeOffset, which works on the
    /// UTC instant. Two times with different offsets but the same instant therefore count as equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.DateTimeOffset _Time_;
    /// <summary>
    /// The Field index in CompilationMappingAttribute marks this property's position in the record.
    /// Indexes 0 to 8 follow the constructor's parameter order, which is also the order CompareTo
    /// checks fields in.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string FromDisplayName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._FromDisplayName_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string From {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._From_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public string ToDisplayName {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._ToDisplayName_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string To {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._To_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public string Mimeand {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._Mimeand_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public string SubMimeand {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._SubMimeand_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public byte[] MessageData {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._MessageData_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public int MessageDataLength {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._MessageDataLength_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public global::System.DateTimeOffset Time {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._Time_;
      }
    }
    
    /// <summary>
    /// DynamicDependencyAttribute keeps all fields and properties of this type under IL trimming
    /// whenever the constructor is kept, so reflection over them still finds them. The %+A
    /// formatting in ToString reads the record this way.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent))]
    public RecvOutOfDialogMessageEvent(string fromDisplayName, string from, string toDisplayName, string to, string mimeand, string subMimeand, byte[] messageData, int messageDataLength, global::System.DateTimeOffset time) {
      // Every argument is stored as given, with no checks: null strings, a null or empty array and
      // any length value are all accepted.
      this._FromDisplayName_ = fromDisplayName;
      this._From_ = from;
      this._ToDisplayName_ = toDisplayName;
      this._To_ = to;
      this._Mimeand_ = mimeand;
      this._SubMimeand_ = subMimeand;
      this._MessageData_ = messageData;
      this._MessageDataLength_ = messageDataLength;
      this._Time_ = time;
    }
    
    /// <summary>
    /// Formats the whole value with F#'s structured %+A printf format, which lists the record's
    /// fields by name.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent>("%+A")).Invoke(this);
    }
    
    /// <summary>
    /// Orders fields lexicographically in declaration order and returns at the first field that
    /// differs. Strings use String.CompareOrdinal, so they order by UTF-16 code unit and a null
    /// string sorts before any non-null one. For string fields the result keeps the sign of that
    /// first difference but is not limited to -1 or 1.
    /// </summary>
    public int CompareTo(global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent obj) {
      int num = global::System.String.CompareOrdinal(this._FromDisplayName_, obj._FromDisplayName_);
      int result;
      if (num < 0) {
        result = num;
      } else {
        // At this point num <= 0 means num is exactly 0, so the fields tie and the next field
        // decides. The else branch returns the positive num. This three-way pattern repeats at
        // every level below.
        if (num <= 0) {
          num = global::System.String.CompareOrdinal(this._From_, obj._From_);
          if (num < 0) {
            result = num;
          } else {
            if (num <= 0) {
              num = global::System.String.CompareOrdinal(this._ToDisplayName_, obj._ToDisplayName_);
              if (num < 0) {
                result = num;
              } else {
                if (num <= 0) {
                  num = global::System.String.CompareOrdinal(this._To_, obj._To_);
                  if (num < 0) {
                    result = num;
                  } else {
                    if (num <= 0) {
                      num = global::System.String.CompareOrdinal(this._Mimeand_, obj._Mimeand_);
                      if (num < 0) {
                        result = num;
                      } else {
                        if (num <= 0) {
                          num = global::System.String.CompareOrdinal(this._SubMimeand_, obj._SubMimeand_);
                          if (num < 0) {
                            result = num;
                          } else {
                            if (num <= 0) {
                              // Compares the payload arrays by content, not by reference, using F#
                              // generic comparison with the default GenericComparer.
                              num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._MessageData_, obj._MessageData_);
                              if (num < 0) {
                                result = num;
                              } else {
                                if (num <= 0) {
                                  // Builds -1, 0 or 1 from two booleans instead of subtracting the
                                  // ints, because subtraction can overflow. For 5 versus 3 this
                                  // gives 1 - 0 = 1, whereas int.MinValue minus 1 could not yield
                                  // the right sign.
                                  num = (this._MessageDataLength_ > obj._MessageDataLength_ ? 1 : 0) - (this._MessageDataLength_ < obj._MessageDataLength_ ? 1 : 0);
                                  if (num < 0) {
                                    result = num;
                                  } else {
                                    if (num <= 0) {
                                      // Time breaks the final tie, so two events that differ only
                                      // in time are ordered by their UTC instants.
                                      result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._Time_, obj._Time_);
                                    } else {
                                      result = num;
                                    }
                                  }
                                } else {
                                  result = num;
                                }
                              }
                            } else {
                              result = num;
                            }
                          }
                        } else {
                          result = num;
                        }
                      }
                    } else {
                      result = num;
                    }
                  }
                } else {
                  result = num;
                }
              }
            } else {
              result = num;
            }
          }
        } else {
          result = num;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Unboxes obj directly, then delegates to the typed CompareTo above. A boxed value of another
    /// type throws InvalidCastException and null throws NullReferenceException; neither returns a
    /// sign.
    /// </summary>
    public int CompareTo(object obj) {
      return ((global::System.IComparable<global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent>)this).CompareTo(((global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent)obj));
    }
    
    /// <summary>
    /// Uses the same field order and rules as the typed CompareTo, but comp is used only for
    /// MessageData and Time. The string fields always compare ordinally, whatever comparer is
    /// passed. The cast on entry fails the same way as in CompareTo(object).
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent recvOutOfDialogMessageEvent = ((global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent)obj);
      int num = global::System.String.CompareOrdinal(this._FromDisplayName_, recvOutOfDialogMessageEvent._FromDisplayName_);
      int result;
      if (num < 0) {
        result = num;
      } else {
        if (num <= 0) {
          num = global::System.String.CompareOrdinal(this._From_, recvOutOfDialogMessageEvent._From_);
          if (num < 0) {
            result = num;
          } else {
            if (num <= 0) {
              num = global::System.String.CompareOrdinal(this._ToDisplayName_, recvOutOfDialogMessageEvent._ToDisplayName_);
              if (num < 0) {
                result = num;
              } else {
                if (num <= 0) {
                  num = global::System.String.CompareOrdinal(this._To_, recvOutOfDialogMessageEvent._To_);
                  if (num < 0) {
                    result = num;
                  } else {
                    if (num <= 0) {
                      num = global::System.String.CompareOrdinal(this._Mimeand_, recvOutOfDialogMessageEvent._Mimeand_);
                      if (num < 0) {
                        result = num;
                      } else {
                        if (num <= 0) {
                          num = global::System.String.CompareOrdinal(this._SubMimeand_, recvOutOfDialogMessageEvent._SubMimeand_);
                          if (num < 0) {
                            result = num;
                          } else {
                            if (num <= 0) {
                              num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, this._MessageData_, recvOutOfDialogMessageEvent._MessageData_);
                              if (num < 0) {
                                result = num;
                              } else {
                                if (num <= 0) {
                                  num = (this._MessageDataLength_ > recvOutOfDialogMessageEvent._MessageDataLength_ ? 1 : 0) - (this._MessageDataLength_ < recvOutOfDialogMessageEvent._MessageDataLength_ ? 1 : 0);
                                  if (num < 0) {
                                    result = num;
                                  } else {
                                    if (num <= 0) {
                                      result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_, recvOutOfDialogMessageEvent._Time_);
                                    } else {
                                      result = num;
                                    }
                                  }
                                } else {
                                  result = num;
                                }
                              }
                            } else {
                              result = num;
                            }
                          }
                        } else {
                          result = num;
                        }
                      }
                    } else {
                      result = num;
                    }
                  }
                } else {
                  result = num;
                }
              }
            } else {
              result = num;
            }
          }
        } else {
          result = num;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Folds every field into one hash, starting from 0 and taking fields in reverse declaration
    /// order. Each step computes constant + (fieldHash + ((num &lt;&lt; 6) + (num &gt;&gt; 2))).
    /// For example, a running value of 4 contributes (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 256 + 1 =
    /// 257 before the next field's hash and the constant are added.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      int num = 0;
      // The time is hashed through comp. Because >> on an int is an arithmetic shift, a negative
      // running value keeps its sign in the num >> 2 term.
      num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (this._MessageDataLength_ + ((num << 6) + (num >> 2)));
      num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, this._MessageData_) + ((num << 6) + (num >> 2)));
      // Each string hashes with its own GetHashCode rather than comp, and a null string
      // contributes 0. This matches Equals, which also compares strings ordinally regardless of
      // comp.
      num = -1640531527 + ((this._SubMimeand_ == null ? 0 : this._SubMimeand_.GetHashCode()) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((this._Mimeand_ == null ? 0 : this._Mimeand_.GetHashCode()) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((this._To_ == null ? 0 : this._To_.GetHashCode()) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((this._ToDisplayName_ == null ? 0 : this._ToDisplayName_.GetHashCode()) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((this._From_ == null ? 0 : this._From_.GetHashCode()) + ((num << 6) + (num >> 2)));
      return -1640531527 + ((this._FromDisplayName_ == null ? 0 : this._FromDisplayName_.GetHashCode()) + ((num << 6) + (num >> 2)));
    }
    
    /// <summary>
    /// Calls the comparer overload with F#'s GenericEqualityComparer, so the payload array hashes
    /// by content. This keeps the hash consistent with Equals, which also compares the array by
    /// content.
    /// </summary>
    public override int GetHashCode() {
      return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Checks the fields one by one and stops at the first mismatch. comp applies only to
    /// MessageData and Time; strings use String.Equals, which is ordinal and treats two nulls as
    /// equal.
    /// </summary>
    public bool Equals(global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent obj, global::System.Collections.IEqualityComparer comp) {
      return global::System.String.Equals(this._FromDisplayName_, obj._FromDisplayName_) && global::System.String.Equals(this._From_, obj._From_) && global::System.String.Equals(this._ToDisplayName_, obj._ToDisplayName_) && global::System.String.Equals(this._To_, obj._To_) && global::System.String.Equals(this._Mimeand_, obj._Mimeand_) && global::System.String.Equals(this._SubMimeand_, obj._SubMimeand_) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, this._MessageData_, obj._MessageData_) && this._MessageDataLength_ == obj._MessageDataLength_ && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_, obj._Time_);
    }
    
    /// <summary>
    /// Returns false for null or for any boxed value that is not this struct type, instead of
    /// throwing as CompareTo(object) does.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      if (obj is global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent) {
        global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent objTyped = (global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent)obj;
        return this.Equals(objTyped, comp);
      }
      return false;
    }
    
    /// <summary>
    /// Runs the same field checks as the comparer overload, using F#'s ER generic equality. Two
    /// payload arrays match when their bytes match, even if they are different array instances.
    /// </summary>
    public bool Equals(global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent obj) {
      return (((((((global::System.String.Equals(this._FromDisplayName_, obj._FromDisplayName_) && global::System.String.Equals(this._From_, obj._From_)) && global::System.String.Equals(this._ToDisplayName_, obj._ToDisplayName_)) && global::System.String.Equals(this._To_, obj._To_)) && global::System.String.Equals(this._Mimeand_, obj._Mimeand_)) && global::System.String.Equals(this._SubMimeand_, obj._SubMimeand_)) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(this._MessageData_, obj._MessageData_)) && this._MessageDataLength_ == obj._MessageDataLength_) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this._Time_, obj._Time_);
    }
    
    /// <summary>
    /// Object-typed entry point, for example for non-generic collections. It tests the type before
    /// delegating, so a null or mismatched obj returns false.
    /// </summary>
    public override bool Equals(object obj) {
      object objTyped = obj;
      bool result;
      if (objTyped is global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent) {
        global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent objTyped2 = (global::GarteNex.T.PortSipSession.RecvOutOfDialogMessageEvent)objTyped;
        result = this.Equals(objTyped2);
      } else {
        result = false;
      }
      return result;
    }
  }
  
  /// <summary>
  /// An immutable record of a session id, a message id and a timestamp. Equality, ordering and
  /// hashing follow the same scheme as the record above, over these three fields.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.Struct]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public readonly struct SendMessageSuccessEvent : global::System.IEquatable<global::GarteNex.T.PortSipSession.SendMessageSuccessEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.PortSipSession.SendMessageSuccessEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Stored as passed, with no range check, so zero or negative ids are kept as they are. This
    /// field is the primary key in CompareTo ordering.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _SessionId_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _MessageId_;
    
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.DateTimeOffset _Time_;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public int SessionId {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._SessionId_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public int MessageId {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._MessageId_;
      }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::System.DateTimeOffset Time {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._Time_;
      }
    }
    
    /// <summary>
    /// Uses the same trimming rule as the other record: fields and properties are kept for
    /// reflection, such as the %+A formatting in ToString.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.PortSipSession.SendMessageSuccessEvent))]
    public SendMessageSuccessEvent(int sessionId, int messageId, global::System.DateTimeOffset time) {
      this._SessionId_ = sessionId;
      this._MessageId_ = messageId;
      this._Time_ = time;
    }
    
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.SendMessageSuccessEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.SendMessageSuccessEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.SendMessageSuccessEvent>("%+A")).Invoke(this);
    }
    
    /// <summary>
    /// Orders by SessionId, then MessageId, then Time. For example, (1, 7, t) sorts before (2, 0,
    /// t) because the session ids already differ, while (2, 3, t1) versus (2, 3, t2) is decided by
    /// the times alone.
    /// </summary>
    public int CompareTo(global::GarteNex.T.PortSipSession.SendMessageSuccessEvent obj) {
      // Uses the same overflow-free -1/0/1 comparison as MessageDataLength in the first record.
      int num = (this._SessionId_ > obj._SessionId_ ? 1 : 0) - (this._SessionId_ < obj._SessionId_ ? 1 : 0);
      int result;
      if (num < 0) {
        result = num;
      } else {
        if (num <= 0) {
          num = (this._MessageId_ > obj._MessageId_ ? 1 : 0) - (this._MessageId_ < obj._MessageId_ ? 1 : 0);
          if (num < 0) {
            result = num;
          } else {
            if (num <= 0) {
              result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._Time_, obj._Time_);
            } else {
              result = num;
            }
          }
        } else {
          result = num;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Unboxes like the first record's CompareTo(object): a wrong type or null throws instead of
    /// returning a sign.
    /// </summary>
    public int CompareTo(object obj) {
      return ((global::System.IComparable<global::GarteNex.T.PortSipSession.SendMessageSuccessEvent>)this).CompareTo(((global::GarteNex.T.PortSipSession.SendMessageSuccessEvent)obj));
    }
    
    /// <summary>
    /// comp reaches only the Time comparison; the two int fields compare directly.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      global::GarteNex.T.PortSipSession.SendMessageSuccessEvent sendMessageSuccessEvent = ((global::GarteNex.T.PortSipSession.SendMessageSuccessEvent)obj);
      int num = (this._SessionId_ > sendMessageSuccessEvent._SessionId_ ? 1 : 0) - (this._SessionId_ < sendMessageSuccessEvent._SessionId_ ? 1 : 0);
      int result;
      if (num < 0) {
        result = num;
      } else {
        if (num <= 0) {
          num = (this._MessageId_ > sendMessageSuccessEvent._MessageId_ ? 1 : 0) - (this._MessageId_ < sendMessageSuccessEvent._MessageId_ ? 1 : 0);
          if (num < 0) {
            result = num;
          } else {
            if (num <= 0) {
              result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_, sendMessageSuccessEvent._Time_);
            } else {
              result = num;
            }
          }
        } else {
          result = num;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Folds Time, then MessageId, then SessionId. Since num starts at 0, the first step is just
    /// the constant plus the time's hash. Each later step adds the field value to (num &lt;&lt; 6)
    /// + (num &gt;&gt; 2) and then adds the constant.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      int num = 0;
      num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (this._MessageId_ + ((num << 6) + (num >> 2)));
      return -1640531527 + (this._SessionId_ + ((num << 6) + (num >> 2)));
    }
    
    /// <summary>
    /// Uses the same comparer-based hash as GetHashCode(comp), so values that Equals treats as
    /// equal get equal hashes.
    /// </summary>
    public override int GetHashCode() {
      return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    
    /// <summary>
    /// Checks SessionId and MessageId first and stops on a mismatch before comparing Time through
    /// comp.
    /// </summary>
    public bool Equals(global::GarteNex.T.PortSipSession.SendMessageSuccessEvent obj, global::System.Collections.IEqualityComparer comp) {
      return this._SessionId_ == obj._SessionId_ && this._MessageId_ == obj._MessageId_ && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this._Time_, obj._Time_);
    }
    
    /// <summary>
    /// Returns false for null or a boxed value of another type, rather than throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      if (obj is global::GarteNex.T.PortSipSession.SendMessageSuccessEvent) {
        global::GarteNex.T.PortSipSession.SendMessageSuccessEvent objTyped = (global::GarteNex.T.PortSipSession.SendMessageSuccessEvent)obj;
        return this.Equals(objTyped, comp);
      }
      return false;
    }
    
    /// <summary>
    /// ER generic equality on Time, which for DateTimeOffset compares the UTC instants; the ints
    /// are compared directly first.
    /// </summary>
    public bool Equals(global::GarteNex.T.PortSipSession.SendMessageSuccessEvent obj) {
      return (this._SessionId_ == obj._SessionId_ && this._MessageId_ == obj._MessageId_) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this._Time_, obj._Time_);
    }
    
    /// <summary>
    /// Tests the type before delegating to the typed Equals, so a mismatched or null argument
    /// returns false instead of throwing.
    /// </summary>
    public override bool Equals(object obj) {
      object objTyped = obj;
      bool result;
      if (objTyped is global::GarteNex.T.PortSipSession.SendMessageSuccessEvent) {
        global::GarteNex.T.PortSipSession.SendMessageSuccessEvent objTyped2 = (global::GarteNex.T.PortSipSession.SendMessageSuccessEvent)objTyped;
        result = this.Equals(objTyped2);
      } else {
        result = false;
      }
      return result;
    }
  }
}
