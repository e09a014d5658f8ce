/*
 * Component on track obstacles and props. On Awake it gathers every collider in its hierarchy, so
 * collidersoff can switch them all at once. On Start it caches its children, adjusts bus sizes and
 * may swap an Opentruck for a new copy. GameController reads obstacle_type to decide which swipe
 * the tutorial waits for. When isFixMove and isMove are both set and the current player is
 * running, props whose name matches a vehicle entry slide toward lower local z by 0.1 each physics
 * step.
 */
using RunnerGame;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameProp : Base, IDisposable
{
    public PROP_TYPES prop_type;

    public Collider bodycollider;

    public POWERUP poweerup;

    public float deathdistance;

    public float safedistance;

    public MeshRenderer meshrender;

    public float zposition;

    bool isSpawn;

    public OBSTACLE_TYPE obstacle_type;
    public List<Transform> childs = new List<Transform>();

    public bool isMove;

    public bool isFixMove;

    public List<Collider> colliders = new List<Collider>();

    /// <summary>
    /// Starts as a no-op; Awake adds Collideronoff, so invoking it with false disables every
    /// collider found then.
    /// </summary>
    public Action<bool> collidersoff = (bool a) => { };

    /// <summary>
    /// Matched by substring against the object's name, so any name containing Truck2 counts as a
    /// movable vehicle.
    /// </summary>
    public string[] movableobjects = 
    {"Bus1",
     "Bus2",
     "OilTruck1",
     "OilTruck2",
     "Police",
    "Truck1",
     "Truck2",
     "Van",
     "Suvcar"
 };

    void Awake()
    {
        if (GetComponent<MeshRenderer>() != null)
        {
            meshrender = GetComponent<MeshRenderer>();
        }

        // Without includeInactive, GetComponentsInChildren returns this object's own collider and
        // those of active children.
        Collider[] collidersarray = GetComponentsInChildren<Collider>();

        foreach (var item in collidersarray)
        {
            colliders.Add(item);
        }

        collidersoff += Collideronoff;
    }

    void Collideronoff(bool obj)
    {
        foreach (var items in colliders)
        {
            items.enabled = obj;
        }
    }
    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }

    void OnCollisionEnter(Collision cold)
    {
        // Only the first collision is handled, because isSpawn stays true afterwards; a Player tag
        // only writes a log line.
        if (isSpawn == false)
        {
            isSpawn = true;

            if (cold.transform.tag == "Player")
            {
                MyDebug.Log("PLAYER COLLISON ######### " + cold.transform);
            }
        }
    }

    protected override void Start()
    {
        if (gameObject.GetComponent<Collider>() != null)
        {
            bodycollider = gameObject.GetComponent<Collider>();
        }

        foreach (Transform item in transform)
        {
            childs.Add(item);
        }

        // A Bus1 prop narrows its first child to 0.95 on x; this requires at least one child.
        if (transform.name.Contains("Bus1"))
        {
            Transform child = transform.GetChild(0);

            child.localScale = new Vector3(0.95f, child.localScale.y, child.localScale.z);
        }
                
        // Runs after childs is filled, since Replacement decides by the child count.
        Replacement();

        // Taken from the local position, so FixedUpdate's movement is relative to the parent.
        zposition = transform.localPosition.z;

        // Every name containing Bus gets a fixed BoxCollider size, which requires a BoxCollider on
        // this object.
        if (transform.name.Contains("Bus"))
        {
            GetComponent<BoxCollider>().size = new Vector3(1.53f, 2.5f, 9.73f);
        }
    }

    void Replacement()
    {
        if (transform.name.Contains("Opentruck"))
        {
            // An Opentruck with two or fewer children is replaced by a new GameAssets opentruck at
            // the same position, rotation and parent, and this object is destroyed.
            if (this.childs.Count <= 2)
            {
                GameObject opentruck = (GameObject)Instantiate(GameAssets.instance.opentruck, this.transform.position, this.transform.rotation);
                Transform parenttransform = this.transform.parent;
                opentruck.transform.parent = parenttransform;
                Destroy(this.gameObject);
            }
        }
    }

    public void OffChiilds()
    {
        foreach (var item in childs)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }
    }
    protected override void OnEnable()
    {
        // Awake runs before the first OnEnable, so this object's own MeshRenderer is hidden from
        // its first activation on.
        if (meshrender != null)
        {
            meshrender.enabled = false;
        }
    }

    protected override void OnDisable()
    {

    }

    public bool isMovableObjectExist()
    {
        for (int item = 0; item < movableobjects.Length; item++)
        {
            if (transform.name.Contains(movableobjects[item]))
            {
                return true;
            }
        }
        return false;
    }


    void FixedUpdate()
    {
        if (isFixMove == true)
        {
            if (isMove == true)
            {
                if (Listeners.instance.currentPlayerScript.PlayerMoveMode == PLAYERMOVEMODE.RUN)
                {
                    // For example, at 50 physics steps per second a matching prop moves 5 units
                    // per second.
                    if (isMovableObjectExist() == true)
                    {
                        zposition -= 0.1f;
                        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, zposition);
                    }
                }
            }
        }
    }

    protected override void OnDestroy()
    {
        // Dispose only suppresses finalization.
        Dispose();
    }
}
