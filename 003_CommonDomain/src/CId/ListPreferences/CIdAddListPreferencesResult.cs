/*
 * Result and entry types for list preferences stored on the server. An add result reports the new
 * entry's id and time, and a get result carries the retrieved entries. Each entry pairs a
 * deserialized value with a validity flag and an optional wrapper around the exception raised
 * while deserializing it. PreferenceValueAddedArgs pairs a preference name with an entry id.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using Common.Domain.Instrumentation;


namespace Common.Domain.CId.ListPreferences
{
    [PublicAPI]
    public class CIdAddListPreferenceResult : ServerResult
    {
        /// <summary>
        /// EntryId and DateTime are nullable, so a result can be built without them.
        /// </summary>
        public CIdAddListPreferenceResult(bool succeed, [CanBeNull] Error error, long? entryId, DateTime? dateTime)
            : base(succeed, error)
        {
            EntryId = entryId;
            DateTime = dateTime;
        }

        public DateTime? DateTime { get; }

        public long? EntryId { get; }
    }

    [PublicAPI]
    public class CIdGetListPreferencesResult<TObject> : ServerResult
    {
        /// <summary>
        /// Entries is annotated not null, so callers pass an empty collection rather than null when
        /// nothing is returned.
        /// </summary>
        public CIdGetListPreferencesResult(bool succeed, [CanBeNull] Error error, [NotNull] ICollection<PreferenceListEntry<TObject>> entries)
            : base(succeed, error)
        {
            Entries = entries;
        }

        [NotNull]
        public ICollection<PreferenceListEntry<TObject>> Entries { get; }
    }

    [PublicAPI]
    public class DeserializationErrorInfo
    {
        public DeserializationErrorInfo(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    [PublicAPI]
    public class PreferenceListEntry<TObject>
    {
        public PreferenceListEntry(
            long entryId,
            string name,
            TObject value,
            DateTime dateTime,
            bool isValid,
            DeserializationErrorInfo preferenceListEntryDeserializationErrorInfo)
        {
            // The validity flag and the error info are set independently; the constructor does not
            // check that an invalid entry has error info or that a valid one has a value.
            DeserializationErrorInfo = preferenceListEntryDeserializationErrorInfo;
            IsValid = isValid;
            Name = name;
            Value = value;
            DateTime = dateTime;
            EntryId = entryId;
        }

        public long EntryId { get; }
        // ReSharper disable once MemberCanBeInternal
        public string Name { get; }

        [CanBeNull]
        public TObject Value { get; }

        public DateTime DateTime { get; }

        public bool IsValid { get; }

        public DeserializationErrorInfo DeserializationErrorInfo { get; }
    }

    [PublicAPI]
    public class PreferenceValueAddedArgs
    {
        public PreferenceValueAddedArgs(string name, long id)
        {
            Id = id;
            Name = name;
        }

        public string Name { get; }

        public long Id { get; }
    }
}
