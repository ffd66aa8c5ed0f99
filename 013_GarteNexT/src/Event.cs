/*
 * Defines cases 27 through 47 of the abstract Event type in PortSipSession, one nested class per
 * case, each tied to its own payload type named after the case with an Event suffix. A case is
 * built through an internal constructor, so only code in this assembly can build one. That
 * constructor passes the case number to the Event base constructor and stores the payload in a
 * readonly field. The public Item property then returns that payload, and its FSharp.Core
 * CompilationMapping attribute records it as field 0 of the same case number. Debugger attributes
 * send inspection to __DebugDisplay and to a proxy type for each case.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T
{
  namespace PortSipSession
  {
    public abstract partial class Event : IEquatable<Event>, System.Collections.IStructuralEquatable, IComparable<Event>, IComparable, System.Collections.IStructuralComparable
    {
      public partial class RecvOptions : Event
      {
        /// <summary>
        /// Marks Item as field 0 of case 27 in the FSharp.Core mapping. Case numbers in this file
        /// rise by one per nested class, from this case up to CallRequested at 47, so a new case
        /// placed between them shifts every later number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RecvOptionsEvent Item
        {
          // DebuggerNonUserCode on the getter lets the debugger step over it under Just My Code,
          // as on the other Item getters below.
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the payload stored for this case, with no check on it.
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 28. The debugger shows the string from __DebugDisplay() as the summary, with nq
      /// dropping the surrounding quotes; the expanded view comes from the proxy type named on the
      /// next line.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(RecvInfoDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class RecvInfo : Event
      {
        /// <summary>
        /// Payload for this case. It is hidden from the debugger's member list so the value is
        /// reached through Item; readonly, so it cannot change once the constructor has run.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly RecvInfoEvent item;

        /// <summary>
        /// Asks the trimmer to keep Event's public and non-public fields and properties whenever
        /// this constructor is kept, so reflection over Event still finds them in a trimmed build.
        /// The constructor passes 28, the same number Item's mapping uses.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RecvInfo(RecvInfoEvent item)
          : base(28)
        {
          // Stored exactly as passed, with no null check, so Item later returns whatever the
          // caller supplied here, null included.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 28; keep this number equal to the 28 handed to Event's constructor so
        /// both describe the same case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 28, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RecvInfoEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Reads the readonly field, so repeated calls give the value set at construction.
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 29, wrapping a RecvNotifyOfSubscriptionEvent; Serializable marks the object for
      /// runtime serialization, which also covers the payload field.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(RecvNotifyOfSubscriptionDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class RecvNotifyOfSubscription : Event
      {
        /// <summary>
        /// The one piece of state this case adds to Event; set once in the constructor below.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly RecvNotifyOfSubscriptionEvent item;

        /// <summary>
        /// Same trimming hint as on the other cases. Being internal, this constructor keeps outside
        /// code from creating a case 29 object; the 29 passed to the base must match Item's
        /// mapping.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RecvNotifyOfSubscription(RecvNotifyOfSubscriptionEvent item)
          : base(29)
        {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 29, matching the base constructor argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 29, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RecvNotifyOfSubscriptionEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 30, wrapping a SubscriptionFailureEvent; its debugger summary and expanded view come
      /// from __DebugDisplay and the named proxy type, as for the cases around it.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SubscriptionFailureDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SubscriptionFailure : Event
      {
        /// <summary>
        /// Readonly payload for case 30, hidden from the debugger so it does not appear next to
        /// Item.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SubscriptionFailureEvent item;

        /// <summary>
        /// Internal constructor for case 30; it gives Event the number 30 and then stores the
        /// payload, with the trimming hint keeping Event's fields and properties visible to
        /// reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SubscriptionFailure(SubscriptionFailureEvent item)
          : base(30)
        {
          this.item = item;
        }

        /// <summary>
        /// Item is field 0 of case 30; the number must stay in step with the base call above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 30, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SubscriptionFailureEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the payload with no further work.
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 31, wrapping a SubscriptionTerminatedEvent; like its neighbours it adds one readonly
      /// field and one read-only property to Event.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SubscriptionTerminatedDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SubscriptionTerminated : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SubscriptionTerminatedEvent item;

        /// <summary>
        /// Passes 31 to Event. The trimming hint and the internal access work as for case 28.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SubscriptionTerminated(SubscriptionTerminatedEvent item)
          : base(31)
        {
          // No validation here: the payload is kept exactly as passed.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 31, matching the base constructor argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 31, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SubscriptionTerminatedEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 32, wrapping a PresenceRecvSubscribeEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(PresenceRecvSubscribeDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class PresenceRecvSubscribe : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PresenceRecvSubscribeEvent item;

        /// <summary>
        /// Case number 32 goes to the base; this is the only place it is set, so it must agree with
        /// the CompilationMapping value on Item.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal PresenceRecvSubscribe(PresenceRecvSubscribeEvent item)
          : base(32)
        {
          this.item = item;
        }

        /// <summary>
        /// Item maps to field 0 of variant 32.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 32, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public PresenceRecvSubscribeEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the same stored payload on every call.
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 33, wrapping a PresenceOnlineEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(PresenceOnlineDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class PresenceOnline : Event
      {
        /// <summary>
        /// Payload for case 33, readonly and hidden from the debugger's member list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PresenceOnlineEvent item;

        /// <summary>
        /// Hands 33 to Event. Being internal, outside code cannot build a PresenceOnline itself.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal PresenceOnline(PresenceOnlineEvent item)
          : base(33)
        {
          this.item = item;
        }

        /// <summary>
        /// Variant 33, field 0; keep it equal to the base argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 33, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public PresenceOnlineEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 34, wrapping a PresenceOfflineEvent; it follows case 33 in the numbering.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(PresenceOfflineDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class PresenceOffline : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PresenceOfflineEvent item;

        /// <summary>
        /// Gives Event the number 34 before the payload is stored in the body.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal PresenceOffline(PresenceOfflineEvent item)
          : base(34)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 34.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 34, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public PresenceOfflineEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 35, wrapping a RecvMessageEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(RecvMessageDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class RecvMessage : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly RecvMessageEvent item;

        /// <summary>
        /// Base call with 35; the trimming hint again keeps Event's fields and properties available
        /// to reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RecvMessage(RecvMessageEvent item)
          : base(35)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 35, matching the number passed above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 35, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RecvMessageEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the stored message payload unchanged.
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 36, wrapping a RecvOutOfDialogMessageEvent, numbered one past RecvMessage at 35.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(RecvOutOfDialogMessageDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class RecvOutOfDialogMessage : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly RecvOutOfDialogMessageEvent item;

        /// <summary>
        /// Internal constructor passing 36 to Event.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RecvOutOfDialogMessage(RecvOutOfDialogMessageEvent item)
          : base(36)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 36.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 36, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RecvOutOfDialogMessageEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 37, wrapping a SendMessageSuccessEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SendMessageSuccessDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SendMessageSuccess : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SendMessageSuccessEvent item;

        /// <summary>
        /// Passes 37 to the base. The success and failure cases for sending messages are separate
        /// classes with separate payload types, so each keeps its own number, 37 here and 38 next.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SendMessageSuccess(SendMessageSuccessEvent item)
          : base(37)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 37.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 37, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SendMessageSuccessEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 38, wrapping a SendMessageFailureEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SendMessageFailureDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SendMessageFailure : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SendMessageFailureEvent item;

        /// <summary>
        /// Internal constructor for case 38; it sets the case number, then the payload.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SendMessageFailure(SendMessageFailureEvent item)
          : base(38)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 38, matching the base argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 38, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SendMessageFailureEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 39, wrapping a SendOutOfDialogMessageSuccessEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SendOutOfDialogMessageSuccessDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SendOutOfDialogMessageSuccess : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SendOutOfDialogMessageSuccessEvent item;

        /// <summary>
        /// Hands 39 to Event; the trimming hint is the same as on the other constructors.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SendOutOfDialogMessageSuccess(SendOutOfDialogMessageSuccessEvent item)
          : base(39)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 39.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 39, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SendOutOfDialogMessageSuccessEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 40, wrapping a SendOutOfDialogMessageFailureEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(SendOutOfDialogMessageFailureDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class SendOutOfDialogMessageFailure : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly SendOutOfDialogMessageFailureEvent item;

        /// <summary>
        /// Passes 40 to the base before storing the payload.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal SendOutOfDialogMessageFailure(SendOutOfDialogMessageFailureEvent item)
          : base(40)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 40.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 40, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public SendOutOfDialogMessageFailureEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 41, wrapping a PlayAudioFileFinishedEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(PlayAudioFileFinishedDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class PlayAudioFileFinished : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PlayAudioFileFinishedEvent item;

        /// <summary>
        /// Internal constructor for case 41; outside the assembly this case can only be read, not
        /// built.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal PlayAudioFileFinished(PlayAudioFileFinishedEvent item)
          : base(41)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 41, in step with the base call.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 41, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public PlayAudioFileFinishedEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 42, wrapping a PlayVideoFileFinishedEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(PlayVideoFileFinishedDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class PlayVideoFileFinished : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly PlayVideoFileFinishedEvent item;

        /// <summary>
        /// Gives Event the number 42.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal PlayVideoFileFinished(PlayVideoFileFinishedEvent item)
          : base(42)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 42.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 42, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public PlayVideoFileFinishedEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 43, wrapping an RTPPacketCallbackEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(RTPPacketCallbackDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class RTPPacketCallback : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly RTPPacketCallbackEvent item;

        /// <summary>
        /// Passes 43 to the base; the payload is then kept without inspection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal RTPPacketCallback(RTPPacketCallbackEvent item)
          : base(43)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 43.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 43, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public RTPPacketCallbackEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 44, wrapping an AudioRawCallbackEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(AudioRawCallbackDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class AudioRawCallback : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly AudioRawCallbackEvent item;

        /// <summary>
        /// Internal constructor for case 44.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal AudioRawCallback(AudioRawCallbackEvent item)
          : base(44)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 44, equal to the base argument.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 44, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public AudioRawCallbackEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 45, wrapping a VideoRawCallbackEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(VideoRawCallbackDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class VideoRawCallback : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly VideoRawCallbackEvent item;

        /// <summary>
        /// Hands 45 to Event.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal VideoRawCallback(VideoRawCallbackEvent item)
          : base(45)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 45.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 45, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public VideoRawCallbackEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case 46, wrapping a ScreenRawCallbackEvent.
      /// </summary>
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(ScreenRawCallbackDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public class ScreenRawCallback : Event
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly ScreenRawCallbackEvent item;

        /// <summary>
        /// Passes 46 to the base; the trimming hint and internal access match the earlier cases.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal ScreenRawCallback(ScreenRawCallbackEvent item)
          : base(46)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 46.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 46, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public ScreenRawCallbackEvent Item
        {
          [System.Diagnostics.DebuggerNonUserCode]
          get
          {
            // Returns the stored payload unchanged.
            return this.item;
          }
        }
      }

      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxy(typeof(CallRequestedDebugTypeProxy))]
      [SpecialName]
      [Serializable]
      public partial class CallRequested : Event
      {
        /// <summary>
        /// Payload for case 47, the highest case number in this file; it is readonly and hidden
        /// from the debugger's member list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly CallRequestedEvent item;

        /// <summary>
        /// Internal constructor for case 47. It passes 47 to Event and asks the trimmer to keep
        /// Event's fields and properties for reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal CallRequested(CallRequestedEvent item)
          : base(47)
        {
          // The payload is stored as given, with no null check.
          this.item = item;
        }
      }
    }
  }
}
