/*
 * Identifies a stored instance by kind, ownership, object type and optional feature key. A key is
 * created through one of two factories: a build-time key carries a slot index into preallocated
 * storage, while a runtime key carries -1 and is looked up by the key object itself.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using JetBrains.Annotations;

namespace Core.Container.Storage
{
    public class InstanceKey
    {
        private InstanceKey(InstanceKind instanceKind, IndexKind indexKind, int instanceIndex, Owned owned,
            System.Type objectType, [CanBeNull] string featureKey)
        {
            InstanceKind = instanceKind;
            Index = instanceIndex;
            Owned = owned;
            ObjectType = objectType;
            FeatureKey = featureKey;
            IndexKind = indexKind;
        }

        public InstanceKind InstanceKind { get; }
        public IndexKind IndexKind { get; }
        public int Index { get; }
        public Owned Owned { get; }
        public System.Type ObjectType { get; }

        [CanBeNull]
        public string FeatureKey { get; }

        /// <summary>
        /// instanceIndex must lie within the predefined instance count of the storage that will use
        /// the key, or the array lookup there throws.
        /// </summary>
        public static InstanceKey CreateBuildTimeKey(InstanceKind instanceKind, Owned owned,
            System.Type objectType, int instanceIndex, [CanBeNull] string featureKey)
        {
            return new InstanceKey(instanceKind, IndexKind.BuildTime, instanceIndex, owned,
                objectType, featureKey);
        }

        public static InstanceKey CreateRuntimeKey(InstanceKind instanceKind, Owned owned,
            System.Type objectType, [CanBeNull] string featureKey)
        {
            // -1 marks the key as having no preallocated slot. InstanceStorage never reads Index
            // for runtime keys.
            return new InstanceKey(instanceKind, IndexKind.Runtime, -1, owned,
                objectType, featureKey);
        }
    }
}
