namespace DigitalOpus.MB.Core
{
	/// <summary>
	/// Only used with MB2_TextureBaker when bakeAtRuntime is off. 
	/// </summary>
	public enum MB_ObjsToCombineTypes {
		
		/// <summary>
		/// Only prefabs in the project can be added to the ObjsToCombineList.
		/// </summary>
		prefabOnly,
		
		/// <summary>
		/// Only object in the scene can be added to the ObjsToCombineList.
		/// </summary>
		sceneObjOnly,
		
		/// <summary>
		/// The ObjsToCombineList can contain any GameObject.
		/// </summary>
		dontCare
	};
}
