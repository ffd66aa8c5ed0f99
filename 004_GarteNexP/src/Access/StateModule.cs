/*
 * Folds access events into a State holding an optional Name and a visibility flag: start from
 * initial, then pass each event to reducer, which returns a new State changing one field.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.P.Access
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class StateModule{
    [CompilationMapping(SourceConstructFlags.Value)]
    public static State initial => new State(FSharpValueOption<Name>.ValueNone, false);

    [CompilationArgumentCounts(new[]{1, 1})]
    public static State reducer(State state, Event @event){
        var matchValue = @event;
        // Events that are neither NameRemoved nor VisibleUpdated are cast to NameUpdated, whose
        // NewName becomes the name.
        if (!(matchValue is Event.NameRemoved)){if (!(matchValue is Event.VisibleUpdated)){var ev = ((Event.NameUpdated)matchValue).item;
        var _this = state;
        return new State(FSharpValueOption<Name>.NewValueSome(ev.NewName), _this.Visible);}else{var ev0 = ((Event.VisibleUpdated)matchValue).item;
        var _this0 = state;
        // NameRemoved resets the name to ValueNone and keeps visibility.
        return new State(_this0.Name, ev0.NewValue);}}else{var _this1 = state;
        return new State(FSharpValueOption<Name>.ValueNone, _this1.Visible);}
    }}
}
