/*
 * Converts Assimp colors and Vector3D arrays into Unity Color and vector arrays, copying element
 * by element into new arrays of the same length. It also supplies a byte-array equality comparer
 * for hashed collections. The vector conversions differ only in how many components they keep:
 * Vector2 drops Z, and Vector4 sets W to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

using Assimp;

namespace UcModelLoader {
	public static class AssImpToUnityExtensions {

		/// <summary>
		/// With ignoreAlpha, alpha is forced to 1 so the color is fully opaque; otherwise the
		/// source alpha is kept.
		/// </summary>
		public static Color toColor(this Assimp.Color4D c, bool ignoreAlpha = false) {
			if (ignoreAlpha) {
				return new Color(c.R,c.G,c.B,1);
			} else {
				return new Color(c.R,c.G,c.B,c.A);
			}
		}

		public static Color[] toColorsU(this Assimp.Color4D[] colorsAssimp) {
			int num = colorsAssimp.Length;
			Color[] c = new Color[num];
			for (int i=0; i<num; i++) {
				// Alpha is kept, since toColor is called without ignoreAlpha.
				c[i] = colorsAssimp[i].toColor();
			}
			return c;
		}

		public static Vector2[] toVector2(this Assimp.Vector3D[] vecs3d) {
			int num = vecs3d.Length;
			Vector2[] c = new Vector2[num];
			for (int i=0; i<num; i++) {
				c[i].x = vecs3d[i].X;
				c[i].y = vecs3d[i].Y;
			}
			return c;
		}

		public static Vector3[] toVector3(this Assimp.Vector3D[] vecs3d) {
			int num = vecs3d.Length;
			Vector3[] c = new Vector3[num];
			for (int i=0; i<num; i++) {
				c[i].x = vecs3d[i].X;
				c[i].y = vecs3d[i].Y;
				c[i].z = vecs3d[i].Z;
			}
			return c;
		}

		public static Vector4[] toVector4(this Assimp.Vector3D[] vecs3d) {
			int num = vecs3d.Length;
			Vector4[] c = new Vector4[num];
			for (int i=0; i<num; i++) {
				c[i].x = vecs3d[i].X;
				c[i].y = vecs3d[i].Y;
				c[i].z = vecs3d[i].Z;
				c[i].w = 1;
			}
			return c;
		}


	}




	public class ArrayComparator : IEqualityComparer<byte[]>  {

	    public bool Equals(byte[] a, byte[] b)
	    {
	        return CollectionExtensions.SequenceEqualV2<byte>(a,b);
	    }

	    // You must ensure that the hashcode is the same
	    // for two sequences that contain the same data.
	    // For simplicity, sum all the bytes.
	    public int GetHashCode(byte[] key) {
	        if (key == null) {
				throw new ArgumentNullException("key");
			}

		    // Byte order does not change the sum, so {1,2} and {2,1} both hash to 3.
		    return key.Sum(b => b);
	    }
	}

}
