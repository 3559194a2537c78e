using UnityEngine;

namespace UcModelLoader {
	/// <summary>
	/// Makes a loaded model cheaper to keep and draw: mesh bounds recomputed and mesh data handed
	/// to the GPU, textures compressed.
	/// </summary>
	public static class ModelOptimizations {
		public static void optimizeTexturesAndModel(GameObject model) {
			foreach (var filter in model.GetComponentsInChildren<MeshFilter>()) {
				if (filter.sharedMesh != null) {
					filter.sharedMesh.RecalculateBounds();
					filter.sharedMesh.UploadMeshData(true);
				}
			}
			foreach (var renderer in model.GetComponentsInChildren<Renderer>()) {
				foreach (var material in renderer.sharedMaterials) {
					var texture = material != null ? material.mainTexture as Texture2D : null;
					if (texture != null) {
						texture.Compress(true);
					}
				}
			}
		}
	}
}
