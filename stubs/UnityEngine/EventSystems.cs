// Stand-in for the Unity engine (no engine here): EventSystem raycasts against the RectTransforms of Graphics, pointer data and handlers.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class EventSystem : MonoBehaviour
    {
        internal static EventSystem _Current;

        // Made on first use when the scene has none.
        public static EventSystem current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return _Current;
            }
        }

        // The active objects holding an enabled Graphic whose rectangle holds the position, last drawn first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            Vector3[] corners = new Vector3[4];
            Vector2 p = eventData.position;
            foreach (GameObject go in Player.SceneObjects(false))
            {
                Graphic g = go.GetComponent<Graphic>();
                if (g != null && g.enabled && go.transform is RectTransform rt)
                {
                    rt.GetWorldCorners(corners);
                    if (p.x >= corners[0].x && p.x <= corners[2].x && p.y >= corners[0].y && p.y <= corners[2].y)
                    {
                        raycastResults.Insert(0, new RaycastResult { gameObject = go });
                    }
                }
            }
        }
    }
}
