/*
 * Gives camera image effects a shared base that also runs in edit mode. A subclass sets shader,
 * and the material getter builds a hidden, unsaved Material from it on first access. blit then
 * renders source to destination through that material. The camera getter caches the Camera on the
 * same GameObject. OnDisable destroys the material, so the next access builds a new one. The
 * lifecycle and OnRenderImage bodies are empty, so drawing happens only when a subclass calls
 * blit.
 */
using System;
using UnityEngine;

namespace BrateLor.Shaders.ImageEffects
{
    [Serializable, ExecuteInEditMode]
    public class IEBase : MonoBehaviour
    {
        #region "Variables"

        private Material _material;
        private Camera _camera;

        #endregion

        #region "Getters / setters"

        protected Material material
        {
            get
            {
                if (!_material)
                {
                    // shader must already be assigned here, because the material is built from it
                    // only once and then reused.
                    _material = new Material(shader);
                    _material.hideFlags = HideFlags.HideAndDontSave;
                }

                return _material;
            }
        }

        protected Shader shader
        {
            get;
            set;
        }

        protected Camera camera
        {
            get
            {
                if (!_camera)
                {
                    _camera = GetComponent<Camera>();
                }

                return _camera;
            }
        }

        #endregion

        #region "Functions"

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
        }

        protected void blit(RenderTexture source, RenderTexture destination)
        {
            Graphics.Blit(source, destination, material);
        }

        private void OnDisable()
        {
            if (_material)
            {
                DestroyImmediate(_material);
            }
        }

        #endregion
    }
}
