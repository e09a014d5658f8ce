/*
 * Builds rows on a UI canvas, each made of one image, one score text and one name text. Start
 * stores the instance in the static lb so other code can reach it. AddPanel creates the three
 * pieces from prefabs, records them in parallel lists and stacks each new row below the reference
 * objects using a running height offset.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
public class leaderboard : Base {

	public static leaderboard lb;
	public GameObject imageprefab;
	public GameObject scoreprefab;
	public GameObject textprefab;
	public GameObject refimage;
	public GameObject refscore;
	public GameObject refText;
	public GameObject uicanvas;
	
	public List<UnityEngine.UI.Image> pics = new  List<UnityEngine.UI.Image>();
	public List<UnityEngine.UI.Text> scoreOfFriends = new List<UnityEngine.UI.Text>();
	public List<UnityEngine.UI.Text>  nameOfFriends = new List<UnityEngine.UI.Text>();

	public  List <GameObject> friendsscorepanel;
	public List <GameObject>  friendsimagepanel;
	public List <GameObject> friendsnamepanel;


	/// <summary>
	/// Running vertical offset shared by every AddPanel call. It starts at 0 and drops by 2 for
	/// each row, so the first row sits 2 units below the references and the third sits 6 below.
	/// </summary>
	private float _y_height;

	protected override void Start ()
	{
		lb = this;
	}

	protected override void OnEnable ()
	{

	}

	protected override void OnDisable ()
	{

	}

	protected override void OnDestroy ()
	{

	}


	public void AddPanel()
	{
		
		GameObject imagepanel = (GameObject)Instantiate(imageprefab,Vector2.zero,imageprefab.transform.rotation);
		GameObject scorepanel = (GameObject)Instantiate(scoreprefab,Vector2.zero,scoreprefab.transform.rotation);
		GameObject namepanel = (GameObject)Instantiate(textprefab,Vector2.zero,textprefab.transform.rotation);



		friendsimagepanel.Add(imagepanel);
		pics.Add(imagepanel.GetComponent<UnityEngine.UI.Image>());
		scoreOfFriends.Add(scorepanel.GetComponent<UnityEngine.UI.Text>());
		nameOfFriends.Add(namepanel.GetComponent<Text>());
		friendsscorepanel.Add(scorepanel);
		friendsnamepanel.Add(namepanel);

		// Passing false to SetParent keeps the prefab's local values rather than its world
		// position, so scale and world position are set explicitly afterwards.
		imagepanel.transform.SetParent(uicanvas.transform,false);
		scorepanel.transform.SetParent(uicanvas.transform,false);
		namepanel.transform.SetParent(uicanvas.transform,false);


		_y_height  -= 2.0f;

		imagepanel.transform.localScale = Vector3.one;
		scorepanel.transform.localScale = Vector3.one;
		namepanel.transform.localScale  = Vector3.one;


		// Each piece is placed under its own reference object, so the three columns stay aligned
		// in every row.
		imagepanel.transform.position  = refimage.transform.position + new Vector3(0.0f,_y_height,0.0f);
		scorepanel.transform.position  = refscore.transform.position + new Vector3(0.0f,_y_height,0.0f);
		namepanel.transform.position   = refText.transform.position  + new Vector3(0.0f,_y_height,0.0f);



	}
}
