using System;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// How a list is written to the log. The parts name some options in more than one way; names
    /// that mean the same share a value.
    /// </summary>
    [Flags]
    public enum ListPropertyOptions
    {
        None = 0,
        NONE = None,
        /// <summary>Only the number of items is logged.</summary>
        CountOnly = 1,
        Count = CountOnly,
        DisplayCountOnly = CountOnly,
        LogCount = CountOnly,
        LogListSize = CountOnly,
        Short = CountOnly,
        Condensed = CountOnly,
        /// <summary>Null items are logged too.</summary>
        WithNulls = 2,
        ShowNull = WithNulls,
        /// <summary>An empty list is left out.</summary>
        SkipEmpty = 4,
        NoEmpty = SkipEmpty,
        /// <summary>An empty list is logged as an empty list rather than left out.</summary>
        UseEmptyList = 8,
        CreateContainerObject = UseEmptyList,
        /// <summary>The items are logged one per line.</summary>
        MultipleLine = 16,
        NewLine = MultipleLine,
        /// <summary>The items are logged on the property's line.</summary>
        ForceInline = 32,
        /// <summary>Only the given number of items is logged.</summary>
        LimitSize = 64,
        /// <summary>The count is logged before the items.</summary>
        InsertPropertyCountBefore = 128,
        /// <summary>Items are logged as JSON.</summary>
        Json = 256,
        /// <summary>The item values are hidden.</summary>
        Sensitive = 512,
        /// <summary>Nested lists of the items are not expanded.</summary>
        OnlyOneLevelNested = 1024,
        /// <summary>Nested messages of the items are expanded.</summary>
        EnableDeepLog = 2048,
        /// <summary>The values of the items are logged.</summary>
        ShowValues = 4096,
        LogItems = ShowValues,
        All = WithNulls | ShowValues | InsertPropertyCountBefore
    }
}
