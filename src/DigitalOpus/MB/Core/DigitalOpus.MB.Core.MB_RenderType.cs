/*
 * Tells a plain mesh renderer apart from a skinned mesh renderer.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB_RenderType {
		meshRenderer,
		skinnedMeshRenderer
	}
}
