// Own code of the program, written from its caller (UIHelperClass): a vector with one coordinate replaced.
using UnityEngine;

namespace BraneVio {
	public static class VectorExtensions {
		public static Vector2 setX(this Vector2 self, float x) {
			return new Vector2(x, self.y);
		}
	}
}
