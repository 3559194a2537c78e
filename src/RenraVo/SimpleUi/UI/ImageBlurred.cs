/*
 * An Image drawn with a blur shader, where writing blurRadius pushes the value straight into the
 * material's radius property so it takes effect at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RenraVo.SimpleUi.UI
{
    [Serializable]
    [AddComponentMenu("UI/ImageBlurred", 12)]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class ImageBlurred : Image
    {
        [HideInInspector] private float _blurRadius = 3f; //Based on shader

        [SerializeField]
        public float blurRadius
        {
            get { return _blurRadius; }
            set
            {
                _blurRadius = value;
                this.material.SetFloat("_Radius", _blurRadius);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            this.aEx_setImageShader("Unlit/Blur");
            // Comes after the shader call so the radius reaches the material in use once that call
            // returns.
            blurRadius = 3; //Reset blur
        }
    }
}
