/*
 * Folds one employee event into a new state with three optional slots, in constructor order: a
 * Name, a Pin and a TPicture. Each listed case sets or clears one slot and copies the other two
 * from the prior state, so applying events in order yields the latest value of each.
 */
using System;
using GarteNex.P.Employee;
using GarteNex.Shared;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee
{
public static class State{
	public static State<TPicture> reducer<TPicture>(State<TPicture> state, Event<TPicture> @event){
		var tupledArg = new Tuple<State<TPicture>,Event<TPicture>>(state,@event);
		State<TPicture> result;
		State<TPicture> state_1 = tupledArg.Item1;
		switch(tupledArg.Item2.Tag)
		{
		case Event<TPicture>.Tags.NameUpdated:
		// The default label shares this branch, so any tag not listed below is cast as a
		// NameUpdated event.
		default:
		{
			var new_name = (Event<TPicture>.NameUpdated)(object)tupledArg.Item2;
			var name = new_name.item;
			// For example, a state holding only a pin, given NameUpdated n, becomes name n with
			// the same pin and no picture.
			result = new State<TPicture>(FSharpValueOption<Name>.NewValueSome(name.oy),state_1.pj,state_1.pk);
			break;
		}
		case Event<TPicture>.Tags.NameRemoved:
		{
			var remove_name = tupledArg.Item2 as Event<TPicture>.NameRemoved;
			// The removal event carries nothing that is read; the name slot simply becomes
			// ValueNone.
			result = new State<TPicture>(FSharpValueOption<Name>.ValueNone,state_1.pj,state_1.pk);
			break;
		}
		case Event<TPicture>.Tags.PinUpdated:
		{
			var new_pin = tupledArg.Item2 as Event<TPicture>.PinUpdated;
			var pin = new_pin.item;
			// The pin slot is set, leaving the name and picture slots as they were.
			result = new State<TPicture>(state_1.pi,FSharpValueOption<Pin>.NewValueSome(pin.pb),state_1.pk);
			break;
		}
		case Event<TPicture>.Tags.PinRemoved:
		{
			var remove_pin = tupledArg.Item2 as Event<TPicture>.PinRemoved;
			result = new State<TPicture>(state_1.pi,FSharpValueOption<Pin>.ValueNone,state_1.pk);
			break;
		}
		case Event<TPicture>.Tags.PictureUpdated:
		{
			var new_picture = tupledArg.Item2 as Event<TPicture>.PictureUpdated;
			var picture = new_picture.item;
			// The picture slot is set and stays of the caller's TPicture type.
			result = new State<TPicture>(state_1.pi,state_1.pj,FSharpValueOption<TPicture>.NewValueSome(picture.pf));
			break;
		}
		case Event<TPicture>.Tags.PictureRemoved:
		{
			var remove_picture = tupledArg.Item2 as Event<TPicture>.PictureRemoved;
			result = new State<TPicture>(state_1.pi,state_1.pj,FSharpValueOption<TPicture>.ValueNone);
			break;
		}
		}
		return result;
	}
}
}
