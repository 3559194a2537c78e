using System;
using System.Reflection;
using UnityEngine;
// //source https://answers.unity.com/questions/530178/how-to-get-a-component-from-an-object-and-add-it-t.html
/// <summary>
/// How to use: `var comp_2 = new_object.CopyCloneInto(original_parent_object);`
/// </summary>
public static class CopyCloneHelper{
    /// <summary>
    // turns orignal object(with components) into a clone at target gameobject
    /// </summary>
    public static T CopyCloneInto<T>(this T original, GameObject targetGo) where T: Component{
        return targetGo.cloneComponent(original);
    }

    /// <summary>
    /// Adds a new T to self and copies original into it; copying only happens when original's
    /// runtime type is exactly T.
    /// </summary>
    public static T cloneComponent<T>(this GameObject self, T original) where T: Component{
        return GetCopyOf(self.AddComponent<T>(), original);
    }

    public static T cloneScriptableObject<T>(this T original) where T: ScriptableObject{
        return GetCopyOf(ScriptableObject.CreateInstance<T>(), original);

        
    }

    /// <summary>
    /// Returns default when the two runtime types differ. DeclaredOnly limits copying to members
    /// declared on that exact type, not inherited ones.
    /// </summary>
    public static T GetCopyOf<T>(object comp, T other){
        System.Type type = comp.GetType();
        if (type != other.GetType()) return default(T); 
        BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Default | BindingFlags.DeclaredOnly;
        PropertyInfo[] pinfos = type.GetProperties(flags);
        foreach (var pinfo in pinfos) {
            if (pinfo.CanWrite) {
                try {
                    // Setter failures are swallowed so one failing property does not stop the
                    // rest.
                    pinfo.SetValue(comp, pinfo.GetValue(other, null), null);
                }
                catch { } // In case of NotImplementedException being thrown. For some reason specifying that exception didn't seem to catch it, so I didn't catch anything specific.
            }
        }
        // Fields are written after properties, so their values win; reference-typed fields end up
        // pointing at the same objects.
        FieldInfo[] finfos = type.GetFields(flags);
        foreach (var finfo in finfos) {
            finfo.SetValue(comp, finfo.GetValue(other));
        }
        return (T)comp;
    }
}
