using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    /// <summary>A deal that offset (or was offset by) the shown one: its id, as a link to its own details.</summary>
    public interface IDealOffsetViewModel
    {
        long Id { get; }
        IMobileCommand OpenCommand { get; }
    }

    /// <summary>A list of offsetting deals (the ones a deal closed, or the ones that closed it).</summary>
    public interface IDealOffsetsViewModel
    {
        bool IsEmpty { get; }
        IReadOnlyList<IDealOffsetViewModel> OffsetViewModels { get; }
    }

    public sealed class DealOffsetViewModel : IDealOffsetViewModel
    {
        /// <param name="canOpen">Whether the deal's details can be shown (the deal is known here).</param>
        public DealOffsetViewModel(long id, Func<long, bool> canOpen, Action<long> open)
        {
            Id = id;
            OpenCommand = new MobileCommand(() => open(id), () => canOpen(id));
        }

        public long Id { get; }
        public IMobileCommand OpenCommand { get; }
    }

    public sealed class DealOffsetsViewModel : IDealOffsetsViewModel
    {
        public DealOffsetsViewModel(IEnumerable<IDealOffsetViewModel> offsets) => OffsetViewModels = offsets.ToList();

        public bool IsEmpty => OffsetViewModels.Count == 0;
        public IReadOnlyList<IDealOffsetViewModel> OffsetViewModels { get; }
    }
}
