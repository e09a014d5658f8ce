/*
 * Tracks whether a pointer is pressed on this UI object; on press it sets the current level from
 * the object's name and hides the map page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TorlaVik;
public class PointerClicked : MonoBehaviour, IPointerDownHandler,IPointerUpHandler,IPointerExitHandler,IPointerEnterHandler {

	public bool isTap;
	public void OnPointerEnter(PointerEventData eventData)
	{
		isTap = false;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		isTap = false;
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		isTap = true;
		string current_level = gameObject.name;
		// The object's name must parse as an integer; otherwise int.Parse throws and the page is
		// not hidden.
		Listeners.instance.SetCurrentLevelNumber (int.Parse (current_level));
		TorlaVik.MapPage mp = TargetsViewer.GetTagetClass(typeof(TorlaVik.MapPage)) as TorlaVik.MapPage;
		Singleton<Displayer>.Instance.Hide(mp);
	}
	public void OnPointerExit(PointerEventData eventData)
	{
		isTap = false;
	}
}
