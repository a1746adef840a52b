using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;           // visible height above original surface


        // Update is called once per frame
        void Update()
        {
            // on a mouse click, shoot a ray into the scene and place this object at the hit position
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;
                // A click that hits no collider leaves the object where it was.
                if (!Physics.Raycast(ray, out hit))
                {
                    return;
                }

                // Offset along the surface normal, so on flat ground with the default 1.5 the
                // object sits 1.5 units above the hit point.
                transform.position = hit.point + hit.normal*surfaceOffset;

                if (setTargetOn != null)
                {
                    // The receiver must have a SetTarget method taking a Transform.
                    setTargetOn.SendMessage("SetTarget", transform);
                }
            }
        }
    }
}
