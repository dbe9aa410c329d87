/*
 * Holds a line segment in pixel coordinates and raises Updated when its endpoints change. Equality
 * and hashing compare the two endpoints by value.
 */
using System;
using Common.Domain.Geometry;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.Geometry
{
    public sealed class Segment: ISegment<PixelCoordinates>
    {
        public Segment(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public PixelCoordinates StartPoint
        {
            get => _startPoint;
            set
            {
                // Assigning an equal point returns early, so writing the same coordinates again
                // does not raise Updated.
                if (_startPoint.Equals(value))
                {
                    return;
                }

                _startPoint = value;
                Updated?.Raise();
            }
        }

        public PixelCoordinates EndPoint
        {
            get => _endPoint;
            set
            {
                if (_endPoint.Equals(value))
                {
                    return;
                }

                _endPoint = value;
                Updated?.Raise();
            }
        }

        /// <summary>
        /// Bypasses the property setters. Changing both ends raises Updated once instead of twice,
        /// and the event is raised even when neither point changed.
        /// </summary>
        public void SetPoints(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
            Updated?.Raise();
        }

        public event Action Updated;

        #region Infra

        private bool Equals(Segment other)
        {
            return _endPoint.Equals(other._endPoint) && _startPoint.Equals(other._startPoint);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is Segment other && Equals(other);
        }

        /// <summary>
        /// Hashes the same two fields that Equals compares. They are mutable, so a segment whose
        /// points change gives a different hash and can no longer be found as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(_endPoint, _startPoint);
        }

        #endregion
        
        private PixelCoordinates _endPoint;
        private PixelCoordinates _startPoint;
    }
}
