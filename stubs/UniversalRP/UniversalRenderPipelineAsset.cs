// Stand-in for the Universal Render Pipeline's asset: no renderer; it keeps the render scale set on it.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : ScriptableObject
    {
        public float renderScale = 1f;
    }
}
