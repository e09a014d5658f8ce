/*
 * Gives each T one shared instance, built with its parameterless constructor.
 */
using UnityEngine;

public class Singleton<T> where T:class,new() {

	private static readonly T instance = new T();

	public static T Instance
	{
		get
		{
			return instance;
		}
	}
	
}
