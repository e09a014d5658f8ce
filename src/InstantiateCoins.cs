/*
 * Spawns one coin layout, chosen by currentCoinDrawMode, half a second after the component starts.
 * Arc modes switch on a layout object and then place noOfCoins copies of coinPrefab on a half
 * circle around one of three centre points, but only while the player is grounded. Each arc coin
 * is kept in coins and also handed to ObstacleCoinPowerupController.instance, whose update spins
 * it. Zig-zag and linear modes switch on their layout object and leave coin creation to
 * instantiateCoinsLinearly.instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstantiateCoins : MonoBehaviour {

    public int x;
    public int i;

	public COIN_DRAW_MODE currentCoinDrawMode;

	/// <summary>
	/// Arc angle in degrees, shared by all three arcs and kept between calls. Each arc coin adds 18
	/// while the angle is below 180, so any later coin stays at 180.
	/// </summary>
	private float angle;
	/// <summary>
	/// Overwritten for each arc coin, so after a spawn it holds the last coin's position.
	/// </summary>
	public Vector3 pos;
	public GameObject coinPrefab;

    // left_arc , right_arc , center_arc , top_center , top_right , top_left , right_zig_zag ,left_zig_zag ,center_zig_zag
    public GameObject left_arc, right_arc,center_arc;
    public GameObject top_center, top_right, top_left;
    public GameObject right_zig_zag, left_zig_zag, center_zig_zag;
    public GameObject left_linear, right_linear, linear;
    public GameObject CenterPoint, centerPointRight, centerPointLeft;
    public int noOfCoins = 10;
	public int radius = 5; 

	/// <summary>
	/// Replaced by a new list at the start of each arc spawn, so it holds only the latest arc's
	/// coins.
	/// </summary>
	public List<Transform> coins;

	// Use this for initialization
	void Start () {
        // The method is invoked by name after 0.5 seconds, so renaming instantiateCoins breaks
        // this call without a compile error.
        Invoke("instantiateCoins", 0.5f);
    }

    void instantiateCoins()
    {
        // The TOP modes have empty cases, so choosing one activates nothing and spawns no coins.
        switch (currentCoinDrawMode)
        {
            case COIN_DRAW_MODE.LEFT_ARC:
                DrawLeft_Arc();
                break;
            case COIN_DRAW_MODE.RIGHT_ARC:
                DrawRight_Arc();
                break;
            case COIN_DRAW_MODE.CENTER_ARC:
                DrawCenter_Arc();
                break;
            case COIN_DRAW_MODE.LEFT_ZIG_ZAG:
                DrawLeft_zigzag();
                break;
            case COIN_DRAW_MODE.RIGHT_ZIG_ZAG:
                DrawRight_zigzag();
                break;
            case COIN_DRAW_MODE.CENTER_ZIG_ZAG:
                DrawCenter_zigzag();
                break;
            case COIN_DRAW_MODE.LEFT_LINEAR:
                DrawLeft_Linear();
                break;
            case COIN_DRAW_MODE.LINEAR:
                Draw_linear();
                break;
            case COIN_DRAW_MODE.RIGHT_LINEAR:
                DrawRight_linear();
                break;
            case COIN_DRAW_MODE.TOP_CENTER:
                break;
            case COIN_DRAW_MODE.TOP_LEFT:
                break;
            case COIN_DRAW_MODE.TOP_RIGHT:
                break;
            case COIN_DRAW_MODE.TOP_THREE:
                break;
        }
    }
    /// <summary>
    /// Both guards must pass, a player controller existing and grounded, or no coins are made.
    /// Starting from angle 0, ten coins sit at 18, 36 and so on up to 180, and any coin past the
    /// tenth lands at 180 again.
    /// </summary>
    void Instantiate_sphericalleft()
    {
        coins = new List<Transform>();

        Vector3 centerPos = centerPointLeft.transform.position;

        if (GameController.instance.playercontroller != null)
        {
            if (GameController.instance.playercontroller.player_controller.isGrounded)
            {
                for (int j = 0; j < noOfCoins; j++)
                {
                    if (angle < 180)
                    {
                        angle += 18;
                    }
                    pos = RandomCircle(centerPointLeft.transform.position, 2.0f, angle);
                    GameObject coin1 = (GameObject)Instantiate(coinPrefab, pos, Quaternion.identity);
                    coins.Add(coin1.transform);
                    // Registering lets the controller's update rotate the coin and lets its Remove
                    // and DestroyCoin find it.
                    ObstacleCoinPowerupController.instance.Add(coin1);
                }
            }
        }
    }

    /// <summary>
    /// Same steps around centerPointRight. The angle carries over from any earlier arc instead of
    /// restarting at 0.
    /// </summary>
    void Instantiate_sphericalRight()
    {
        coins = new List<Transform>();

        Vector3 centerPos = centerPointRight.transform.position;
        if (GameController.instance.playercontroller != null)
        {
            if (GameController.instance.playercontroller.player_controller.isGrounded)
            {
                for (int j = 0; j < noOfCoins; j++)
                {
                    if (angle < 180)
                    {
                        angle += 18;
                    }
                    pos = RandomCircle(centerPointRight.transform.position, 2.0f, angle);
                    GameObject coin1 = (GameObject)Instantiate(coinPrefab, pos, Quaternion.identity);
                    coins.Add(coin1.transform);
                    ObstacleCoinPowerupController.instance.Add(coin1);
                }
            }
        }
    }

    void Instantiate_spherical()
    {
        coins = new List<Transform>();
        Vector3 centerPos = CenterPoint.transform.position;
        if (GameController.instance.playercontroller != null)
        {
            if (GameController.instance.playercontroller.player_controller.isGrounded)
            {
                for (int j = 0; j < noOfCoins; j++)
                {
                    if (angle < 180)
                    {
                        angle += 18;
                    }
                    pos = RandomCircle(CenterPoint.transform.position, 2.0f, angle);
                    GameObject coin1 = (GameObject)Instantiate(coinPrefab, pos, Quaternion.identity);
                    coins.Add(coin1.transform);
                    ObstacleCoinPowerupController.instance.Add(coin1);
                }
            }
        }
    }

    /// <summary>
    /// The arc object is switched on before the guarded spawn, so it stays on even when no coins
    /// are placed.
    /// </summary>
    void DrawLeft_Arc()
    {
        left_arc.SetActive(true);
        Instantiate_sphericalleft();
    }

    void DrawRight_Arc()
    {
        right_arc.SetActive(true);
        Instantiate_sphericalRight();
    }

    void DrawCenter_Arc()
    {
        center_arc.SetActive(true);
        Instantiate_spherical();
    }

    /// <summary>
    /// The zig-zag, top and linear draws only switch on their layout object and then call the
    /// instantiateCoinsLinearly singleton for the coins.
    /// </summary>
    void DrawRight_zigzag()
    {
        right_zig_zag.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    void DrawLeft_zigzag()
    {
        left_zig_zag.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }
    void DrawCenter_zigzag()
    {
        center_zig_zag.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    void DrawTop_Center()
    {
        top_center.SetActive(true);
        instantiateCoinsLinearly.instance.TopArchitect();
    }
    void DrawTop_Right()
    {
        top_right.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    void DrawTop_Left()
    {
        top_left.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    /// <summary>
    /// Activates all three top layouts, calling Instantiate_linearly once after each one.
    /// </summary>
    void DrawTop_three()
    {
        Debug.Log("kdlfksdlf klkdsflsd  up k");
        top_left.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();

        top_right.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();

        top_center.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    void Draw_linear()
    {
        linear.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }
    void DrawLeft_Linear()
    {
        left_linear.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }
    void DrawRight_linear()
    {
        right_linear.SetActive(true);
        instantiateCoinsLinearly.instance.Instantiate_linearly();
    }

    /// <summary>
    /// Returns a point on a circle in the YZ plane around center. The x value is kept, y adds
    /// radius times the sine of ang in degrees, and z adds radius times its cosine. Around the
    /// origin with radius 2, ang 90 gives (0, 2, 0) and ang 180 gives about (0, 0, -2), so angles
    /// 18 to 180 run from the +z side over the top to the -z side. The radius parameter hides the
    /// field of that name.
    /// </summary>
    Vector3 RandomCircle(Vector3 center, float radius , float ang)
    {
        Vector3 pos;
        pos.x = center.x;
        pos.y = center.y + radius * Mathf.Sin(ang * Mathf.Deg2Rad); 
        pos.z = center.z + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        return pos;
    }
}
