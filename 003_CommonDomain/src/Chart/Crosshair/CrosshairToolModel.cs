/*
 * Groups two independent crosshair models, Prime and Measure, each created once in the constructor
 * and never replaced.
 */
namespace Common.Domain.Chart.Crosshair
{
    public class CrosshairToolModel : ICrosshairToolModel
    {
        public CrosshairToolModel()
        {
            Prime = new CrosshairModel();
            Measure = new CrosshairModel();
        }

        public ICrosshairModel Prime { get; }
        public ICrosshairModel Measure { get; }
    }
}
