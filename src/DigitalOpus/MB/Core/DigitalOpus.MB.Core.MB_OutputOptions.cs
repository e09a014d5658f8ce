using System;

namespace DigitalOpus.MB.Core
{
	/// <summary>
	/// Controls the ouput and the preview buttons. Only the button with the selected option will be visible.
	/// </summary>
	public enum MB_OutputOptions {
		/// <summary>
		/// Button 'Create Prefab With Combined Mesh' will visible. Clicking this creates a supplied prefab that is ready for use. The advantage of using this 
		/// option versus 'Bake Into Scene Object' is that you don't have to check and create the mesh renderer, mesh filter and animation components.
		/// This option will be locked if the prefab supplied has 'combine children' on. In that case you need to use 'Bake Into Scene Object'.
		/// </summary>
		bakeIntoPrefab,
		
		/// <summary>
		/// Button 'Bake Into Mesh In Place' button will be visible. Clicking this will make a new Mesh Asset or update an existing one.
		/// Use this option when the MB2_TextureBaker component will live in a different game object (and scene graph position) than the original game objects.
		/// You can check 'clear buffers after bake'
		/// </summary>
		bakeMeshsInPlace,
		
		/// <summary>
		/// Button 'Bake Textures In Place' button will be visible. Clicking this will bake texture atlases only. How to use this option:
		/// 1) Use this button to create texture atlases from objects that may be touching the same texture (you can uncheck 'clear buffers after bake').
		/// 2) After the tetxure has been created you can visit each object and replace it's texture with the newly created multi-material texture arrays.
		/// </summary>
		bakeTextureAtlasesOnly,
		
		/// <summary>
		/// Button 'Bake Into Scene Object' is visible. Clicking this will add new or update existing components on the MB2_TextureBaker's gameobject.
		/// It will add a mesh renderer and mesh filter if it does not already have one.
		/// It the original objects have animation a legacy animation component will be created.
		/// </summary>
		bakeIntoSceneObject
	}
}
