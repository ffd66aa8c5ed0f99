/*
 * Immutable, serializable value holding the chat input state: the status of the send-message
 * command, the status of the send-current-location command, and a list of identified remote
 * addresses. Equality, hashing and ordering all work on these three fields, with F# generic
 * comparers as the defaults. ToString prints the struct with F# structured formatting.
 */
using System;
using System.Collections;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUser;
using GarteNex.Mobile.App.Shared.Chat;
using RemoteAddress = GarteNex.P.MobileUser.AddressValue<GarteNex.Mobile.App.Actions.Chat.AddressOption>;
using GarteNex.P.MobileUser;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

[Serializable]
public readonly struct View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
	public CommandStatus<SendMessageCommandRequest, string> SendMessageCommandStatus { get; }
	public CommandStatus<SendCurrentLocationCommandRequest, string> SendCurrentLocationCommandStatus { get; }
	public FSharpList<Platform.Domain.Identified<AddressKey,RemoteAddress>> Addresses { get; }

	public View(
		CommandStatus<SendMessageCommandRequest, string> sendMessageCommandStatus,
		CommandStatus<SendCurrentLocationCommandRequest, string> sendCurrentLocationCommandStatus,
		FSharpList<Platform.Domain.Identified<AddressKey,RemoteAddress>> addresses)
	{
		SendMessageCommandStatus = sendMessageCommandStatus;
		SendCurrentLocationCommandStatus = sendCurrentLocationCommandStatus;
		Addresses = addresses;
	}

	public override string ToString()
	{
		// The %+A format renders every field of the struct, so ToString reflects all three
		// properties.
		var format = new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A");
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<View, string>>(format).Invoke(this);
	}

	public int CompareTo(View obj)
	{
		return CompareFields(in obj, LanguagePrimitives.GenericComparer);
	}

	public int CompareTo(object obj)
	{
		// Unboxing a non-View object throws InvalidCastException, and unboxing null throws
		// NullReferenceException, where Equals(object) returns false instead.
		return CompareTo((View)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		View other = (View)obj;
		return CompareFields(in other, comp);
	}

	/// <summary>
	/// Fields are compared in a fixed order: message status, then location status, then addresses;
	/// the first nonzero result wins. For example, if the message statuses compare as -1, the
	/// result is -1 whatever the addresses hold.
	/// </summary>
	private int CompareFields(in View other, IComparer comp)
	{
		int result = SendMessageCommandStatus.CompareTo((object)other.SendMessageCommandStatus, comp);
		if (result != 0)
		{
			return result;
		}

		result = SendCurrentLocationCommandStatus.CompareTo((object)other.SendCurrentLocationCommandStatus, comp);
		if (result != 0)
		{
			return result;
		}

		return Addresses.CompareTo((object)other.Addresses, comp);
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		// Fields are folded in the reverse of the comparison order: addresses, then location
		// status, then message status. Each step mixes the previous hash through the shifts, so
		// swapping two field values changes the result.
		int hash = 0;
		hash = -1640531527 + (Addresses.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (SendCurrentLocationCommandStatus.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		hash = -1640531527 + (SendMessageCommandStatus.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override int GetHashCode()
	{
		// Uses the same generic comparer family as Equals, so values that are equal produce equal
		// hashes.
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(View obj, IEqualityComparer comp)
	{
		return SendMessageCommandStatus.Equals((object)obj.SendMessageCommandStatus, comp)
			&& SendCurrentLocationCommandStatus.Equals((object)obj.SendCurrentLocationCommandStatus, comp)
			&& Addresses.Equals((object)obj.Addresses, comp);
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		if (obj is View other)
		{
			return Equals(other, comp);
		}
		return false;
	}

	public bool Equals(View obj)
	{
		// Addresses are compared with F# equivalence-relation equality here, while Equals(View,
		// comp) uses the comparer it is given.
		return SendMessageCommandStatus.Equals(obj.SendMessageCommandStatus)
			&& SendCurrentLocationCommandStatus.Equals(obj.SendCurrentLocationCommandStatus)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Addresses, obj.Addresses);
	}

	public override bool Equals(object obj)
	{
		if (obj is View other)
		{
			return Equals(other);
		}
		return false;
	}
}
