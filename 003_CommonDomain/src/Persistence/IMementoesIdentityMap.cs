/*
 * A two-way map between string identities and memento types that also lists every root memento.
 * The Try methods report a miss by returning false, and on true, NotNullWhen promises a non-null
 * out value. GetMementoIdentity and GetMementoType are the non-Try forms of the same lookups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Persistence
{
    public interface IMementoesIdentityMap
    {
        IEnumerable<KeyValuePair<string, Type>> AllRootMementoes { get; }

        bool TryGetMementoType(string identity, [NotNullWhen(true)] out Type? type);

        bool TryGetMementoIdentity(Type type, [NotNullWhen(true)] out string? identity);

        string GetMementoIdentity(Type type);

        Type GetMementoType(string identity);
    }
}
