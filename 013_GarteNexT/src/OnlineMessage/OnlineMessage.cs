/*
 * Models a message that is either received or sent as a two-case union: the abstract base builds
 * cases through its static factories, and each nested case class holds one immutable payload.
 * Equality, hashing and ordering first check which case each side is, and only when both sides are
 * the same case do they defer to the payload's own Equals, GetHashCode or CompareTo. In ordering,
 * Received sorts before Sent and a null message sorts before any non-null one. The two proxy
 * classes give the debugger a view of a case's payload as an Item property.
 */
namespace GarteNex.T.OnlineMessage;

[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class OnlineMessage<Recipient, Address, Sender> : System.IEquatable<OnlineMessage<Recipient, Address, Sender>>, System.Collections.IStructuralEquatable, System.IComparable<OnlineMessage<Recipient, Address, Sender>>, System.IComparable, System.Collections.IStructuralComparable
{
	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsReceived
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return this is OnlineMessage<Recipient, Address, Sender>.Received;
		}
	}

	[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,,>))]
	[System.Diagnostics.DebuggerNonUserCode]
	internal OnlineMessage()
	{
	}

	/// <summary>
	/// Stores item unchanged in a new Received case; the Sender type argument plays no part in this
	/// case's payload type but stays part of the union's type.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
	public static OnlineMessage<Recipient, Address, Sender> NewReceived(ReceivedOnlineMessage<Recipient, Address> item)
	{
		return new OnlineMessage<Recipient, Address, Sender>.Received(item);
	}

	/// <summary>
	/// Stores item unchanged in a new Sent case; the Address type argument plays no part in this
	/// case's payload type.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
	public static OnlineMessage<Recipient, Address, Sender> NewSent(SentOnlineMessage<Recipient, Sender> item)
	{
		return new OnlineMessage<Recipient, Address, Sender>.Sent(item);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public bool IsSent
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return this is OnlineMessage<Recipient, Address, Sender>.Sent;
		}
	}

	/// <summary>
	/// Any instance that is not a Sent reports 0, and a Sent reports 1; the comparison and equality
	/// methods below use their own numbering of 1 and 2 instead.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode]
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	public int Tag
	{
		[System.Diagnostics.DebuggerNonUserCode]
		get
		{
			return (this is OnlineMessage<Recipient, Address, Sender>.Sent) ? 1 : 0;
		}
	}

	/// <summary>
	/// Backs the DebuggerDisplay attributes on the base and both cases, using the format "%+0.8A"
	/// where ToString uses "%+A".
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerNonUserCode]
	internal object __DebugDisplay()
	{
		return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<OnlineMessage<Recipient, Address, Sender>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<OnlineMessage<Recipient, Address, Sender>, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	public override string ToString()
	{
		return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<OnlineMessage<Recipient, Address, Sender>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<OnlineMessage<Recipient, Address, Sender>, string>, Microsoft.FSharp.Core.Unit, string, string, OnlineMessage<Recipient, Address, Sender>>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by case first and by payload second: each side gets 1 if it is not Sent and 2 if it
	/// is Sent, and differing cases return the difference, so Received against Sent gives 1 - 2 =
	/// -1 and Sent against Received gives 2 - 1 = 1.
	/// </summary>
	public int CompareTo(OnlineMessage<Recipient, Address, Sender> obj)
	{
        if (this != null)
        {
            if (obj != null)
            {
                int num = 1;
                OnlineMessage<Recipient, Address, Sender> onlineMessage = this;
                if (onlineMessage is OnlineMessage<Recipient, Address, Sender>.Sent)
                {
                    num = 2;
                }

                int num2 = 1;
                OnlineMessage<Recipient, Address, Sender> onlineMessage2 = obj;
                if (onlineMessage2 is OnlineMessage<Recipient, Address, Sender>.Sent)
                {
                    num2 = 2;
                }

                if (num == num2)
                {
                    // Both sides Received: the payloads are compared with the default F# generic
                    // comparer.
                    if (this is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage && obj is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage2)
                    {
                        return receivedEventMessage.item.CompareTo(receivedEventMessage2.item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                    }

                    // Equal case numbers that are not both Received mean both sides are Sent, so
                    // both casts hold for the two cases defined here.
                    OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage = (OnlineMessage<Recipient, Address, Sender>.Sent)this;
                    OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage2 = (OnlineMessage<Recipient, Address, Sender>.Sent)obj;
                    return sentEventMessage.item.CompareTo(sentEventMessage2.item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                }

                return num - num2;
            }

            // A non-null message against a null obj returns 1, so null sorts lowest.
            return 1;
        }

        // Reached only when this is null: -1 against a non-null obj and 0 when both are null,
        // mirroring the 1 returned above.
        if (obj != null)
        {
            return -1;
        }

        return 0;
    }


	/// <summary>
	/// A null obj casts to null and then returns 1; an object of another type throws
	/// InvalidCastException.
	/// </summary>
	public int CompareTo(object obj)
	{
		return CompareTo((OnlineMessage<Recipient, Address, Sender>)obj);
	}

	/// <summary>
	/// Same ordering as the typed CompareTo, except that comp, rather than the default generic
	/// comparer, is passed to the payload's CompareTo; the cast at the start throws
	/// InvalidCastException for an object that is not a message.
	/// </summary>
	public int CompareTo(object obj, System.Collections.IComparer comp)
	{
		OnlineMessage<Recipient, Address, Sender> onlineMessage = (OnlineMessage<Recipient, Address, Sender>)obj;
		if (this != null)
		{
			if (onlineMessage != null)
			{
				int num = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage2 = this;
				if (onlineMessage2 is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num = 2;
				}
				int num2 = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage3 = onlineMessage;
				if (onlineMessage3 is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num2 = 2;
				}
				if (num == num2)
				{
					if (this is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage && onlineMessage is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage2)
					{
						return receivedEventMessage.item.CompareTo(receivedEventMessage2.item, comp);
					}
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage = (OnlineMessage<Recipient, Address, Sender>.Sent)this;
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage2 = (OnlineMessage<Recipient, Address, Sender>.Sent)onlineMessage;
					return sentEventMessage.item.CompareTo(sentEventMessage2.item, comp);
				}
				return num - num2;
			}
			return 1;
		}
		if (onlineMessage != null)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Mixes the case index into the payload hash: the term (n &lt;&lt; 6) + (n &gt;&gt; 2) is 0
	/// for Received (n = 0) and 64 for Sent (n = 1), so a payload hash of 5 gives -1640531522 as
	/// Received and -1640531458 as Sent. A null this hashes to 0.
	/// </summary>
	public int GetHashCode(System.Collections.IEqualityComparer comp)
	{
		if (this != null)
		{
			if (this is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage)
			{
				int num = 0;
				return -1640531527 + (receivedEventMessage.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
			}
			OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage = (OnlineMessage<Recipient, Address, Sender>.Sent)this;
			int num2 = 1;
			return -1640531527 + (sentEventMessage.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
		}
		return 0;
	}

	/// <summary>
	/// Sealed, so both cases inherit this hashing, which passes the F# generic equality comparer to
	/// the payload.
	/// </summary>
	public sealed override int GetHashCode()
	{
		return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Different cases are never equal; when both sides are the same case, the payloads are
	/// compared with comp.
	/// </summary>
	public bool Equals(OnlineMessage<Recipient, Address, Sender> obj, System.Collections.IEqualityComparer comp)
	{
		if (this != null)
		{
			if (obj != null)
			{
				OnlineMessage<Recipient, Address, Sender> onlineMessage = obj;
				int num = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage2 = this;
				if (onlineMessage2 is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num = 2;
				}
				int num2 = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage3 = onlineMessage;
				if (onlineMessage3 is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num2 = 2;
				}
				if (num == num2)
				{
					if (this is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage && onlineMessage is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage2)
					{
						return receivedEventMessage.item.Equals(receivedEventMessage2.item, comp);
					}
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage = (OnlineMessage<Recipient, Address, Sender>.Sent)this;
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage2 = (OnlineMessage<Recipient, Address, Sender>.Sent)onlineMessage;
					return sentEventMessage.item.Equals(sentEventMessage2.item, comp);
				}
				return false;
			}
			return false;
		}
		// When this is null, the result is true only if obj is also null.
		return !(obj != null);
	}

	/// <summary>
	/// Null or an object of another type gives false rather than throwing, unlike
	/// CompareTo(object).
	/// </summary>
	public bool Equals(object obj, System.Collections.IEqualityComparer comp)
	{
		if (obj is OnlineMessage<Recipient, Address, Sender> obj2)
		{
			return Equals(obj2, comp);
		}
		return false;
	}

	/// <summary>
	/// Same case test as the comparer overload, but each payload uses its own typed Equals, so the
	/// payload type decides its equality without an outside comparer.
	/// </summary>
	public bool Equals(OnlineMessage<Recipient, Address, Sender> obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				int num = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage = this;
				if (onlineMessage is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num = 2;
				}
				int num2 = 1;
				OnlineMessage<Recipient, Address, Sender> onlineMessage2 = obj;
				if (onlineMessage2 is OnlineMessage<Recipient, Address, Sender>.Sent)
				{
					num2 = 2;
				}
				if (num == num2)
				{
					if (this is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage && obj is OnlineMessage<Recipient, Address, Sender>.Received receivedEventMessage2)
					{
						return receivedEventMessage.item.Equals(receivedEventMessage2.item);
					}
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage = (OnlineMessage<Recipient, Address, Sender>.Sent)this;
					OnlineMessage<Recipient, Address, Sender>.Sent sentEventMessage2 = (OnlineMessage<Recipient, Address, Sender>.Sent)obj;
					return sentEventMessage.item.Equals(sentEventMessage2.item);
				}
				return false;
			}
			return false;
		}
		return !(obj != null);
	}

	public sealed override bool Equals(object obj)
	{
		if (obj is OnlineMessage<Recipient, Address, Sender> obj2)
		{
			return Equals(obj2);
		}
		return false;
	}

	/// <summary>
	/// Case 0 of the union: holds a ReceivedOnlineMessage payload that is set once by the internal
	/// constructor and exposed through Item; the base class's comparison, equality and hashing
	/// methods read the item field directly.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Serializable]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[System.Diagnostics.DebuggerTypeProxy(typeof(OnlineMessage<,,>.ReceivedDebugTypeProxy))]
	public class Received : OnlineMessage<Recipient, Address, Sender>
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly ReceivedOnlineMessage<Recipient, Address> item;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public ReceivedOnlineMessage<Recipient, Address> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return item;
			}
		}

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,,>))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Received(ReceivedOnlineMessage<Recipient, Address> item)
		{
			this.item = item;
		}
	}

	/// <summary>
	/// Case 1 of the union: holds a SentOnlineMessage payload that is set once by the internal
	/// constructor and exposed through Item; the base class methods read the item field directly.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	[System.Serializable]
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[System.Diagnostics.DebuggerTypeProxy(typeof(OnlineMessage<,,>.SentDebugTypeProxy))]
	public class Sent : OnlineMessage<Recipient, Address, Sender>
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal readonly SentOnlineMessage<Recipient, Sender> item;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public SentOnlineMessage<Recipient, Sender> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return item;
			}
		}

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,,>))]
		[System.Diagnostics.DebuggerNonUserCode]
		internal Sent(SentOnlineMessage<Recipient, Sender> item)
		{
			this.item = item;
		}
	}

	/// <summary>
	/// Debugger view of a Received case, named by that class's DebuggerTypeProxy attribute; the
	/// debugger constructs it with the instance and shows only Item, read from the wrapped case's
	/// item field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal class ReceivedDebugTypeProxy
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal OnlineMessage<Recipient, Address, Sender>.Received _obj;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public ReceivedOnlineMessage<Recipient, Address> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,,>))]
		[System.Diagnostics.DebuggerNonUserCode]
		public ReceivedDebugTypeProxy(OnlineMessage<Recipient, Address, Sender>.Received obj)
		{
			_obj = obj;
		}
	}

	/// <summary>
	/// Debugger view of a Sent case, built the same way as the Received proxy and likewise showing
	/// only its payload as Item.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal class SentDebugTypeProxy
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal OnlineMessage<Recipient, Address, Sender>.Sent _obj;

		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
		[System.Diagnostics.DebuggerNonUserCode]
		public SentOnlineMessage<Recipient, Sender> Item
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return _obj.item;
			}
		}

		[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OnlineMessage<,,>))]
		[System.Diagnostics.DebuggerNonUserCode]
		public SentDebugTypeProxy(OnlineMessage<Recipient, Address, Sender>.Sent obj)
		{
			_obj = obj;
		}
	}
}
