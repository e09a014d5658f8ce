/*
 * Adapts a Viewer page to ITargetViewer: the interface reports TTarget as its type and casts
 * incoming objects to TTarget, and Show and Hide set Target and toggle the hide object.
 */
using UnityEngine;


public class TargetViewerBase<TTarget> : Viewer,ITargetViewer where TTarget:class {

	protected TTarget Target { get; set; }

	bool ITargetViewer.IsHideObject { get { return isHideObject; } }

	System.Type ITargetViewer.GetType { get { return typeof(TTarget); } }

	void ITargetViewer.Show(object view) { Show(view as TTarget); }

	void ITargetViewer.Hide() { Hide(); }

	protected virtual void Show(TTarget tTarget) 
	{ 
		Target = tTarget; 
		// CheckToHide runs first so that hideObject falls back to this GameObject when it is
		// unset.
		CheckToHide();
		GameObjectsHelper.SetActive(hideObject, true);
	}

	protected void Hide()
	{
		Target = null;
		CheckToHide();
		GameObjectsHelper.SetActive(hideObject, false);
	}
}
