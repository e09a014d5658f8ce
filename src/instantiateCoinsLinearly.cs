/*
 * Lays coin prefabs along the path through points, segment by segment. Each segment gets noOfCoins
 * coins, evenly spaced from its start point and stopping one step short of its end, so the final
 * point receives none. For a 10-unit segment with 100 coins, the spacing is 0.1 and coins sit from
 * 0 to 9.9. Objects named "Top_Center" or "Top Center" run the delayed variant on Start, which
 * parents coins to the grandparent instead of this transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class instantiateCoinsLinearly : MonoBehaviour {



    public List<GameObject>points;


    public List<Transform> coins;

    public GameObject coin_prefab;
    public static instantiateCoinsLinearly instance;
    public int noOfCoins = 100;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (this.transform.name == "Top_Center" || this.transform.name == "Top Center")
        {
            StartCoroutine("WaitAndCalledCoin");
        }
    }

    /// <summary>
    /// Replaces the coins list each call, but earlier coins stay in the scene. With fewer than two
    /// points or noOfCoins at zero, no coins are made.
    /// </summary>
    public void Instantiate_linearly()
    {

        coins = new List<Transform>();

        for (int i = 0; i < points.Count - 1; i++)
        {
            Transform startPoint = points[i].transform;
            Transform endPoint = points[i + 1].transform;
            Vector3 direction = endPoint.transform.position - startPoint.transform.position;
            direction.Normalize();
            float distance = Vector3.Distance(endPoint.transform.position, startPoint.transform.position);
            float distancemod = distance / noOfCoins;

            if (endPoint != null)
            {
                for (int j = 0; j < noOfCoins; j++)
                {
                    GameObject gob = (GameObject)Instantiate(coin_prefab, startPoint.transform.position + (direction * j * distancemod), Quaternion.identity);
                    gob.transform.parent = this.transform;
                    coins.Add(gob.transform);
                }
            }
        }
    }


    /// <summary>
    /// Waits 1 s, then places coins like Instantiate_linearly but parents them to this transform's
    /// grandparent, which must exist.
    /// </summary>
    public IEnumerator WaitAndCalledCoin()
    {
        yield return new WaitForSeconds(1f);
        coins = new List<Transform>();
        for (int i = 0; i < points.Count - 1; i++)
        {
            Transform startPoint = points[i].transform;
            Transform endPoint = points[i + 1].transform;
            Vector3 direction = endPoint.transform.position - startPoint.transform.position;
            direction.Normalize();
            float distance = Vector3.Distance(endPoint.transform.position, startPoint.transform.position);
            float distancemod = distance / noOfCoins;

            Debug.Log("TOP PLACEMENT  " + distance);
            if (endPoint != null)
            {

                for (int j = 0; j < noOfCoins; j++)
                {

                    GameObject gob = (GameObject)Instantiate(coin_prefab, startPoint.transform.position + (direction * j * distancemod), Quaternion.identity);
                    gob.transform.parent = this.transform.parent.parent;
                    coins.Add(gob.transform);
                }
            }
        }
    }
		
	public void TopArchitect()
	{
		
	}

}
