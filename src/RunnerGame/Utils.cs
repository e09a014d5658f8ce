/*
 * Collects game-wide helpers: price and reward constants, the in-app purchase flow, nearest-object
 * searches, distance-based showing and hiding, and a few file and material helpers. A purchase
 * runs in two steps that share the static current_buy_state. A caller sets the state, and
 * BuyItembyState maps it to a product id from inappids. After a successful purchase,
 * SuccessBuyItem applies the matching reward to the loaded PlayerProfile, saves it and resets the
 * state to NONE. The search methods rank candidates by squared distance from transform.position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace RunnerGame
{
	public class Utils
	{
		
		/// <summary>
		/// power_1 to power_5 form an even ladder from 10 to 30 in steps of 5.
		/// </summary>
		public const float power_1 = 10f;
		public const float power_2 = 15f;
		public const float power_3 = 20f;
		public const float power_4 = 25f;
		public const float power_5 = 30f;
		public const int hoverboard = 300;
		public const int mysterybox = 500;
		public const int jetpack = 800;
		public const int supershoes = 1500;
		public const int magnet = 1500;
		public const int multiplier_upgrades = 1;
		public const int jetpack_coin = 45000;
		public const int supershoes_coin = 45000;
		public const int magnet_coins = 7500;
		public const int mystery_coin = 7500;
		public const int hoverboard_coin = 7500;
		/// <summary>
		/// SuccessBuyItem adds this many coins for DOUBLE_COINS when the balance is zero, where
		/// doubling would give nothing.
		/// </summary>
		public const int double_coins_price = 270;
		public const int starter_pack_price = 55;
		public const int facebook_login_hover_board_multiplier = 20;
		public const int facebook_login_coins_multiplier = 5000;
		public const int facebook_login_keys_multiplier = 15;
		/// <summary>
		/// The pro_* amounts are granted identically by both PRO_PACK and FACEBOOK_GIFT in
		/// SuccessBuyItem.
		/// </summary>
		public const int pro_coin_amount = 5000;
		public const int pro_skate_amount = 25;
		public const int pro_key_amount = 10;
		public const int pro_booster_amount = 5;
		/// <summary>
		/// STARTER_PACK in SuccessBuyItem adds starter_coin and starter_key.
		/// </summary>
		public const int starter_coin = 4000;
		public const int start_hoverbnboard = 20;
		public const int starter_key = 5;
		public const int Twice_key = 10;
		/// <summary>
		/// Each of these coin amounts is added by the purchase state of the same name in
		/// SuccessBuyItem.
		/// </summary>
		public const int stack_of_coins = 7500;
		public const int pile_of_coins = 45000;
		public const int bag_of_coins = 180000;
		public const int chest_of_coins = 500000;
		public const int vault_of_coins = 1200000;
		/// <summary>
		/// Each of these key amounts is added to playerKeys by the purchase state of the same name.
		/// </summary>
		public const int bunch_of_keys = 25;
		public const int heap_of_keys = 110;
		public const int sack_of_keys = 300;
		public const int crate_of_keys = 650;

		public static Texture2D imageTexture = null;
		public static JsonScore scores = null;   

		public const string google_game_keys = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";



		#region Inapp Ids

		/// <summary>
		/// Starts as an empty delegate, so invoking it with no subscribers is not a call on null.
		/// </summary>
		public static System.Action<string> consumeresponse = delegate (string obj) {

		};

		/// <summary>
		/// Shared between BuyItembyState and SuccessBuyItem; it must be set before either is
		/// called, and SuccessBuyItem puts it back to NONE.
		/// </summary>
		public static PURCHASE_STATE current_buy_state = PURCHASE_STATE.NONE;
		/// <summary>
		/// When true, every mapped state in BuyItembyState returns the last entry of inappids
		/// instead of its own id.
		/// </summary>
		public static bool isFake = false;
		public static TorlaVik.Puarchasepage pagea = null;
		/// <summary>
		/// Indices 0 to 17 are hard-coded per state in BuyItembyState, so reordering entries
		/// changes which product each state buys. The last entry is the isFake id, and
		/// RestoreProducts leaves it out.
		/// </summary>
		public static string[] inappids = new string[] {
		                                                   "com.bralarel.doublecoin",
		                                                   "com.bralarel.propack",
		                                                   "com.bralarel.hoverboard",
		                                                   "com.bralarel.mysterybox",
		                                                   "com.bralarel.magnetdurability",
		                                                   "com.bralarel.shoesdurability",
		                                                   "com.bralarel.boosterdurability",
		                                                   "com.bralarel.stackofcoins",
		                                                   "com.bralarel.pileofcoins" ,
		                                                   "com.bralarel.bagofcoins"  ,
		                                                   "com.bralarel.chestofcoins",
		                                                   "com.bralarel.vaultofcoins",
		                                                   "com.bralarel.bunchofcoins",
		                                                   "com.bralarel.heapofcoins"  ,
		                                                    "com.bralarel.sackofkeys"  ,
		                                                   "com.bralarel.crateofkeys"  ,
		                                                   "com.bralarel.starterpack"  ,
		                                                   "com.bralarel.twicekey"  ,
		                                                   "android.test.purchased"
		                                               };

		/// <summary>
		/// RestoreProducts consumes this id on its own before consuming the whole list.
		/// </summary>
		public static string currentid = string.Empty;


		/// <summary>
		/// Maps current_buy_state to a product id by fixed index. FACEBOOK_GIFT and HOVERBOARD both
		/// map to index 2. For example, PILE_OF_COINS gives inappids[8] normally and inappids[18]
		/// when isFake is set.
		/// </summary>
		public static string BuyItembyState()
		{
			string resstring = string.Empty;
			switch (current_buy_state) {
			case PURCHASE_STATE.DOUBLE_COINS:
				return isFake ? inappids [inappids.Length - 1] : Utils.inappids [0];
			case PURCHASE_STATE.PRO_PACK:
				return isFake ? inappids [inappids.Length - 1] : inappids [1];
			case PURCHASE_STATE.FACEBOOK_GIFT:
			case PURCHASE_STATE.HOVERBOARD:
				return isFake ? inappids [inappids.Length - 1] : inappids [2];
			case PURCHASE_STATE.MYSTERYBOX:
				return isFake ? inappids [inappids.Length - 1] : inappids [3];
			case PURCHASE_STATE.MAGNET_DURABILITY:
				return isFake ? inappids [inappids.Length - 1] : inappids [4];
			case PURCHASE_STATE.SHOES_DURABILITY:
				return isFake ? inappids [inappids.Length - 1] : inappids [5];
			case PURCHASE_STATE.BOOSTER_DURABILITY:
				return isFake ? inappids [inappids.Length - 1] : inappids [6];
			case PURCHASE_STATE.STACK_OF_COINS:
				return isFake ? inappids [inappids.Length - 1] : inappids [7];
			case PURCHASE_STATE.PILE_OF_COINS:
				return isFake ? inappids [inappids.Length - 1] : inappids [8];
			case PURCHASE_STATE.BAG_OF_COINS:
				return isFake ? inappids [inappids.Length - 1] : inappids [9];
			case PURCHASE_STATE.CHEST_OF_COINS:
				return isFake ? inappids [inappids.Length - 1] : inappids [10];
			case PURCHASE_STATE.VAULT_OF_COINS:
				return isFake ? inappids [inappids.Length - 1] : inappids [11];
			case PURCHASE_STATE.BUNCH_OF_KEYS:
				return isFake ? inappids [inappids.Length - 1] : inappids [12];
			case PURCHASE_STATE.HEAP_OF_KEYS:
				return isFake ? inappids [inappids.Length - 1] : inappids [13];
			case PURCHASE_STATE.SACK_OF_KEYS:
				return isFake ? inappids [inappids.Length - 1] : inappids [14];
			case PURCHASE_STATE.CRATE_OF_KEYS:
				return isFake ? inappids [inappids.Length - 1] : inappids [15];
			case PURCHASE_STATE.STARTER_PACK:
				return isFake ? inappids [inappids.Length - 1] : inappids [16];
			case PURCHASE_STATE.TWICE_KEY:
				return isFake ? inappids [inappids.Length - 1] : inappids [17];

			// Reached for NONE and any unmapped state, and returns an empty string.
			default:
				return resstring;

			}
		}


		/// <summary>
		/// Loads the saved profile, applies the reward for current_buy_state and resets the state.
		/// It saves once more and returns the profile. Several cases also save and reload mid-way
		/// and raise an event on the purchase page or the game-play page. Those pages must be
		/// registered with TargetsViewer, or the event access fails.
		/// </summary>
		public static PlayerProfile SuccessBuyItem()
		{
			PlayerProfile p = new PlayerProfile();
			p = p.LoadPlayerProfile();

			switch (current_buy_state) {
			case PURCHASE_STATE.DOUBLE_COINS:
                    
				int n = p.coins;

				// Doubles the balance. For example, 120 coins becomes 240, while 0 coins becomes
				// 270 through double_coins_price.
				n = p.coins == 0 ? double_coins_price : n;
				p.coins += n;

				p.SavePlayerProfile();
				p = p.LoadPlayerProfile();

				// Fetches the purchase page and fires its changesprite event once the new balance
				// is saved.
				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);
				break;

			
			case PURCHASE_STATE.PRO_PACK:
				p.coins += pro_coin_amount;
				p.skateboard += pro_skate_amount;
				p.playerKeys += pro_key_amount;
				p.booster_amount += pro_booster_amount;

				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);


				break;

			//for Login Reward And Pro Pack
			case PURCHASE_STATE.FACEBOOK_GIFT:
				// Grants the same amounts as PRO_PACK but raises no page event.
				p.coins += pro_coin_amount;
				p.skateboard += pro_skate_amount;
				p.playerKeys += pro_key_amount;
				p.booster_amount += pro_booster_amount;
				break;


			case PURCHASE_STATE.HOVERBOARD:
				p.skateboard += 1;
				break;

			case PURCHASE_STATE.MYSTERYBOX:

				// The box count is saved only by the final save at the end, after the purchase
				// page is hidden and BoxPrizePage is shown.
				p.player_mystery_box += 1;

				TorlaVik.Puarchasepage newpage = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				Singleton<Displayer>.Instance.Hide(newpage);
				Singleton<Displayer>.Instance.Display(typeof(TorlaVik.BoxPrizePage));

				break;


			case PURCHASE_STATE.MAGNET_DURABILITY:
				// Progress is capped at 6, so buying at 6 changes nothing but still saves and
				// refreshes the page.
				if (p.magnet_progress < 6)
					p.magnet_progress++;

				// Saved and reloaded before the page event, so handlers reading the saved profile
				// see the new progress.
				p.SavePlayerProfile();
				p = p.LoadPlayerProfile();

				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);


				break;



			case PURCHASE_STATE.SHOES_DURABILITY:
				// Capped at 6 in the same way as the magnet.
				if (p.supershoes_progress < 6)
					p.supershoes_progress++;

				p.SavePlayerProfile();
				p = p.LoadPlayerProfile();

				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);
				break;


			case PURCHASE_STATE.BOOSTER_DURABILITY:
				// Capped at 6 in the same way as the magnet.
				if (p.booster_progress < 6)
					p.booster_progress++;

				p.SavePlayerProfile();
				p = p.LoadPlayerProfile();

				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);

				break;

			case PURCHASE_STATE.STACK_OF_COINS:
				p.coins += stack_of_coins;
				break;

			case PURCHASE_STATE.PILE_OF_COINS:
				p.coins += pile_of_coins;
				break;


			case PURCHASE_STATE.BAG_OF_COINS:
				p.coins += bag_of_coins;
				break;

			case PURCHASE_STATE.CHEST_OF_COINS:
				p.coins += chest_of_coins;
				break;

			case PURCHASE_STATE.VAULT_OF_COINS:
				p.coins += vault_of_coins;
				break;


			case PURCHASE_STATE.BUNCH_OF_KEYS:
				p.playerKeys += bunch_of_keys;
				break;

			case PURCHASE_STATE.HEAP_OF_KEYS:
				p.playerKeys += heap_of_keys;
				break;


			case PURCHASE_STATE.SACK_OF_KEYS:
				p.playerKeys += sack_of_keys;
				break;

			case PURCHASE_STATE.CRATE_OF_KEYS:
				p.playerKeys += crate_of_keys;
				break;


			case PURCHASE_STATE.STARTER_PACK:
				// Adds the coin and key amounts plus 300 skateboards, and saves before the page
				// event.
				p.coins += starter_coin;
				p.playerKeys += starter_key;
				p.skateboard += 300;

				p.SavePlayerProfile();
				p = p.LoadPlayerProfile();

				pagea = TargetsViewer.GetTagetClass(typeof(TorlaVik.Puarchasepage)) as TorlaVik.Puarchasepage;
				EventSender.SendEvent(pagea.changesprite);		

				break;

			case PURCHASE_STATE.TWICE_KEY:
				p.playerKeys += Twice_key;
				// The keys are saved before GamePlay's callbackkeybyinapp fires; the state is
				// reset only after that event returns.
				p.SavePlayerProfile();

				TorlaVik.GamePlay gameplaypage = TargetsViewer.GetTagetClass(typeof(TorlaVik.GamePlay)) as TorlaVik.GamePlay;
				EventSender.SendEvent(gameplaypage.callbackkeybyinapp);

				break;

			}

			// With NONE set, a repeated call matches no case and only saves the profile unchanged.
			current_buy_state = PURCHASE_STATE.NONE;
			p.SavePlayerProfile();
			return p;

		}





		#endregion

		/// <summary>
		/// Considers only props whose x lies within 1 unit of the current object's x, and picks the
		/// one closest in full 3D among them. For example, from x=0, a prop at x=0.5, z=10
		/// qualifies, but one at x=1.2, z=2 is skipped. Returns null if none qualifies.
		/// </summary>
		public static GameProp getClosestGamePropObjectAlongAxis(GameObject currentObject,List<GameProp> gameobjects)
		{

			GameProp closestGameObject = null;
			float distance = Mathf.Infinity;
			float tempdistacne = 0;
			Vector3 position = currentObject.transform.position;

			foreach(GameProp t in gameobjects)
			{
				if(t != null)
				{
					tempdistacne = Mathf.Abs(t.transform.position.x - position.x);
					Vector3 diff = t.transform.position - position;

					// Squared length orders candidates the same as true distance and avoids a
					// square root.
					float curDistance = diff.sqrMagnitude;

					if (curDistance < distance && tempdistacne < 1)
					{
						closestGameObject = t;
						distance = curDistance;
					}
				}
			}

			return closestGameObject;
		}

		/// <summary>
		/// Nearest non-null prop by squared distance, or null for an empty or all-null list. The
		/// strict &lt; keeps the first of equally close props.
		/// </summary>
		public static GameProp getClosestGamePropObject(GameObject currentObject,List<GameProp> gameobjects)
		{

			GameProp closestGameObject = null;
			float distance = Mathf.Infinity;
			Vector3 position = currentObject.transform.position;

			foreach(GameProp t in gameobjects)
			{
				if(t == null)
					continue;
				
				Vector3 diff = t.transform.position - position;
				float curDistance = diff.sqrMagnitude;

				if (curDistance < distance)
				{
					closestGameObject = t;
					distance = curDistance;
				}
			}

			return closestGameObject;
		}

		/// <summary>
		/// Same nearest search as for props, over transforms.
		/// </summary>
		public static Transform getClosestObject(Transform currentObject,List<Transform> gameobjects)
		{
			Transform closestGameObject = null;
			float distance = Mathf.Infinity;
			Vector3 position = currentObject.transform.position;

			foreach(Transform t in gameobjects)
			{
				if(t == null)
					continue;

				Vector3 diff = t.transform.position - position;
				float curDistance = diff.sqrMagnitude;

				if (curDistance < distance)
				{
					closestGameObject = t;
					distance = curDistance;
				}
			}

			return closestGameObject;
		}

		/// <summary>
		/// Same nearest search, over GameObjects.
		/// </summary>
		public static GameObject getClosestObject(GameObject currentObject,List<GameObject> gameobjects)
		{
			GameObject closestGameObject = null;
			float distance = Mathf.Infinity;
			Vector3 position = currentObject.transform.position;

			foreach(GameObject t in gameobjects)
			{
				if(t == null)
					continue;
				
				Vector3 diff = t.transform.position - position;
				float curDistance = diff.sqrMagnitude;

				if (curDistance < distance)
				{
					closestGameObject = t;
					distance = curDistance;
				}
			}

			return closestGameObject;
		}

		/// <summary>
		/// Activates objects strictly closer than range to the player and deactivates the rest. The
		/// activeSelf checks mean SetActive is called only when the state actually changes.
		/// </summary>
		public static void VisibleObjectsRange(List<GameObject> objects,GameObject player,float range)
		{
			for( int i = 0;i < objects.Count;++i)
			{
				if(objects[i] != null)
				{
					if(Vector3.Distance(objects[i].transform.position,player.transform.position) < range)
					{
						//make visible
						if(objects[i].activeSelf != true)
						{
							objects[i].gameObject.SetActive(true);
						}
					}
					else
					{
						//hide
						if(objects[i].activeSelf != false)
						{
							objects[i].gameObject.SetActive(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Also destroys any object more than 10 units behind the player on z. The destroyed entry
		/// stays in the list, and once Unity has destroyed it the null checks skip it.
		/// </summary>
		public static void VisibleObjectsRange(List<Transform> objects,Transform player,float range)
		{
			for( int i = 0;i < objects.Count;++i)
			{
				if(objects[i] != null)
				{
					if(objects[i] == null)
						continue;

					// Example: player at z=50 and object at z=39 gives -11, so the object is
					// destroyed.
					if(objects[i].transform.position.z - player.transform.position.z < -10f)
					{
						GameObject.Destroy(objects[i].gameObject);
						continue;
					}

					if(Vector3.Distance(objects[i].transform.position,player.transform.position) < range)
					{
						//make visible

						if( objects[i].transform.position.z - player.transform.position.z > -10f)
						{
							if(objects[i].gameObject.activeSelf != true)
							{
								objects[i].gameObject.SetActive(true);
							}
						}
						else
						{
							//hide
							if(objects[i].gameObject.activeSelf != false)
							{
								objects[i].gameObject.SetActive(false);
							}
						}
					}
					else
					{
						//hide
						if(objects[i].gameObject.activeSelf != false)
						{
							objects[i].gameObject.SetActive(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the nearest object first, then returns it only if its real distance is below
		/// range; otherwise returns null. An empty list also gives null.
		/// </summary>
		public static GameObject getClosestObjectWithRange(GameObject currentObject,List<GameObject> gameobjects,float range)
		{
			GameObject closestGameObject = null;
			float distance = Mathf.Infinity;
			Vector3 position = currentObject.transform.position;

			foreach(GameObject t in gameobjects)
			{
				Vector3 diff = t.transform.position - position;
				float curDistance = diff.sqrMagnitude;

				if (curDistance < distance)
				{
					closestGameObject = t;
					distance = curDistance;
				}
			}

			if(closestGameObject != null)
			{
				if(Vector3.Distance(currentObject.transform.position,closestGameObject.transform.position) < range)
				{
					return closestGameObject;
				}
				else
				{
					return null;
				}
			}


			return null;
		}

		/// <summary>
		/// Transform form of the range search; null entries are skipped.
		/// </summary>
		public static Transform getClosestObjectWithRange(Transform currentObject,List<Transform> gameobjects,float range)
		{
			Transform closestGameObject = null;
			float distance = Mathf.Infinity;
			Vector3 position = currentObject.transform.position;

			foreach(Transform t in gameobjects)
			{
				if(t == null)
					continue;
				else if(t != null)
				{
					Vector3 diff = t.transform.position - position;
					float curDistance = diff.sqrMagnitude;

					if (curDistance < distance)
					{
						closestGameObject = t;
						distance = curDistance;
					}
				}
			}

			if(closestGameObject != null)
			{
				if(Vector3.Distance(currentObject.transform.position,closestGameObject.transform.position) < range)
				{
					return closestGameObject;
				}
				else
				{
					return null;
				}
			}


			return null;
		}

		public static bool IsInternetAvailable
		{
			get{return CheckForInternetConnection();}
		}
		/// <summary>
		/// True only for carrier-data or local-network reachability; NotReachable gives false.
		/// </summary>
		public static bool CheckForInternetConnection()
		{
			if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		public static void TakeSnapShot()
		{
			// On a phone the name is put under the persistent data path, so it is found at getPath ("1.png").
			Application.CaptureScreenshot ("1.png");
		}
		/// <summary>
		/// Joins the name to the persistent data folder with "/", for example for the snapshot file
		/// "1.png".
		/// </summary>
		public static string getPath(string _filename)
		{
			return Application.persistentDataPath+"/"+_filename;
		}

		/// <summary>
		/// Starts from zero-size bounds at the object's position and grows them only around child
		/// renderers whose name contains "MainRoad". It then makes the centre relative to the
		/// object. For example, with the object at z=100 and road bounds centred at z=150, the
		/// result is centred at z=50. With no match, the centre is zero and the size is zero.
		/// </summary>
		public static Bounds getRenderBounds(Transform boundobject)
		{
			Bounds bounds = new Bounds( boundobject.transform.position, Vector3.zero );
			Renderer[] renders = boundobject.GetComponentsInChildren<Renderer>();

			foreach( Renderer render in renders ) {
				if(render.transform.name.Contains("MainRoad"))
					bounds.Encapsulate( render.bounds );
			}

			Vector3 ncenter = bounds.center - boundobject.position;
			bounds.center = ncenter;
			return bounds;
		}


		/// <summary>
		/// Collects direct children only; grandchildren are not included.
		/// </summary>
		public static List<Transform> GetChildrenMesh(Transform go)
		{
			var temptransforms = new List<Transform> ();

			foreach(Transform child in go.transform)
			{
				temptransforms.Add (child.transform);
			}

			return temptransforms;
		}



		/// <summary>
		/// Reading Renderer.material gives each renderer its own material instance, so later colour
		/// changes affect only these objects. Children without a Renderer are skipped.
		/// </summary>
		public static List<Material> getMeshMaterials(List<Transform> trs)
		{
			List<Material> materials = new List<Material> ();

			foreach (Transform t in trs)
			{
				if (t.gameObject.GetComponent<Renderer> () != null)
					materials.Add (t.gameObject.GetComponent<Renderer> ().material);
			}

			return materials;
		}


		/// <summary>
		/// Coroutine, so it must be started with StartCoroutine. It tints every material, waits
		/// half a second, then sets them all back to white.
		/// </summary>
		public static IEnumerator MeshRendering(List<Material> materials,Color targetcolor)
		{
			foreach (Material tr in materials)
			{
				tr.color = targetcolor;
			}

			yield return new WaitForSeconds (0.5f);

			foreach (Material tr in materials)
			{
				tr.color = Color.white;
			}
		}

		/// <summary>
		/// Waits one deltaTime before whitening each material, so n materials return to white over
		/// about n frames.
		/// </summary>
		public static IEnumerator ResetColor(List<Material> materials)
		{
			foreach (Material tr in materials)
			{
				yield return new WaitForSeconds (Time.deltaTime);
				tr.color = Color.white;
			}
		}



		/// <summary>
		/// Consumes currentid, then builds a copy of inappids without its last entry and consumes
		/// that batch. The 19 listed ids give 18.
		/// </summary>
		public static void RestoreProducts()
		{
			string[] tts = null;
			GoogleIAB.consumeProduct (currentid);
			if(!isFake)
			{
				tts = new string[inappids.Length - 1];

				for(int i = 0;i < inappids.Length - 1;i++)
				{
					tts[i] = inappids[i];
				}
			}
			else
			{
				tts = new string[inappids.Length - 1];

				for(int i = 0;i < inappids.Length - 1;i++)
				{
					tts[i] = inappids[i];
				}
			}


			GoogleIAB.consumeProducts(tts);
		}


	}

}
