/*
 * Keeps an ordered list of struct values that reads treat as padded with a default value, and
 * reports changes through two events: ValueChanged with the first affected index for
 * single-element edits and appends, and AllValuesChanged for wholesale replacement or clearing.
 * The Silent methods change the list without raising either event, so a caller that needs
 * listeners informed must call RaiseAllValuesChanged itself. Writes past the end grow the list
 * with the default through AdjustSize. Most members first pass the thread kind fixed at
 * construction to ThreadAssert.AlwaysThreadIs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries
{
    public class WritableDataSeries<TValue> : MemoryTrackingObject where TValue : struct, IEquatable<TValue>
    {
        /// <summary>
        /// Returned for out-of-range reads and used to pad the list when it grows.
        /// </summary>
        private readonly TValue _defaultValue;
        private readonly string _identity;
        private readonly ThreadKind _threadKind;
        private string _name;
        private List<TValue> _data = new List<TValue>();


        protected WritableDataSeries(string identity, TValue defaultValue, ThreadKind threadKind = ThreadKind.UI)
        {
            ThreadAssert.AlwaysThreadIs(threadKind);
            _threadKind = threadKind;
            _identity = identity;
            _defaultValue = defaultValue;
        }

        public event Action<WritableDataSeries<TValue>> AllValuesChanged;

        public event Action<WritableDataSeries<TValue>, int> ValueChanged;

        public List<TValue> Data
        {
            get => _data;
            private set => _data = value;
        }

        public string Identity => _identity;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public int Count => Data.Count;

        /// <summary>
        /// On an empty series this reads index -1, so it yields the default value rather than
        /// throwing.
        /// </summary>
        public TValue LastValue => this[Count - 1];

        public TValue this[int index]
        {
            get
            {
                if (index < 0 || index >= Data.Count)
                    return _defaultValue;

                return Data[index];
            }
            set
            {
                // Pads so the index exists: with 3 items, setting index 5 appends 3 defaults,
                // giving 6 items. An unchanged value returns early without raising ValueChanged.
                AdjustSize(index);
                if (Data[index].Equals(value))
                    return;

                Data[index] = value;

                ValueChanged.Raise(this, index);
            }
        }

        public void ReplaceData(int startIndex, TValue[] newArray)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // Guarantees the source holds at least startIndex items, so the first Array.Copy in
            // Replace cannot run short.
            AdjustSize(startIndex + newArray.Length);

            // The result is exactly startIndex + newArray.Length long, so items after the replaced
            // block are dropped: 10 items, startIndex 4 and three new values give 7 items.
            Data = Replace(Data.ToArray(), newArray, startIndex).ToList();

            AllValuesChanged.Raise(this);
        }

        private static T[] Replace<T>(T[] source, T[] newArray, int startIndex)
        {
            var res = new T[startIndex + newArray.Length];

            Array.Copy(source, res, startIndex);
            Array.Copy(newArray, 0, res, startIndex, newArray.Length);

            return res;
        }

        public void Insert(int index, TValue value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.Insert(index, value);
            ValueChanged.Raise(this, index);
        }

        public void AddRange(TValue[] values)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            if (values.Length == 0)
                return;

            Data.AddRange(values);
            // Reports the index of the first appended value: 5 items plus 2 gives index 5.
            ValueChanged.Raise(this, Count - values.Length);
        }

        public void SilentAddRange(IEnumerable<TValue> values)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            Data.AddRange(values);
        }

        public void SilentInsert(int index, TValue value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            Data.Insert(index, value);
        }

        public void SilentInsertRange(int index, IEnumerable<TValue> value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            if (index == 0)
            {
                // At index 0 a fresh list is built from the new values and the old list is
                // appended, so Data afterwards refers to a different List instance.
                var copy = Data;
                Data = value.ToList();
                Data.AddRange(copy);
                return;
            }

            Data.InsertRange(index, value);
        }

        private void AdjustSize(int index)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            // diff is how many items must be added for index to become valid; it is zero when
            // index already is.
            var diff = Math.Max(0, index - Data.Count + 1);

            Data.AddRange(Enumerable.Repeat(_defaultValue, diff));
        }

        public void ResetTo(List<TValue> values)
        {
            // Adopts the given list itself, so later changes the caller makes to it show in this
            // series.
            Data = values;
            AllValuesChanged.Raise(this);
        }

        public void ClearData()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            Data.Clear();
            AllValuesChanged.Raise(this);
        }

        public void RaiseAllValuesChanged()
        {
            AllValuesChanged.Raise(this);
        }

        public TValue[] GetData(int startIndex = 0)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // A startIndex at or past Count gives an empty array.
            return Data
                .Skip(startIndex)
                .ToArray();
        }
    }
}
