using UnityEngine;
/// <summary>
/// PlayerBehaviour interface .
/// </summary>
public interface PlayerBehaviour
{
	/// <summary>
	/// Implementers must supply all six actions, since none has a default body.
	/// </summary>
	void Run ();
	void Jump ();
	void Death ();
	void Fly ();
	void LongJump ();
	void ResetPosition ();

}
