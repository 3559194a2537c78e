using System.Collections.Generic;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// <summary>
    /// Scene queries beyond Resources: every component of a type in the scene, inactive ones too.
    /// </summary>
    public static class ResourcesV2
    {
        public static List<T> FindComponentsOfTypeAllInScene<T>() where T : Component
        {
            return new List<T>(Object.FindObjectsOfType<T>(true));
        }
    }
}
