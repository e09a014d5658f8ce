/*
 * Invokes a delegate with zero to four arguments and does nothing when it is null, so event fields
 * can be raised without a null check at each call site.
 */
using UnityEngine;
using System;


public class EventSender  {

	public static void SendEvent(Action act)
	{
		var e = act;
		if (e != null)
			e();
	}

	public static void SendEvent<T>(Action<T> act,T data)
	{
		var e = act;
		if (e != null)
			e(data);
	}

	public static void SendEvent<T1,T2>(Action<T1,T2> action,T1 data1,T2 data2)
	{
		var e = action;
		if (e != null)
			e(data1,data2);
	}


	public static void SendEvent<T1,T2,T3>(Action<T1,T2,T3> action, T1 data1, T2 data2,T3 data3)
	{
		var e = action;
		if (e != null)
			e(data1, data2,data3);
	}

	public static void SendEvent<T1, T2, T3,T4>(Action<T1,T2,T3,T4> action, T1 data1, T2 data2, T3 data3,T4 datat4)
	{
		var e = action;
		if (e != null)
			e(data1, data2, data3,datat4);
	}
}
