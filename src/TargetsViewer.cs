/*
 * Routes page requests from the Displayer singleton to the ITargetViewer pages listed here. Awake
 * sets each page's starting visibility, subscribes four handlers and publishes the list
 * statically; OnDestroy unsubscribes them. Event handlers match pages by reported TTarget, static
 * lookups by runtime type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;



public class TargetsViewer : MonoBehaviour {

	public List<MonoBehaviour> pages;
	public static List<MonoBehaviour> pages2;
	void Awake () {

		// Each entry must implement ITargetViewer; a visible page gets itself as target, which the
		// as-cast keeps only when TTarget is the page's own class.
		foreach (var item in pages)
		{
			var viewer = item as ITargetViewer;
			if(viewer.IsHideObject)
				viewer.Hide();
			else
			viewer.Show(viewer);
		}
		Singleton<Displayer>.Instance.showtarget += ShowTarget;
		Singleton<Displayer>.Instance.hidetarget += HideTarget;
		Singleton<Displayer>.Instance.DisplayTargetViewer += ShowTargetObjectViewer;
		Singleton<Displayer>.Instance.showtargetbytype += ShowTargetbyType;
		// The static lookups below read pages2, so they need this Awake to have run first.
		pages2= pages;
	}


	[ContextMenu("Clear Prefs")]
	void DeletePlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}
	void Start()
	{
		if (Invite_FR.instance != null)
		{
			Invite_FR.instance.CallFBInit();
		}
	}

	private void OnDestroy()
	{
		Singleton<Displayer>.Instance.showtarget -= ShowTarget;
		Singleton<Displayer>.Instance.hidetarget -= HideTarget;
		Singleton<Displayer>.Instance.DisplayTargetViewer -= ShowTargetObjectViewer;
		Singleton<Displayer>.Instance.showtargetbytype -= ShowTargetbyType;
	}
	public void ShowTarget(ITargetViewer target)
	{
		ITargetViewer tempview = null;
		// Unlike HideTarget, this loop does not stop, so every page reporting the same type is
		// shown.
		foreach (ITargetViewer page in pages)
		{
			if (page != null && page.GetType == target.GetType)
			{
				tempview = page;
				tempview.Show(tempview);
			}
		}
	}

	public static ITargetViewer GetTargetViewer(string typename)
	{
       foreach (var item in pages2)
	   {
		   // ToString gives the namespace-qualified name, for example TorlaVik.DeadPage, so
		   // typename must include the namespace.
		   if(item.GetType().ToString()==typename)
		   {
			   return item as ITargetViewer;
		   }
	   }
	   return null;
	}

	public void ShowTargetbyType(Type target)
	{
		foreach (ITargetViewer item in pages)
		{
			if(item.GetType == target)
				item.Show(item);
		}
	}

	void HideTarget(ITargetViewer target)
	{
		ITargetViewer tempview = null;
		foreach (ITargetViewer page in pages)
		{
			if (page != null && page.GetType == target.GetType)
			{
				tempview = page;
				tempview.Hide();
				break;
			}
		}
	}


	void ShowTargetObjectViewer(object arg1, ITargetViewer arg2)
	{
		ITargetViewer tempview = null;
		Type typetarget = null;
		object obj = arg1;

		// Example: Display(new ErrorPopup.PopupData(...)) arrives with arg2 null, so the runtime
		// type PopupData selects ErrorPopup, whose TTarget it is.
		if (arg2 != null)
		{
			typetarget = arg2.GetType;
		}else if(arg1!=null)
		{
			typetarget = arg1.GetType();		 	
		}

		foreach (ITargetViewer page in pages)
		{
			// Matches on arg2's viewer type when given, else on arg1's runtime type.
			if (page != null && page.GetType == typetarget)
			{
				tempview = page;
				tempview.Show(arg1);
				break;
			}
		}
	}

	public static MonoBehaviour GetTagetClass(Type type)
	{
		foreach (var item in pages2)
		{
			// Exact runtime type only; a subclass of the requested type is not returned.
			if(item.GetType() == type)
			{
				return item;
			}
		}
		return null;
	}

}
