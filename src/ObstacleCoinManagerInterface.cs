/*
 * Adds and removes GameProp obstacles and coin GameObjects through paired overloads.
 */
using UnityEngine;

public interface ObstacleCoinManagerInterface
{
	void Add (GameProp obs);
	void Remove (GameProp obs);
	void Add (GameObject coin);
	void Remove (GameObject coin);

}
