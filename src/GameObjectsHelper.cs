/*
 * Thin static wrappers over GameObject.SetActive and GetComponent; the MonoBehaviour overload acts
 * on the component's own GameObject.
 */
using UnityEngine;


public class GameObjectsHelper  {

	public static void SetActive<T>(T obj, bool isEnabled) where T : MonoBehaviour
	{
		SetActive(obj.gameObject, isEnabled);
	}
	public static void SetActive(GameObject obj, bool isactive)
	{
		obj.SetActive(isactive);
	}

	public static T getComponent<T>(GameObject obj)
	{
		return obj.GetComponent<T>();
	}

}
