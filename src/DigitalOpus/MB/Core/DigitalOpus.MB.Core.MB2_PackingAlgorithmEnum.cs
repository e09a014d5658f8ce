namespace DigitalOpus.MB.Core
{
	/// <summary>
	/// Values run 0 to 2 in declaration order. Unity saves the number, so reordering changes which
	/// algorithm saved settings select.
	/// </summary>
	public enum MB2_PackingAlgorithmEnum {
		/// <summary>
		/// Uses Unity's PackTextures to create the atlases. It may force atlases to bee to be square and power of two. Results in fewer seams. Slower than MeshBakerPacker_Fast.
		/// This is the only method that works with the free version. Use this method if you would like to ignore atlas padding. 
		/// </summary>
		UnitysPackTextures,

		/// <summary>
		/// Bins textures based on size/height. It stretches textures to fit.  It's the fastest of the three methods.
		/// </summary>
		MeshBakerTexturePacker,

		/// <summary>
		/// Bins and packs using exactly as much space as required. Since textures have different proportions atlases may
		///  may be rectangles and they are unlikely to be power of two. This is the slowest of the methods. You get seams where textures come together.
		/// </summary>
		MeshBakerTexturePacker_Fast,
	}
}
