/*
 * Builds the authentication module's starting state once, in the static constructor, as six empty
 * F# maps keyed by mobile session key, one per command, each mapping a session to that command's
 * request, string and response state.
 */
using System.Diagnostics;
using GarteNex.Platform.Mvu;
using State = GarteNex.Mobile.App.Shared.Authentication.State;
using MobileSessionKey = GarteNex.Shared.MobileUserSession.Key;

namespace GarteNex.Mobile.App.Shared.Authentication {
    public static partial class StateModule {
        
        /// <summary>
        /// Hidden from the debugger's variable view; assigned only in the static constructor, so it
        /// is set before any member of the class is first used.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly State Initial;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int InitializationTrigger;
        
        static StateModule() {
            // Every map starts empty, so no session holds any command state until entries are
            // added.
            var initialState = new State(global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<AgreeToTermsAndConditionsCommand.Request, string, AgreeToTermsAndConditionsCommand.Response>>(), global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<EnterPhoneNumberCommand.Request, string, EnterPhoneNumberCommand.Response>>(), global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<ClearPhoneNumberCommand.Request, string, ClearPhoneNumberCommand.Response>>(), global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<RefreshVerificationTokenCommand.Request, string, RefreshVerificationTokenCommand.Response>>(), global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<VerifyCommand.Request, string, VerifyCommand.Response>>(), global::Microsoft.FSharp.Collections.MapModule.Empty<MobileSessionKey, CommandState<CloseCommand.Request, string, CloseCommand.Response>>());
            Initial = initialState;
        }
    }
}
