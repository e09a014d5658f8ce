/*
 * Fills one row's name, score and rank texts and its profile image. Awake attaches the handlers to
 * the two public actions, so invoking them before Awake runs only the empty default delegates. The
 * name handler also starts a download of the user's image and swaps the sprite in when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ChunkMono : MonoBehaviour {
  [SerializeField]
  Text name, score, rank;
	[SerializeField]
	Image profile;

	public Action<string,string,string,string> namescorerank = delegate(string arg1,string arg2,string arg3,string arg4) {
	};
  public Action<Sprite> imageaction = delegate(Sprite obj) {
	};
  void Awake()
  {
		namescorerank += NameScoreRankOperation;
    imageaction+= ImageActionOperation;
  }

  void ImageActionOperation(Sprite obj)
  {
       profile.sprite=obj;     
  }

  public void NameScoreRankOperation(string user_id,string name ,string score,string rank)
  {
    this.name.text=name;
    this.score.text=score;
    this.rank.text=rank;
    StartCoroutine( Util.DownloadImage(Util.getImageUrl(user_id),delegate(float progress) {
    },delegate(WWW www) {
      profile.sprite=getSprite(www.texture);
    }));
  }



  public  Sprite getSprite(Texture2D profilepic)
  {
    // The sprite covers the whole texture, with its pivot at the bottom-left corner and 128 pixels
    // per unit.
    return  Sprite.Create(profilepic, new Rect(0,0,profilepic.width,profilepic.height), Vector2.zero,128);
  }
}
