/*
 * Ties the State and Event types of a mobile user session to the platform's IStateEvent contract:
 * the struct carries no data and only routes the initial state and the reducer to the State
 * module. Because it has no fields, all its values are interchangeable, so every comparison, hash
 * and equality member returns a constant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Data.UnitSystems.SI.UnitNames;
namespace GarteNex.T.MobileUserSession{
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct TStateEvent<VerificationToken, Token> : IEquatable<TStateEvent<VerificationToken, Token>>, IStructuralEquatable, IComparable<TStateEvent<VerificationToken, Token>>, IComparable, IStructuralComparable, GarteNex.Platform.Domain.IStateEvent<State<VerificationToken, Token>, Event<VerificationToken, Token>, TStateEvent<VerificationToken, Token>>{
  /// <summary>
  /// A property, so State.initial is called again on each read.
  /// </summary>
  public static State<VerificationToken, Token> InitialState => State.initial<VerificationToken, Token>();
  /// <summary>
  /// Folds one event into the given state by handing both to State.reducer.
  /// </summary>
  public static State<VerificationToken, Token> Reducer(State<VerificationToken, Token> state, Event<VerificationToken, Token> @event) => State.reducer<VerificationToken, Token>(state, @event);

  public int CompareTo(TStateEvent<VerificationToken, Token> obj){
    // With no fields to order by, any two values compare as equal.
    return 0;
  }

  /// <summary>
  /// The cast throws for an object that is not this struct.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((TStateEvent<VerificationToken, Token>)obj);
  public int CompareTo(object obj, IComparer comp){
    var obj2 = (TStateEvent<VerificationToken, Token>)obj;
    return 0;
  }

  public int GetHashCode(IEqualityComparer comp){
    // A constant hash keeps equal values, which here means all values, hashing alike.
    return 0;
  }

  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  public bool Equals(TStateEvent<VerificationToken, Token> obj, IEqualityComparer comp){
    return true;
  }

  public bool Equals(object obj, IEqualityComparer comp){
    object obj2 = obj;
    // Testing the type first makes a foreign object or null give false instead of throwing.
    if (obj2 is TStateEvent<VerificationToken, Token>) {
      var obj3 = (TStateEvent<VerificationToken, Token>)obj;
      return Equals(obj3, comp);
    }

    return false;
  }

  public bool Equals(TStateEvent<VerificationToken, Token> obj){
    // Always true, since there are no fields that could differ.
    return true;
  }

  public override bool Equals(object obj){
    object obj2 = obj;
    if (obj2 is TStateEvent<VerificationToken, Token>) {
      var obj3 = (TStateEvent<VerificationToken, Token>)obj;
      return Equals(obj3);
    }

    return false;
  }
}
}
