/*
 * A live Fibonacci fan whose state reads and writes through a FibonacciFanMemento. The constructor
 * wraps the memento's two points and builds one level object per level memento, subscribing to
 * each. Any level edit then flows through OnLevelUpdated, which keeps the 0 percent levels in step
 * and raises LevelsUpdated and a settings change. The bulk colour, dash and width setters detach
 * from every level while they write, then reattach and raise each event once.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Common.Domain.Drawings.Levels;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciFan
{
public class MainThreadFibonacciFan : MainThreadDrawingWithOpacity<FibonacciFanMemento>, IMainThreadFibonacciFan
{
    public MainThreadFibonacciFan(FibonacciFanMemento memento, string originalDrawingId) : base(memento, originalDrawingId, 60)
    {
        StartPoint = new PointWithMemento(memento.StartPoint);
        EndPoint = new PointWithMemento(memento.EndPoint);
        PriceLevels = CreateLevels(memento.PriceLevels);
        TimeLevels = CreateLevels(memento.TimeLevels);
    }

    public override DrawingType DrawingType => DrawingType.FibonacciFan;
    /// <summary>
    /// Takes the rotated pair from the direction and copies price and time into the existing point
    /// objects rather than replacing them. The points-updated notification is raised only after
    /// both points are set.
    /// </summary>
    public void Rotate(RotationDirection rotationDirection) 
    {
        (IPoint startPoint, IPoint endPoint) = rotationDirection.Rotate(StartPoint, EndPoint);
        (StartPoint.Price, StartPoint.DateTime) = (startPoint.Price, startPoint.DateTime);
        (EndPoint.Price, EndPoint.DateTime) = (endPoint.Price, endPoint.DateTime);
        RaisePointsUpdatedFromMainThread(); 
    }
    public IPoint StartPoint { get; private set; }
    public IPoint EndPoint { get; private set; }
    public IDrawingLevel[] PriceLevels { get; }
    public IDrawingLevel[] TimeLevels { get; }

    public event Action<IMainThreadFibonacciFan> LevelsUpdated;

    public bool ShowPrices 
    { 
        get => Memento.ShowPrices;
        set 
        {
            // Setting the same value again returns early, so no settings change is raised.
            if (Memento.ShowPrices == value) 
                return;
            Memento.ShowPrices = value;
            RaiseSettingsChanged();  
        }
    }

    public override void SetColorIncludingLevels(Color color)
    {
        Color = color;
        // Detaching first stops any LevelUpdated raised by the per-level assignments below from
        // reaching OnLevelUpdated. The events at the end then fire once instead of once per level.
        UnsubscribeFromAllLevels();
        foreach (IDrawingLevel priceLevel in PriceLevels)
            priceLevel.Color = color;
        foreach (IDrawingLevel timeLevel in TimeLevels)
            timeLevel.Color = color;
        SubscribeToAllLevels();
        RaiseLevelsUpdated();
        RaiseSettingsChanged();
    }

    public override void SetLineDashIncludingLevels(int lineDash)
    {
        LineDash = lineDash;
        UnsubscribeFromAllLevels();
        foreach (IDrawingLevel priceLevel in PriceLevels)
            priceLevel.LineDash = lineDash;
        foreach (IDrawingLevel timeLevel in TimeLevels)
            timeLevel.LineDash = lineDash;
        SubscribeToAllLevels();
        RaiseLevelsUpdated();
        RaiseSettingsChanged();
    }

    public override void SetLineWidthIncludingLevels(int lineWidth)
    {
        LineWidth = lineWidth;
        UnsubscribeFromAllLevels();
        foreach (IDrawingLevel priceLevel in PriceLevels)
            priceLevel.LineWidth = lineWidth;
        foreach (IDrawingLevel timeLevel in TimeLevels)
            timeLevel.LineWidth = lineWidth;
        SubscribeToAllLevels();
        RaiseLevelsUpdated();
        RaiseSettingsChanged();
    }

    private void SubscribeToAllLevels()
    {
        PriceLevels.ForEach(level => level.LevelUpdated += OnLevelUpdated);
        TimeLevels.ForEach(level => level.LevelUpdated += OnLevelUpdated);
    }

    private void UnsubscribeFromAllLevels()
    {
        PriceLevels.ForEach(level => level.LevelUpdated -= OnLevelUpdated);
        TimeLevels.ForEach(level => level.LevelUpdated -= OnLevelUpdated);
    }

    private DrawingLevel[] CreateLevels(System.Collections.Generic.IEnumerable<DrawingLevelMemento> levelMementoes)
    {
        // The returned array is the one held by PriceLevels or TimeLevels. Each level is
        // subscribed here, which the later unsubscribe and resubscribe pairs rely on.
        DrawingLevel[] levels = levelMementoes.Select(levelMemento => new DrawingLevel(levelMemento)).ToArray();
        levels.ForEach(level => level.LevelUpdated += OnLevelUpdated);
        return levels;
    }

    private void OnLevelUpdated(IDrawingLevel updatedLevel)
    {
        UpdateZeroLevelsIfNeeded(updatedLevel);
        RaiseLevelsUpdated();
        RaiseSettingsChanged();
    }

    /// <summary>
    /// Only an edit to a level at 0 percent is propagated. Its display flag, colour, dash and width
    /// are copied to every 0 percent level in both lists, itself included; for example, making the
    /// 0 percent price level red also turns the 0 percent time level red. Handlers are detached
    /// during the copy so those assignments do not re-enter OnLevelUpdated.
    /// </summary>
    private void UpdateZeroLevelsIfNeeded(IDrawingLevel updatedLevel)
    {
        if (updatedLevel.Percentage != 0)
            return;
        
        UnsubscribeFromAllLevels();
        UpdateZeroLevels(PriceLevels, updatedLevel);
        UpdateZeroLevels(TimeLevels, updatedLevel);
        SubscribeToAllLevels();
    }

    private static void UpdateZeroLevels(System.Collections.Generic.IEnumerable<IDrawingLevel> levels, IDrawingLevel updatedLevel)
    {
        foreach (IDrawingLevel level in levels)
        {
            if (level.Percentage == 0)
            {
                level.IsDisplayed = updatedLevel.IsDisplayed;
                level.Color = updatedLevel.Color;
                level.LineDash = updatedLevel.LineDash;
                level.LineWidth = updatedLevel.LineWidth;
            }
        }
    }

    private void RaiseLevelsUpdated() => LevelsUpdated.Raise(this);
}
}
