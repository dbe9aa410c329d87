/*
 * New rays start extended to infinity with the angle shown.
 */
namespace Common.Domain.Drawings.Beam
{
    public class RayMemento : BeamMemento
	{
        public RayMemento()
        {
            ExtendToInfinity = true;
            ShowAngle = true;
        }
	}
}
