/*
 * Wraps one entered phone number as an immutable value whose equality, ordering and hashing all
 * defer to that single field through FSharp.Core's generic structural helpers. The static
 * toPhoneNumberEntered turns it into the payload of a PhoneNumberEntered event by adding a
 * verification token and the timestamp taken from an EventMetadata. Two commands with equal
 * numbers are therefore interchangeable as keys, in sets and in sorted collections.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The phone number the user entered, to which a code is to be sent.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct EnterPhoneNumberCommand : IEquatable<EnterPhoneNumberCommand>, IStructuralEquatable, IComparable<EnterPhoneNumberCommand>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state; each equality, comparison and hash member below reads just this field, so
    /// adding a field means updating all of them in the same order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PhoneNumber _phoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PhoneNumber phoneNumber
    {
        [DebuggerNonUserCode] get => _phoneNumber;
    }

    /// <summary>
    /// DynamicDependency tells the trimmer to keep this type's fields and properties, which the %A
    /// formatting in ToString reads by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnterPhoneNumberCommand))]
    public EnterPhoneNumberCommand(PhoneNumber phoneNumber)
    {
        this._phoneNumber = phoneNumber;
    }

    /// <summary>
    /// %+A prints the value as a structured record rather than the type name.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnterPhoneNumberCommand, string>, Unit, string, string, EnterPhoneNumberCommand>("%+A")).Invoke(this);

    /// <summary>
    /// Routes the typed comparison through the comparer-taking overload with F#'s generic comparer,
    /// so all three CompareTo forms give the same sign.
    /// </summary>
    public int CompareTo(EnterPhoneNumberCommand obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument fails when unboxed to this struct (NullReferenceException), and a boxed
    /// value of another type throws InvalidCastException, unlike Equals(object), which returns
    /// false.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EnterPhoneNumberCommand)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EnterPhoneNumberCommand)obj;
        int num;
        // The sign comes entirely from comparing the two phone numbers with comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _phoneNumber, other._phoneNumber);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num starting at 0 the shift term (0 << 6) + (0 >> 2) is 0, so the hash is
        // -1640531527 plus the field's hash, wrapping on overflow in the default unchecked
        // context.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _phoneNumber) + ((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Uses the same generic equality comparer as Equals, so equal commands always hash alike.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Lets a caller-supplied comparer decide how the phone numbers are matched, as structural
    /// collections do.
    /// </summary>
    public bool Equals(EnterPhoneNumberCommand obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _phoneNumber, obj._phoneNumber);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EnterPhoneNumberCommand other && Equals(other, comp);

    /// <summary>
    /// Equality without a comparer uses FSharp.Core's equivalence-relation form of generic
    /// equality, the one IEquatable users such as dictionaries rely on.
    /// </summary>
    public bool Equals(EnterPhoneNumberCommand obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_phoneNumber, obj._phoneNumber);

    /// <summary>
    /// A null or a value of another type gives false instead of throwing.
    /// </summary>
    public override bool Equals(object obj) => obj is EnterPhoneNumberCommand other && Equals(other);

    /// <summary>
    /// The event for a number entered at meta's time, with the code drawn for it.
    /// </summary>
    public static PhoneNumberEnteredEvent<VerificationToken> toPhoneNumberEntered<VerificationToken>(VerificationToken verificationToken, EnterPhoneNumberCommand command, EventMetadata meta) =>
        new PhoneNumberEnteredEvent<VerificationToken>(command._phoneNumber, verificationToken, meta.timestamp);
}
