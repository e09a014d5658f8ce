/*
 * Keeps the live coins, obstacles and power-ups of a run and removes them as they are collected,
 * hit or passed. Objects register through Add, AddObstacles and AddPowerupProp. They leave through
 * Remove, DestroyCoin, RemoveObstacle and RemovePowerup, which match entries by hash code, play a
 * sound and destroy the object. ObstacleControllerUpdate is not a Unity message, so something must
 * call it every frame: it spins the coins, prunes destroyed entries and destroys the oldest
 * obstacle once the player is past it. instance is set only in Start, so calls through it before
 * then find no controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleCoinPowerupController : Base, ObstacleCoinManagerInterface,PlayerEventHandler
{
    //Player Profile Class Data Object
    public PlayerProfile gameplayerprofile;
    /// <summary>
    /// Assigned in Start, so the last controller to start is the one every caller reaches.
    /// </summary>
    public static ObstacleCoinPowerupController instance;
    public float coinrotatespeed;

    //lists to contain obstacle and coins this list is modified by obstacle and coin pickups itself
    public List<Transform> powerups = new List<Transform>();
    public List<Transform> coins = new List<Transform>();
    public List<Transform> obstacles = new List<Transform>();

    /// <summary>
    /// Holds each obstacle's GameProp at the same index as obstacles, because AddObstacles adds to
    /// both lists.
    /// </summary>
    public List<GameProp> obstaclepropscripts = new List<GameProp>();
    /// <summary>
    /// Paired with powerups by index in the same way, through AddPowerupProp.
    /// </summary>
    public List<GameProp> powerupprops = new List<GameProp>();
    public List<ObstacleDestroyObject> obstacledestroyscripts = new List<ObstacleDestroyObject>();
    public List<CoinDestroyObject> coindestroyscripts = new List<CoinDestroyObject>();
   
    public void ResetController()
    {

    }
    public void ClearAllGameObjects()
    {
        ClearListWithObject(powerups);
        ClearListWithObject(coins);
        ClearListWithObject(obstacles);
        ClearListWithObject(obstaclepropscripts);
        ClearListWithObject(powerupprops);
    }

    /// <summary>
    /// Null entries are skipped, since a destroyed Unity object compares equal to null. The list is
    /// cleared after the loop because changing it inside foreach would throw.
    /// </summary>
    public void ClearListWithObject(List<GameProp> objs)
    {
        foreach (var item in objs)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        objs.Clear();
    }

    public void ClearListWithObject(List<Transform> objs)
    {
        foreach (var item in objs)
        {
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        objs.Clear();
    }




    //instance creation of the singleton class
    protected override void Start()
    {
        instance = this;
        coins.Clear();
        obstaclepropscripts.Clear();

        powerups.Clear();
        powerupprops.Clear();

        powerups.Clear();
    }
    protected override void OnEnable()
    {
      
    }

    protected override void OnDisable()
    {
       

    }

    protected override void OnDestroy()
    {
        
    }



    // Update is called once per frame
    public void ObstacleControllerUpdate()
    {
        // rotating coins with respect to obstacles controller update function i.e this function
        float j = 0;
        // Each coin turns at a speed factor that climbs from 0.1 to 2.2 and then wraps, so
        // neighbouring coins spin out of step. After a RemoveAt the index steps back, so no coin is
        // skipped.
        for (int i = 0; i < coins.Count; i++)
        {
            if (coins[i] != null)
            {
                coins[i].Rotate(Vector3.up * coinrotatespeed * Time.deltaTime * ((j + 1) * 0.1f));
                if (j > 20)
                {
                    j = 0;
                }
                else
                {
                    j++;
                }
            }
            else
            {
                coins.RemoveAt(i--);
            }
        }

        //obstacle removal from starting of list
        if (obstacles.Count > 0)
        {
            // Pruning nulls first makes obstacles[0] the oldest obstacle still alive.
            for (int i = 0; i < obstacles.Count; i++)
            {
                if (obstacles[i] == null)
                {
                    obstacles.RemoveAt(i--);
                }
            }
            if (obstacles.Count > 0)
            {
                if (obstacles[0] != null)
                {
                    // At most one obstacle is destroyed per call, once it is more than 30 units
                    // behind the player on z. An obstacle at z 100 with the player at z 135 gives
                    // -35 and is removed, while a player at z 125 gives -25 and it stays.
                    if (((obstacles[0]).transform.position.z - GameController.instance.playercontroller.player_controller.transform.position.z) < -30)
                    {
                        // Its script leaves obstaclepropscripts too, so the two lists stay paired.
                        obstaclepropscripts.Remove((obstacles[0]).GetComponent<GameProp>());
                        Destroy((obstacles[0]).gameObject);
                        obstacles.RemoveAt(0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// There is no null check here: a null prop throws before either list changes.
    /// </summary>
    public void AddObstacles(GameProp prop)
    {
        obstacles.Add(prop.transform);
        obstaclepropscripts.Add(prop);
    }

    public void AddPowerupProp(GameProp prop)
    {
        if (prop != null)
        {
            powerups.Add(prop.transform);
            powerupprops.Add(prop);
        }
    }

    /// <summary>
    /// Compares transforms by GetHashCode. On a match it plays the collision sound, drops the entry
    /// and destroys the prop's object. Null entries met along the way are removed, and the index is
    /// stepped back.
    /// </summary>
    public void RemoveObstacle(GameProp prop)
    {
        for (int i = 0; i < obstacles.Count; i++)
        {
            if (obstacles[i] == null)
            {
                obstacles.RemoveAt(i--);
            }
            else if (obstacles[i] != null)
            {
                if (obstacles[i].transform.GetHashCode() == prop.transform.GetHashCode())
                {
                    SoundScript.instance.PlayObstacleCollisionSound();
                    obstacles.RemoveAt(i);

                    if (obstaclepropscripts[i] != null)
                    {
                        obstaclepropscripts.RemoveAt(i);
                    }

                    Destroy(prop.gameObject);
                }
            }
        }
    }

    public void RemovePowerup(GameProp prop)
    {
        for (int i = 0; i < powerups.Count; i++)
        {
            // Matches on the GameObject's hash code, while the coin and obstacle methods compare
            // transforms.
            if (powerups[i] != null && (powerups[i].gameObject.GetHashCode() == prop.gameObject.GetHashCode()))
            {
                SoundScript.instance.PlayPowerUpCollisionSound();
                powerups.RemoveAt(i);
                // powerupprops is removed at the same index as powerups, for a null entry too, so
                // the two stay paired.
                powerupprops.RemoveAt(i);
                Destroy(prop.gameObject);
            }
            else if(powerups[i] == null)
            {
                powerupprops.RemoveAt(i);
                powerups.RemoveAt(i--);
                
            }
        }
    }

    public void Add(GameProp obs)
    {

    }

    public void Remove(GameProp obs)
    {

    }

    public void Add(GameObject coin)
    {
        coins.Add(coin.transform);
    }

    /// <summary>
    /// Collects a coin. Besides removing and destroying it, this plays the coin sound and adds 1 to
    /// the profile's coins, which DestroyCoin does not do.
    /// </summary>
    public void Remove(GameObject coin)
    {
        for (int i = 0; i < coins.Count; i++)
        {
            if (coins[i] != null && coins[i].transform.GetHashCode() == coin.transform.GetHashCode())
            {
                coins.RemoveAt(i);
                Destroy(coin.gameObject);
                SoundScript.instance.PlayCoinCollisionSound();
                IncrementCoinEvent(1);
            }
        }
    }
  
    public void DestroyCoin(GameObject coin)
    {
        for (int i = 0; i < coins.Count; i++)
        {
            if (coins[i] != null && coins[i].transform.GetHashCode() == coin.transform.GetHashCode())
            {
                coins.RemoveAt(i);
                Destroy(coin.gameObject);
            }
        }
    }
  
    /// <summary>
    /// Needs gameplayerprofile assigned. The amount is added with no cap.
    /// </summary>
    public void IncrementCoinEvent(int coin)
    {
        gameplayerprofile.coins = gameplayerprofile.coins + coin;
    }

}
