using System;

/// <summary>
/// ITarget viewer.
/// </summary>
public interface ITargetViewer
{
	/// <summary>
	/// Determines whether the Target is hiden.
	/// </summary>
	/// <value><c>true</c> if is hide object; otherwise, <c>false</c>.</value>
	bool IsHideObject { get; }

	/// <summary>
	/// Gets the type of the target view.
	/// </summary>
	/// <value>The type of the get.</value>
	Type GetType { get; }

	/// <summary>
	/// Shows the specified view.
	/// </summary>
	/// <param name="view">View.</param>
	void Show(object view);

	/// <summary>
	/// Hide this instance.
	/// </summary>
	void Hide();
}
