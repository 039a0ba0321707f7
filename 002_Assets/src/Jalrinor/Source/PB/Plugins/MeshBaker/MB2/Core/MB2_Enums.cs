using UnityEngine;

namespace DigitalOpus.MB.Core{
    /// <summary>
    /// MB_OutputOptions defines the different types of output available for
    /// baking. One of bakeIntoPrefab, bakeMeshsInPlace, bakeTextureAtlasesOnly,
    /// bakeIntoSceneObject
    /// </summary>
    public enum MB_OutputOptions{
        bakeIntoPrefab,
        bakeMeshsInPlace,
        bakeTextureAtlasesOnly,
        bakeIntoSceneObject
    }
	
	/// <summary>
    /// MB2_OutputOptions defines the different types of output available for
    /// baking. Now that Mesh Baker is for atlas based texture combining only all
	/// bake options are based on packing one or more submeshes into a single atlas
	/// and texture.
    /// </summary>
	public enum MB2_OutputOptions{
        /// <summary>
        /// Atlases are baked into renderers on the object
		/// Objects are placed under the source GameObject in this scene (can easily be arranged).
		/// Materials are placed in the scene (may not be copied if "TextureBaker.ForceOneMaterialPerOutputMaterial" is false).
		/// Meshes and lightmaps are copied to the same directory as the scene. 
		/// This is an in-sceen baking option 
        /// </summary>
        bakeIntoSceneObject,

        /// <summary>
        /// If baking to the same directory as the target object then the output prefab, 
		/// materials, meshes are automatically setup for a swap instead of creating new files.
		/// You can select a new output directory and create new assets or you can select an
		/// existing directory and it will update/replace the assets in that directory.
		/// Target object is instantiated as a new prefab.
		/// All output meshes and materials are copied into the selected output folder.
        /// </summary>
		bakeMeshAssetsInPlace,
		
		/// <summary>
        /// Target object is instantiated as a new prefab.
		/// All output meshes and materials are copied into the selected output folder.
        /// </summary>
        bakeIntoPrefab
    }
	
	/// <summary>
	/// MB2_LightmapOptions is used to tell Mesh Baker how to handle 
	/// </summary>
	public enum MB2_LightmapOptions{
		/// <summary>
		/// Mesh Baker will not modify the lightmap assignment or lightmap UVs.
		/// It will generate atlases one for diffuse and one for lightmap
		/// </summary>
		preserve_current_lightmapping,
		/// <summary>
		/// Mesh Baker will bake the diffuse and lightmap channels but will not
		/// attempt to combine the lightmap UVs
		/// </summary>
		ignore_UV2,
		/// <summary>
		/// UV2 data in the combined mesh will just be copied from source meshes into the
		/// combined mesh. UV2 UVs are not modified and are assumed to be unique and
		/// non-overlapping.
		/// </summary>
		copy_UV2_unchanged,
		/// <summary>
		/// Mesh Baker will copy lightmaps into atlases and generate new non-overlapping
		/// UVs for the UV2 channel. Only use this if all objects being combined share a
		/// single lightmap.
		/// </summary>
		generate_new_UV2_layout
	}
	
    public enum MB_RenderType{
        meshRenderer,
        skinnedMeshRenderer
    }
}

public enum MB_ObjsToCombineTypes{
    prefabOnly,
    sceneObjOnly,
    dontCare
}

public delegate void ProgressUpdateDelegate(string msg, float progress);
