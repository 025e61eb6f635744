// Stand-in for UnityEngine.EventSystems: the types the scripts name.
namespace UnityEngine.EventSystems
{
	public partial class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
	public partial class BaseEventData { }
	public partial class PointerEventData : BaseEventData { public Vector2 position; }
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
}
