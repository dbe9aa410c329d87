/*
 * Registers, for each persisted memento type (chart drawings, their level collections, colours,
 * parameters, watchlists, tutorial, prompt review and set-up switcher state), a factory that
 * builds the matching map. The constructor is the only member. It calls the inherited Register
 * once per type, so the module is fully configured as soon as it is created. Each map is wrapped
 * in a lambda, so no map object is built here; one is constructed only when the factory is
 * invoked.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciExpansion.Levels;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciFan.Levels;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.FibonacciTimezones.Levels;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Pitchfork.Levels;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.PromptReview;
using Common.Domain.Watchlist;
using Core.Mapper.Configuration;

namespace Common.Domain
{
  public class MobileDomainMapModule : MapModule
  {
    /// <summary>
    /// This module supplies a map only for the types listed here, so a new memento type needs its
    /// own Register call pairing it with its map.
    /// </summary>
    public MobileDomainMapModule()
    {
      Register<HorizontalLineMemento>(() => new HorizontalLineMementoMap());
      Register<VerticalLineMemento>(() => new VerticalLineMementoMap());
      Register<TrendLineMemento>(() => new TrendLineMementoMap());
      Register<RayMemento>(() => new RayMementoMap());
      Register<FibonacciRetracementMemento>(() => new FibonacciRetracementMementoMap());
      Register<TextMemento>(() => new TextMementoMap());
      Register<TextDrawingDefaultsMemento>(() => new TextDrawingDefaultsMementoMap());
      Register<FibonacciExpansionMemento>(() => new FibonacciExpansionMementoMap());
      Register<RectangleMemento>(() => new RectangleMementoMap());
      Register<EllipseMemento>(() => new EllipseMementoMap());
      Register<EquidistantPriceChannelMemento>(() => new EquidistantPriceChannelMementoMap());
      Register<AllDrawingsMemento>(() => new AllDrawingsMementoMap());
      // The drawings' colour, which their maps store as a reference.
      Register<ColorMemento>(() => new ColorMementoMap());
      // Fibonacci retracement levels use this general level collection, while pitchfork, arc,
      // expansion, timezones and fan each register a collection memento of their own further down.
      Register<DrawingLevelMemento>(() => new DrawingLevelMementoMap());
      Register<FibonacciLevelCollectionMemento>(() => new FibonacciLevelCollectionMementoMap());
      // Watchlist state is mapped through three types: the symbols root, a single symbol entry and
      // the last selected watchlist.
      Register<WatchlistSymbolsRootMemento>(() => new WatchlistSymbolsRootMementoMap());
      Register<LastSelectedWatchlistMemento>(() => new LastSelectedWatchlistMementoMap());
      Register<WatchlistSymbolMemento>(() => new WatchlistSymbolMementoMap());
      // Non-drawing UI state goes through the same module as the drawings.
      Register<ChartTutorialMemento>(() => new ChartTutorialMementoMap());
      Register<PromptReviewMemento>(() => new PromptReviewMementoMap());
      Register<ArrowLineMemento>(() => new ArrowLineMementoMap());
      Register<TriangleMemento>(() => new TriangleMementoMap());
      Register<ChartDrawingsSetUpSwitcherMemento>(() => new ChartDrawingsSetUpSwitcherMementoMap());
      Register<PitchforkMemento>(() => new PitchforkMementoMap());
      // The Andrews, Schiff and modified Schiff pitchfork variants each have a separate
      // level-collection memento and map.
      Register<PitchforkAndrewsLevelCollectionMemento>(() => new PitchforkAndrewsLevelCollectionMementoMap());
      Register<PitchforkSchiffLevelCollectionMemento>(() => new PitchforkSchiffLevelCollectionMementoMap());
      Register<PitchforkModifiedSchiffLevelCollectionMemento>(() => new PitchforkModifiedSchiffLevelCollectionMementoMap());
      Register<FibonacciArcMemento>(() => new FibonacciArcMementoMap());
      Register<FibonacciArcLevelCollectionMemento>(() => new FibonacciArcLevelCollectionMementoMap());
      Register<FibonacciExpansionLevelCollectionMemento>(() => new FibonacciExpansionLevelCollectionMementoMap());
      Register<FibonacciTimezonesMemento>(() => new FibonacciTimezonesMementoMap());
      Register<FibonacciTimezonesLevelCollectionMemento>(() => new FibonacciTimezonesLevelCollectionMementoMap());
      Register<FibonacciFanMemento>(() => new FibonacciFanMementoMap());
      // Drawing parameters are mapped both as a whole collection and as a single entry, each with
      // its own map.
      Register<DrawingParametersCollectionMemento>(() => new DrawingParametersCollectionMementoMap());
      Register<DrawingParametersMemento>(() => new DrawingParametersMementoMap());
      Register<FibonacciFanLevelCollectionMemento>(() => new FibonacciFanLevelCollectionMementoMap());
    }
  }
}
