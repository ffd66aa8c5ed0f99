/*
 * Turns entity events into pure update functions over EntityInfo records and applies them to an
 * immutable map of entities keyed by identity. EntityEvent.Apply picks, for each event case, a
 * function that rewrites one part of the record: the status, the received stamp or the crash
 * stamp. ApplyToSet and EntitySet.UpdateOne look up an entity, fall back to an Offline record with
 * no stamps when the key is absent, run the function, and store the result only when it differs.
 * Every operation returns either a new EntitySet or the same instance, and no shown member mutates
 * the map.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu
{
    public static class EntityEvent
    {
        /// <summary>
        /// Builds the update without running it; ApplyToSet invokes the returned function on the
        /// entity's current record.
        /// </summary>
        public static FSharpFunc<EntityInfo<TSelfStamp, TTargetStamp>, EntityInfo<TSelfStamp, TTargetStamp>> Apply<TSelfStamp, TTargetStamp>(EntityEvent<TSelfStamp, TTargetStamp> @event)
        {
            switch (@event)
            {
                // Crashed replaces only the crash stamp, the third constructor argument, and keeps
                // status and received stamp.
                case EntityEvent<TSelfStamp, TTargetStamp>.Crashed crashed:
                    {
                        Stamp<TSelfStamp> stamp = crashed.Item;
                        return FuncConvert.FromFunc((EntityInfo<TSelfStamp, TTargetStamp> entityInfo) =>
                            new EntityInfo<TSelfStamp, TTargetStamp>(entityInfo.status, entityInfo.stamp, FSharpValueOption<Stamp<TSelfStamp>>.NewValueSome(stamp)));
                    }
                // Received always overwrites the received stamp, even when one is already
                // recorded.
                case EntityEvent<TSelfStamp, TTargetStamp>.Received received:
                    {
                        Stamp<TTargetStamp> stamp = received.Item;
                        return FuncConvert.FromFunc((EntityInfo<TSelfStamp, TTargetStamp> entityInfo) =>
                            new EntityInfo<TSelfStamp, TTargetStamp>(entityInfo.status, FSharpValueOption<Stamp<TTargetStamp>>.NewValueSome(stamp), entityInfo.selfStamp));
                    }
                case EntityEvent<TSelfStamp, TTargetStamp>.Restored restored:
                    {
                        Stamp<TTargetStamp> stamp = restored.Item;
                        return FuncConvert.FromFunc((EntityInfo<TSelfStamp, TTargetStamp> entityInfo) =>
                        {
                            // Restored fills the received stamp only when none is recorded. For
                            // example, ValueNone becomes ValueSome(stamp), but an existing
                            // ValueSome(a) stays a. In that second case the record is returned as
                            // is, so ApplyToSet hands back the same set instance.
                            if (entityInfo.stamp.IsValueNone)
                            {
                                return new EntityInfo<TSelfStamp, TTargetStamp>(entityInfo.status, FSharpValueOption<Stamp<TTargetStamp>>.NewValueSome(stamp), entityInfo.selfStamp);
                            }
                            return entityInfo;
                        });
                    }
            }
            // Cases without a payload fall through the switch: WentOffline marks the entity
            // offline, and WentOnline marks it online. Both keep the received
            // stamp and crash stamp as they were.
            if (@event.IsWentOffline)
            {
                return FuncConvert.FromFunc((EntityInfo<TSelfStamp, TTargetStamp> entityInfo) =>
                    new EntityInfo<TSelfStamp, TTargetStamp>(EntityInfoStatus.Offline, entityInfo.stamp, entityInfo.selfStamp));
            }
            // The final return handles every remaining case without testing IsWentOnline.
            return FuncConvert.FromFunc((EntityInfo<TSelfStamp, TTargetStamp> entityInfo) =>
                new EntityInfo<TSelfStamp, TTargetStamp>(EntityInfoStatus.Online, entityInfo.stamp, entityInfo.selfStamp));
        }


        public static EntitySet<TIdentity, TSelfStamp, TTargetStamp> ApplyToSet<TIdentity, TSelfStamp, TTargetStamp>(Identified<TIdentity, EntityEvent<TSelfStamp, TTargetStamp>> identifiedEvent, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            TIdentity identity = identifiedEvent.Key;
            EntityInfo<TSelfStamp, TTargetStamp> entityInfo;
            // A missing identity is treated as an Offline entity with no stamps. If the default
            // comparer judges the updated record equal to this default, no entry is added.
            // WentOffline on an unknown key can do that, while WentOnline adds an Online entry.
            if (!entitySet.map.TryGetValue(identity, out entityInfo))
            {
                entityInfo = new EntityInfo<TSelfStamp, TTargetStamp>(EntityInfoStatus.Offline, FSharpValueOption<Stamp<TTargetStamp>>.ValueNone, FSharpValueOption<Stamp<TSelfStamp>>.ValueNone);
            }
            EntityInfo<TSelfStamp, TTargetStamp> modifiedEntityInfo = Apply(identifiedEvent.Value).Invoke(entityInfo);
            // When nothing changes, the input set is returned, so an unchanged set keeps its
            // reference identity.
            if (!EqualityComparer<EntityInfo<TSelfStamp, TTargetStamp>>.Default.Equals(modifiedEntityInfo, entityInfo))
            {
                return new EntitySet<TIdentity, TSelfStamp, TTargetStamp>(entitySet.map.SetItem(identity, modifiedEntityInfo));
            }
            else
            {
                return entitySet;
            }
        }
    }



    public static class EntitySet
    {
        /// <summary>
        /// Exposes the underlying dictionary. ImmutableDictionary has no mutators, so the set
        /// cannot be altered through it.
        /// </summary>
        public static ImmutableDictionary<TIdentity, EntityInfo<TSelfStamp, TTargetStamp>> MapOf<TIdentity, TSelfStamp, TTargetStamp>(EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            return entitySet.map;
        }


        /// <summary>
        /// Projects the map through an F# function without exposing the EntitySet wrapper.
        /// </summary>
        public static TResult MapAs<TIdentity, TSelfStamp, TTargetStamp, TResult>(FSharpFunc<ImmutableDictionary<TIdentity, EntityInfo<TSelfStamp, TTargetStamp>>, TResult> mapping, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            return mapping.Invoke(entitySet.map);
        }


        /// <summary>
        /// Never fails on a missing key. It returns the same default Offline, stampless record that
        /// ApplyToSet starts from, but does not store it.
        /// </summary>
        public static EntityInfo<TSelfStamp, TTargetStamp> One<TIdentity, TSelfStamp, TTargetStamp>(TIdentity key, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            EntityInfo<TSelfStamp, TTargetStamp> entityInfo;
            if (entitySet.map.TryGetValue(key, out entityInfo))
            {
                return entityInfo;
            }
            return new EntityInfo<TSelfStamp, TTargetStamp>(EntityInfoStatus.Offline, FSharpValueOption<Stamp<TTargetStamp>>.ValueNone, FSharpValueOption<Stamp<TSelfStamp>>.ValueNone);
        }


        /// <summary>
        /// Adds or replaces the entry unconditionally and always wraps the result in a new
        /// EntitySet, even when the stored record was already equal.
        /// </summary>
        public static EntitySet<TIdentity, TSelfStamp, TTargetStamp> WithOne<TIdentity, TSelfStamp, TTargetStamp>(TIdentity key, EntityInfo<TSelfStamp, TTargetStamp> entityInfo, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            return new EntitySet<TIdentity, TSelfStamp, TTargetStamp>(entitySet.map.SetItem(key, entityInfo));
        }


        /// <summary>
        /// Removing an absent key leaves the dictionary contents unchanged, yet a new EntitySet
        /// wrapper is still returned.
        /// </summary>
        public static EntitySet<TIdentity, TSelfStamp, TTargetStamp> WithoutOne<TIdentity, TSelfStamp, TTargetStamp>(TIdentity key, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            return new EntitySet<TIdentity, TSelfStamp, TTargetStamp>(entitySet.map.Remove(key));
        }


        /// <summary>
        /// Follows the same lookup, default, compare and store steps as ApplyToSet, but with an
        /// arbitrary selector in place of an event.
        /// </summary>
        public static EntitySet<TIdentity, TSelfStamp, TTargetStamp> UpdateOne<TIdentity, TSelfStamp, TTargetStamp>(TIdentity key, FSharpFunc<EntityInfo<TSelfStamp, TTargetStamp>, EntityInfo<TSelfStamp, TTargetStamp>> selector, EntitySet<TIdentity, TSelfStamp, TTargetStamp> entitySet)
        {
            EntityInfo<TSelfStamp, TTargetStamp> entityInfo;
            if (!entitySet.map.TryGetValue(key, out entityInfo))
            {
                entityInfo = new EntityInfo<TSelfStamp, TTargetStamp>(EntityInfoStatus.Offline, FSharpValueOption<Stamp<TTargetStamp>>.ValueNone, FSharpValueOption<Stamp<TSelfStamp>>.ValueNone);
            }
            EntityInfo<TSelfStamp, TTargetStamp> newEntityInfo = selector.Invoke(entityInfo);
            if (!EqualityComparer<EntityInfo<TSelfStamp, TTargetStamp>>.Default.Equals(newEntityInfo, entityInfo))
            {
                return new EntitySet<TIdentity, TSelfStamp, TTargetStamp>(entitySet.map.SetItem(key, newEntityInfo));
            }
            else
            {
                return entitySet;
            }
        }
    }
}
