/*
 * Event hub for showing and hiding pages: each Display or Hide overload raises one event through
 * EventSender, and TargetsViewer handles it by finding the matching page.
 */
using System;
using UnityEngine;

public class Displayer:Singleton<Displayer> {

	public int LastCounter;
	public event Action<ITargetViewer> showtarget = (a) => { };
	public event Action<ITargetViewer> hidetarget = (a) => { };
	public event Action<object,ITargetViewer> DisplayTargetViewer = (a,b) => { };
	public event Action<System.Type> showtargetbytype = (a)=> { };
	public void Display(ITargetViewer type)
	{
		EventSender.SendEvent(showtarget, type);
	}

	public void Hide(ITargetViewer target)
	{
		EventSender.SendEvent(hidetarget, target);
	}

	/// <summary>
	/// Sends null as the viewer, so the target's runtime type picks the page.
	/// </summary>
	public void Display(object target)
	{
		EventSender.SendEvent(DisplayTargetViewer, target, null);
	} 

	public void Display(System.Type type)
	{
		EventSender.SendEvent<System.Type>(showtargetbytype, type);
	}

}
