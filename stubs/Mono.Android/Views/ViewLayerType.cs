// Stand-in for Mono.Android's Android.Views (View layer types) and Android.Graphics.ComposeShader.
namespace Android.Views
{
	public enum LayerType { None = 0, Software = 1, Hardware = 2 }

	public partial class View
	{
		/// <summary>The layer the view is drawn into; nothing is drawn here, the type is only kept.</summary>
		public LayerType LayerType { get; private set; }
		public void SetLayerType(LayerType layerType, Android.Graphics.Paint paint) => LayerType = layerType;
	}
}

namespace Android.Graphics
{
	/// <summary>Two shaders blended by a Porter-Duff mode.</summary>
	public class ComposeShader : Shader
	{
		public ComposeShader(Shader shaderA, Shader shaderB, PorterDuff.Mode mode) { ShaderA = shaderA; ShaderB = shaderB; Mode = mode; }
		public Shader ShaderA { get; }
		public Shader ShaderB { get; }
		public PorterDuff.Mode Mode { get; }
	}
}
