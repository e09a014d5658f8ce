namespace DigitalOpus.MB.Core
{
	/// <summary>
	/// The output option for combine meshes.
	/// </summary>
	public enum MB2_OutputOptions {
		/// <summary>
		/// creates or updates a mesh asset and uses this in the MeshFilter on a scene object that will be created or updated.
		/// </summary>
		bakeIntoSceneObject,
		/// <summary>
		/// creates or updates a mesh asset but doesn't use it.
		/// </summary>
		bakeMeshAssetsInPlace,
		/// <summary>
		/// creates a prefab that if instantiated has a single mesh and single material that represents all meshes and materials of the source game objects.
		/// </summary>
		bakeIntoPrefab
	}
}
