/*
 * Blotter entry that carries a chart pattern together with the model of the symbol it was found
 * on. Its item type is always Autochartist, which is passed to the base along with the id, time
 * and analytic type.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Blotter.Events
{
    /// <summary>A chart pattern found on one of the broker's symbols.</summary>
    public class AutochartistBlotterItem : BlotterItemBase, IAutochartistBlotterItem
    {
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.Autochartist;

        public AutochartistBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, Autochartist.IAutochartist autochartist, ISymbol symbolModel)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            Autochartist = autochartist;
            SymbolModel = symbolModel;
        }

        public Autochartist.IAutochartist Autochartist { get; }

        public ISymbol SymbolModel { get; }
    }
}
