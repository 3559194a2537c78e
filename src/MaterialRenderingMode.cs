/*
 * Lets code switch a standard-shader material between four blend modes in one call.
 * setRenderingMode writes the mode number along with the blend factors, depth write, shader
 * keywords and render queue that go with it.
 */
using UnityEngine;

/// The blend modes of Unity's standard shader.
public enum RenderingMode
{
    Opaque,
    Cutout,
    Fade,
    Transparent,
}

public static class MaterialRenderingModeExtensions
{
    /// Switches a standard-shader material to the blend mode (mode value, blend factors,
    /// keywords and render queue, as the shader's inspector does).
    public static void setRenderingMode(this Material material, RenderingMode mode)
    {
        // The enum's order matters here, because its integer value is stored as _Mode: Opaque is
        // 0, Cutout 1, Fade 2 and Transparent 3.
        material.SetFloat("_Mode", (float)mode);
        // A value outside the four cases sets only _Mode and changes nothing else.
        switch (mode) {
            case RenderingMode.Opaque:
                material.SetOverrideTag("RenderType", "");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 0);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // A queue of -1 makes the material use the queue its shader declares.
                material.renderQueue = -1;
                break;
            case RenderingMode.Cutout:
                material.SetOverrideTag("RenderType", "TransparentCutout");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 0);
                material.SetInt("_ZWrite", 1);
                material.EnableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // Higher queues draw later, so Cutout's 2450 comes before the 3000 used by the two
                // blended modes.
                material.renderQueue = 2450;
                break;
            case RenderingMode.Fade:
                material.SetOverrideTag("RenderType", "Transparent");
                material.SetInt("_SrcBlend", 5);
                material.SetInt("_DstBlend", 10);
                // Both blended modes turn depth writes off, unlike Opaque and Cutout.
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.EnableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
            // Transparent differs from Fade only in its source blend factor and in turning on the
            // premultiply keyword instead of the blend keyword.
            case RenderingMode.Transparent:
                material.SetOverrideTag("RenderType", "Transparent");
                material.SetInt("_SrcBlend", 1);
                material.SetInt("_DstBlend", 10);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
        }
    }
}
