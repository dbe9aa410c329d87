/*
 * Pairs two crosshair models, Prime and Measure, for the crosshair tool.
 */
namespace Common.Domain.Chart.Crosshair
{
    public interface ICrosshairToolModel
    {
        ICrosshairModel Prime { get; }
        ICrosshairModel Measure { get; }
    }
}
