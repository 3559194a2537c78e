/*
 * Merges every child skinned mesh into one skinned mesh on this GameObject when Start runs. Each
 * source renderer's bone weights are shifted past the bones already collected. Its bones, main
 * texture and mesh with world matrix are appended in the same order, and its GameObject is
 * destroyed. The meshes are then combined and the textures packed into one atlas. Each mesh's UVs
 * are remapped into its atlas rect before bones, weights and bind poses are assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UcModelLoader {
	/// <summary>
	/// With the error flag false, references to this type compile with a warning only.
	/// </summary>
	[Obsolete("possible Alternative to TexturePacker")]
	public class SkinnedMeshCombiner : MonoBehaviour {
		
	    void Start () {
	        SkinnedMeshRenderer[] smRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
 
	        List<Transform> transforms = new List<Transform>();
	        List<BoneWeight> boneWeights = new List<BoneWeight>();
	        List<CombineInstance> combineInstances = new List<CombineInstance>();
	        List<Texture2D> textures = new List<Texture2D>();
	        int numSub = 0;
	        foreach (SkinnedMeshRenderer smr in smRenderers) {
	            numSub += smr.sharedMesh.subMeshCount;
	        }
	        int[] meshIndex = new int[numSub];

	        int boneOffset = 0;
	        for (int i = 0; i < smRenderers.Length; i++) {
	            SkinnedMeshRenderer smRenderer = smRenderers[i];

	            BoneWeight[] meshBoneweight = smRenderer.sharedMesh.boneWeights;
 
	            // Bone indices are shifted by the number of bones already gathered. For example,
	            // if the first renderer has 20 bones, index 3 in the second renderer becomes 23.
	            foreach (BoneWeight bw in meshBoneweight) {
	                BoneWeight bWeight = bw;
	                bWeight.boneIndex0 += boneOffset;
	                bWeight.boneIndex1 += boneOffset;
	                bWeight.boneIndex2 += boneOffset;
	                bWeight.boneIndex3 += boneOffset;
	                boneWeights.Add(bWeight);
	            }
 
	            boneOffset += smRenderer.bones.Length;

	            Transform[] meshBones = smRenderer.bones;
	            foreach (Transform bone in meshBones) {
	                transforms.Add(bone);
	            }
	            // One texture is added per renderer, in renderer order. PackTextures returns its
	            // rects in that same order, and the UV remap below relies on it.
	            if (smRenderer.material.mainTexture != null) {
	                textures.Add(smRenderer.GetComponent<Renderer>().material.mainTexture as Texture2D);			
	            } else {
	                textures.Add(Texture2D.whiteTexture);
	            }

	            CombineInstance ci = new CombineInstance();
	            ci.mesh = smRenderer.sharedMesh;
	            meshIndex[i] = ci.mesh.vertexCount;
	            ci.transform = smRenderer.transform.localToWorldMatrix;
	            combineInstances.Add(ci);

	            // Destroy is delayed until after the current Update loop, so the data gathered
	            // here is still available for the rest of Start.
	            Destroy(smRenderer.gameObject);
	        }

	        List<Matrix4x4> bindposes = new List<Matrix4x4>();
	        for (int i = 0; i < transforms.Count; i++) {
	            // Bind poses are the bones' world-to-local matrices as they stand when Start runs.
	            bindposes.Add(transforms[i].worldToLocalMatrix);
	        }

	        SkinnedMeshRenderer r = gameObject.AddComponent<SkinnedMeshRenderer>();
	        r.sharedMesh = new Mesh();
	        // With both flags true, submeshes merge into one and each CombineInstance transform is
	        // baked into the vertices, which stay in instance order.
	        r.sharedMesh.CombineMeshes(combineInstances.ToArray(), true, true);
		

	        Texture2D tex = new Texture2D(128, 128);
	        // Padding 0 packs the textures edge to edge. The returned rects are in 0..1 UV space,
	        // one per texture in input order.
	        Rect[] packingResult = tex.PackTextures(textures.ToArray(), 0);
		
	        Vector2[] oldUv = r.sharedMesh.uv;
	        Vector2[] uv = new Vector2[oldUv.Length];
 
	        int uvCounter = 0;
	        int vertexCounter = 0;
	        // Remaps each UV into its mesh's atlas rect. For example, with meshes of 100 and 50
	        // vertices, vertices 0..99 use rect 0 and the rest use rect 1.
	        for (int i = 0; i < uv.Length; i++) {
	            uv[i].x = Mathf.Lerp(packingResult[uvCounter].xMin, packingResult[uvCounter].xMax, oldUv[i].x);
	            uv[i].y = Mathf.Lerp(packingResult[uvCounter].yMin, packingResult[uvCounter].yMax, oldUv[i].y);
	            if (i + 1 >= meshIndex[uvCounter] + vertexCounter) {
	                vertexCounter += meshIndex[uvCounter];
	                uvCounter++;
	            }
	        }

	        Material mat = new Material(Shader.Find("Diffuse"));
	        mat.mainTexture = tex;
		
	        r.sharedMesh.uv = uv;
	        r.sharedMaterial = mat;
 
	        r.bones = transforms.ToArray();
	        r.sharedMesh.boneWeights = boneWeights.ToArray();
	        r.sharedMesh.bindposes = bindposes.ToArray();
	        r.sharedMesh.RecalculateBounds();
	    }

	}
}
