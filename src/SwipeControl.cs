using UnityEngine;

/// <summary>
/// Tracks one finger at a time. While two or more touches are down, nothing is processed.
/// </summary>
public class SwipeControl : MonoBehaviour {
	private static bool isdown = false;

	// Touch specific infos
	private int SwipeID = -1; // The ID of the finger swiping 
	private Vector2 StartPos; // The position of the finger when it started swiping 
	// Distance, in pixel, before the swipe is accounted
	public float minMovement = 5f;

	// Mouse specific infos
	static private Vector2 _event = new Vector2(0,0); // The swipping direction
	static public SWIPEZONE zone = SWIPEZONE.NULL;

	static private bool temp_is_swipe = false;

	public bool isClearData = false;
	public bool isFakeAmount = false;
	public void swipeUpdate(){
	}

	public static SwipeControl instance;
	void Awake ()
	{
		instance = this;
	}



	void Start () 
	{
	}

	// Update is called once per frame
	public void Update ()
	{
		MobileUpdate ();
	}

	public void MobileUpdate()
	{
		if(Input.touches.Length == 1)
		{
			Touch t = Input.touches[0];
			Vector2 pos = t.position;

			// A new swipe starts only when none is being tracked (SwipeID == -1).
			if(t.phase == TouchPhase.Began && SwipeID == -1)
			{
				zone = SWIPEZONE.NULL;
				isdown = true;
				temp_is_swipe = true;
				SwipeID = t.fingerId;
				StartPos = pos;
				_event = new Vector2(0,0);
			}
			else if(t.fingerId == SwipeID)
			{
				// Measured in screen pixels from the touch start. With minMovement 5, a 6-pixel
				// drag fires a swipe.
				Vector2 movement = pos - StartPos;

				//We check if the finger has moved by more than minMovement, which completes the swipe.
				if(t.phase == TouchPhase.Moved && movement.magnitude > minMovement)
				{

					_event = movement;
					isdown = false;
					// Cleared at once so that one drag gives one swipe. Further movement of the
					// same finger is ignored until a new touch begins.
					SwipeID = -1;

					// The dominant axis wins, and a drag with equal x and y counts as vertical.
					if (Mathf.Abs(movement.x) > Mathf.Abs(movement.y)) {
						if (movement.x > 0)
							EventSender.SendEvent<SWIPEZONE> (Listeners.swipelisteners, SWIPEZONE.RIGHT);
						else
							EventSender.SendEvent<SWIPEZONE> (Listeners.swipelisteners, SWIPEZONE.LEFT);
					} else {
						if (movement.y > 0)
							EventSender.SendEvent<SWIPEZONE> (Listeners.swipelisteners, SWIPEZONE.UP);
						else
							EventSender.SendEvent<SWIPEZONE> (Listeners.swipelisteners, SWIPEZONE.DOWN);
					}
				}
				// or the end of the touch
				else if (t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended)
				{
					SwipeID = -1;
					zone = SWIPEZONE.NULL;
					Singleton<GameControllerStatic>.Instance.zone = SWIPEZONE.NULL;
					isdown= false;
					temp_is_swipe = false;
				}
			}
		}
	}













}
