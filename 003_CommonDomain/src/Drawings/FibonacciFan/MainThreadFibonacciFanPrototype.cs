/*
 * A Fibonacci fan settings holder that is not backed by a memento. It takes colour, line style,
 * opacity and level arrays from the caller, starts with two new points and subscribes to every
 * level it is given. Level edits and the bulk colour, dash and width setters follow the same flow
 * as the memento-backed fan, syncing the 0 percent levels and raising a settings change and
 * LevelsUpdated. Rotation does nothing, and ShowPrices is a plain property that raises nothing.
 */
using System;
using Core.Framework.Extension.Extensions;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.Magnet;
using Core.Framework.Extension.System;

namespace Common.Domain.Drawings.FibonacciFan
{
public sealed class MainThreadFibonacciFanPrototype : DrawingWithOpacityPrototypeBase, IMainThreadFibonacciFan
{
    public MainThreadFibonacciFanPrototype(string symbolName, string instanceId, MagnetType magnetType, Color color, int lineWidth, int lineDash, int opacity, IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels) : base(symbolName, instanceId, magnetType, color, opacity, lineWidth, lineDash, 60)
    {
        StartPoint = new Point();
        EndPoint = new Point();
        OpacityPercent = opacity;
        // The arrays are stored as given, not copied, so the caller's level objects receive this
        // instance's handler and later changes made through them reach OnLevelUpdated.
        PriceLevels = priceLevels;
        TimeLevels = timeLevels;
        SubscribeToAllLevels();
    }

    public override DrawingType DrawingType => DrawingType.FibonacciFan;
    public IPoint StartPoint { get; }
    public IPoint EndPoint { get; }
    public IDrawingLevel[] PriceLevels { get; }
    public IDrawingLevel[] TimeLevels { get; }
    public bool ShowPrices { get; set; }

    public override void SetColorIncludingLevels(Color color)
    {
        Color = color;
        // Detached while assigning so the events below are raised once for the whole change, not
        // once per level.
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

    /// <summary>
    /// Rotation is accepted but leaves both points unchanged.
    /// </summary>
    public void Rotate(RotationDirection rotationDirection) { }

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

    /// <summary>
    /// Unlike the memento-backed fan, the settings change is raised here before LevelsUpdated.
    /// </summary>
    private void OnLevelUpdated(IDrawingLevel updatedLevel)
    {
        UpdateZeroLevelsIfNeeded(updatedLevel);
        RaiseSettingsChanged();
        RaiseLevelsUpdated();
    }

    /// <summary>
    /// Edits to a 0 percent level are copied to every 0 percent level in both arrays, with handlers
    /// detached so the copies do not trigger this method again. Edits at any other percentage are
    /// left alone.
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

    public event Action<IMainThreadFibonacciFan> LevelsUpdated;
}
}
