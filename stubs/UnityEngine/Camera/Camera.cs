// Stands in for UnityEngine.Camera: an orthographic camera looking along +z from its object. The
// view is orthographicSize world units from the centre to the top edge, over a full screen of
// Screen.width x Screen.height pixels, turned with the camera's rotation. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);

        /// <summary>
        /// The first enabled camera tagged MainCamera, or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in allCameras)
                {
                    if (camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The enabled cameras on active objects.
        /// </summary>
        public static Camera[] allCameras
        {
            get
            {
                var cameras = new List<Camera>();
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera != null && camera.enabled && camera.gameObject.activeInHierarchy)
                    {
                        cameras.Add(camera);
                    }
                }
                return cameras.ToArray();
            }
        }

        /// <summary>
        /// A screen point in pixels (z: the distance in front of the camera) to a world point.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(local.x / (2f * halfWidth) + 0.5f, local.y / (2f * halfHeight) + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            var local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        // The Reset* calls put back the matrices and settings the engine works out from the
        // camera's own values. The stand-in works everything out from those values on each call
        // and keeps no matrices, so there is nothing to put back.
        public void ResetAspect()
        {
        }

        public void ResetCullingMatrix()
        {
        }

        public void ResetProjectionMatrix()
        {
        }

        public void ResetReplacementShader()
        {
        }

        public void ResetStereoProjectionMatrices()
        {
        }

        public void ResetStereoViewMatrices()
        {
        }

        public void ResetTransparencySortSettings()
        {
        }

        public void ResetWorldToCameraMatrix()
        {
        }
    }
}
