using System;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Memento for IDrawingLevel.
	/// </summary>
	public class DrawingLevelMemento
	{
		/// <summary>
		/// Identifier of instance.
		/// </summary>
		public Guid InstanceId { get; set; } = Guid.NewGuid();

		/// <summary>
		/// .ctor
		/// </summary>
		public DrawingLevelMemento()
		{
			// A new level starts one unit wide with a default colour, so a level never has a null
			// colour before it is loaded.
			LineWidth = 1;
			Color = new ColorMemento();
		}

	    /// <summary>
        /// Is level displayed or not.
        /// </summary>
        public bool IsDisplayed { get; set; }

        /// <summary>
        /// Percentage value of current level.
        /// </summary>
        public double Percentage { get; set; }

        /// <summary>
        /// Line Dash pattern.
        /// </summary>
        public int LineDash { get; set; }

        /// <summary>
        /// Line Width pattern.
        /// </summary>
        public int LineWidth { get; set; }

        /// <summary>
        /// Color of current level.
        /// </summary>
        public ColorMemento Color { get; set; }
	}

	/// <summary>
	/// InstanceId is mapped as well, so a restored level keeps its identity instead of the new one
	/// made by the constructor.
	/// </summary>
	public class DrawingLevelMementoMap : ClassMap<DrawingLevelMemento>
	{
		public DrawingLevelMementoMap()
		{
			Map<bool>("IsDisplayed", m => m.IsDisplayed, (m, value) => m.IsDisplayed = value);
			Map<double>("Percentage", m => m.Percentage, (m, value) => m.Percentage = value);
			Map<Guid>("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
			Map<int>("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
			Map<int>("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
			// Colour is mapped as a nested object rather than a plain value.
			MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
		}
	}
}
