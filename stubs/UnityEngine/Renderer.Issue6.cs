// Stand-in for the Unity engine's renderer settings that Vectrosity lines switch off (shadows, probes):
// kept as values, nothing is rendered.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public partial class Renderer
	{
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public bool receiveShadows = true, useLightProbes = true;
		public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
}
