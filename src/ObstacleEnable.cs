/*
 * When an object with a GameProp that has a meshrender enters this trigger, turns its renderer on.
 * If its name contains any entry of movableobjects, the prop is also marked to move.
 */
using System;
using UnityEngine;
using TorlaVik;

public class ObstacleEnable : MonoBehaviour
{
    /// <summary>
    /// Names are matched by substring, so "Bus1" also matches a prop named "Bus12".
    /// </summary>
    public string[] movableobjects = new string[] { "Bus1", "Bus2", "OilTruck1", "OilTruck2", "Police", "Truck1", "Truck2", "Van", "Suvcar" };
    public bool isMovableObjectExist(Transform tr)
    {
        for (int i = 0; i < movableobjects.Length; i++)
        {
            if (tr.name.Contains(movableobjects[i]))
            {
                return true;
            }
        }
        return false;
    }

    void Start()
    {
    }


    void OnTriggerEnter(Collider cold)
    {
        if (cold.transform.gameObject.GetComponent<GameProp>() != null && cold.transform.gameObject.GetComponent<GameProp>().meshrender != null)
        {
            // GetComponent runs three times here, and each call finds the same GameProp.
            cold.transform.gameObject.GetComponent<GameProp>().meshrender.enabled = true;
            if (isMovableObjectExist(cold.transform))
            {
                cold.transform.gameObject.GetComponent<GameProp>().isMove = true;
            }
        }
    }
}
