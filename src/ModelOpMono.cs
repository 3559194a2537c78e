/*
 * Hands its own GameObject to optimizeTexturesAndModel once, when Unity calls Start.
 */
using UnityEngine;
using UcModelLoader;

public class ModelOpMono : MonoBehaviour
{
	void Start()
    {
		ModelOptimizations.optimizeTexturesAndModel(gameObject);
	}
}
