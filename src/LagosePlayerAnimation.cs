using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lagose player animation.
/// </summary>
public class LagosePlayerAnimation : MonoBehaviour
{
    /// <summary>
    /// The animationdb.
    /// </summary>
    [SerializeField]private CharacterAnimations animationdb;
    
    /// <summary>
    /// The animationsmode.
    /// </summary>
    [SerializeField]private List<ChunkAnimator> animationsmode=new List<ChunkAnimator>();


    /// <summary>
    /// The lagosaniamation.
    /// </summary>
    private LAGOSEANIMATIONS lagosaniamation;
    /// <summary>
    /// The lagosaniimationmode.
    /// </summary>
    public System.Action<LAGOSEANIMATIONS> lagosaniimationmode=delegate(LAGOSEANIMATIONS a){};
    /// <summary>
    /// The lagosanimationwithcheck.
    /// </summary>
    public System.Action<LAGOSEANIMATIONS,bool> lagosanimationwithcheck=delegate(LAGOSEANIMATIONS a,bool b){};
    /// <summary>
    /// The lagosanimationwithcheckhover.
    /// </summary>
    public System.Action<LAGOSEANIMATIONS,bool> lagosanimationwithcheckhover=delegate(LAGOSEANIMATIONS a,bool b){};
    /// <summary>
    /// The supershoesanimationchecker.
    /// </summary>
    public System.Action<LAGOSEANIMATIONS,bool> supershoesanimationchecker=delegate(LAGOSEANIMATIONS a,bool b){};


    /// <summary>
    /// The playeranimation.
    /// </summary>
    [SerializeField]private Animation playeranimation;
    /// <summary>
    /// The isCheckFinish.
    /// </summary>
    [SerializeField]private bool isCheckFinish;
    /// <summary>
    /// The isCheckFinishHover.
    /// </summary>
    [SerializeField]private bool isCheckFinishHover;

    /// <summary>
    /// The isShoesAnimation.
    /// </summary>
    [SerializeField]private bool isShoesAnimation;
    /// <summary>
    /// The playeranimationstate.
    /// </summary>
    [SerializeField]private AnimationState playeranimationstate;
    /// <summary>
    /// The currentanimationname.
    /// </summary>
    private string currentanimationname;

    /// <summary>
    /// The clipstates.
    /// </summary>
    public List<AnimationState> clipstates=new List<AnimationState>();
    /// <summary>
    /// Gets the get lagose animation mode.
    /// </summary>
    /// <value>The get lagose animation mode.</value>
    public LAGOSEANIMATIONS GetLagoseAnimationMode
    {
    	get
    	{
    		return lagosaniamation;
    	}
    }

    #region functions

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start ()
    {
        animationsmode=animationdb.animators;
            playeranimation=gameObject.GetComponent<Animation>();
            lagosaniimationmode+=LagosAnimationSwitching;
            lagosanimationwithcheck+=LagosPlayWithAnimationCheck;
            lagosanimationwithcheckhover+=LagosPlayWithHoverboard;
            supershoesanimationchecker+=SuperShoesAnimationChecker;
            SetPlayerAnimationSpeeds();
            
    }

    /// <summary>
    /// Lagoses the play with animation check.
    /// </summary>
    /// <param name="arg1">Arg1.</param>
    /// <param name="arg2">If set to <c>true</c> arg2.</param>
    private void LagosPlayWithAnimationCheck (LAGOSEANIMATIONS arg1, bool arg2)   
    {
     MyDebug.Log ("Animation State "+arg1); 
     lagosaniamation=arg1;
        // LateUpdate then watches this one-off clip and cross-fades back to RUN when it ends; a
        // board or shoe clip still pending no longer falls back.
        isCheckFinish=true;
        isCheckFinishHover=false;
        isShoesAnimation=false;
        AnimationClip clip=getAnimationClip(arg1);
        // This indexes the Animation component before the null check below, so a missing component
        // fails here. A missing clip in animationdb also fails here, because getAnimationClip
        // returns null.
        playeranimation[clip.name].speed=getAnimationSpeed(clip.name);
            if(playeranimation!=null)
            {
                playeranimation.Play(clip.name);
                currentanimationname=clip.name;                                      

            }
    }

    public float getAnimationSpeed(string clipname)
    {
        foreach (ChunkAnimator cc in animationsmode)
        {
            if(cc.animator.name==clipname)
            {
                return cc.animationspeed;
            }
        }
        // A clip not listed in animationsmode gets speed 0, which freezes it when assigned.
        return 0;
    }

    /// <summary>
    /// Lagoses the play with hoverboard.
    /// </summary>
    /// <param name="arg1">Arg1.</param>
    /// <param name="arg2">If set to <c>true</c> arg2.</param>
    private void LagosPlayWithHoverboard (LAGOSEANIMATIONS arg1, bool arg2)
    {   
        lagosaniamation=arg1;
        // When this clip ends, LateUpdate falls back to BOARDIDLE, and only to it.
        isCheckFinishHover=true;
        isCheckFinish=false;
        isShoesAnimation=false;
        AnimationClip clip=getAnimationClip(arg1);
        playeranimation.Play(clip.name);
        currentanimationname=clip.name;                
    }

    /// <summary>
    /// Supers the shoes animation checker.
    /// </summary>
    /// <param name="arg1">Arg1.</param>
    /// <param name="arg2">If set to <c>true</c> arg2.</param>
    private void SuperShoesAnimationChecker (LAGOSEANIMATIONS arg1, bool arg2)
    {   
        // When this clip ends, LateUpdate falls back to SHOERUN, and only to it. lagosaniamation is
        // left unchanged here.
        isShoesAnimation=true;
        isCheckFinish=false;
        isCheckFinishHover=false;
        AnimationClip clip=getAnimationClip(arg1);
        playeranimation.Play(clip.name);
        currentanimationname=clip.name; 
    }

    /// <summary>
    /// Sets the player animation speeds.
    /// </summary>
    private void SetPlayerAnimationSpeeds()
    {
        // Takes a snapshot of every state on the Animation component, so each configured speed is
        // applied only to clips the component actually has.
        foreach (AnimationState state in playeranimation)
        {
            clipstates.Add(state);
        }

        foreach (ChunkAnimator cc in animationsmode)
        {            
            // Entries whose clip is not on the component are skipped.
            if(playeranimation[cc.animator.name]!=null)
            {
                for(int i=0;i<clipstates.Count;i++)
                {
                    if(clipstates[i].name==cc.animator.name)
                    {
                        playeranimation[clipstates[i].name].speed=cc.animationspeed;
                        MyDebug.Log ("Animation Name "+ clipstates[i].name + " , "+playeranimation[clipstates[i].name].speed);
                    }
                }                                  
            }
        }
    }

    /// <summary>
    /// Lagoses the animation switching according to input.
    /// </summary>
    /// <param name="obj">Object.</param>
    private void LagosAnimationSwitching (LAGOSEANIMATIONS obj)
    {        
        lagosaniamation=obj;         
        AnimationClip clip=getAnimationClip(obj);        
        // The short 0.1 second cross-fade blends from whatever clip was playing.
        playeranimation.CrossFade(clip.name,0.1f);  
        currentanimationname=clip.name;        
    }

    
    /// <summary>
    /// Lates the update.
    /// </summary>
    private void LateUpdate()
    {
        // Each flag is checked independently; each clip starter sets its own and clears the other
        // two, so only the latest clip's fallback runs.
        if(isCheckFinish)
        {
            AnimationCheckBitaFrame();
        }
            if(isCheckFinishHover)
            {
                AnimationCheckBitaFrameHover();
            }
            if(isShoesAnimation)
            {
                AnimationShoesFrameBit();
            }
    }

    /// <summary>
    /// Gets the animation clip.
    /// </summary>
    /// <returns>The animation clip.</returns>
    /// <param name="animmode">Animmode.</param>
    private AnimationClip getAnimationClip(LAGOSEANIMATIONS animmode)
    {
        // The first entry whose lagosanim matches wins. If nothing matches, null is returned, and
        // callers then fail on clip.name.
        foreach (ChunkAnimator cc in animationsmode)
        {
            if(cc.lagosanim==animmode)
            {
                return cc.animator;
            }
        }
        return null;
    }

    /// <summary>
    /// Animation check bita frame.
    /// </summary>
    private void AnimationCheckBitaFrame()
    {
        // IsPlaying turns false only when a clip finishes, for a clip that does not loop, so a
        // looping clip here would never fall back.
        if(!playeranimation.IsPlaying(currentanimationname))
        {
            isCheckFinish=false;
            LagosAnimationSwitching(LAGOSEANIMATIONS.RUN);
        }
    }


    /// <summary>
    /// Animation check bita frame hover.
    /// </summary>
    private void AnimationCheckBitaFrameHover()
    {
        if(!playeranimation.IsPlaying(currentanimationname))
        {
            isCheckFinishHover=false;
            LagosAnimationSwitching (LAGOSEANIMATIONS.BOARDIDLE);
        }
    }

    /// <summary>
    /// Animation shoes frame bit.
    /// </summary>
    private void AnimationShoesFrameBit()
    {
        if(!playeranimation.IsPlaying(currentanimationname))
        {
            isShoesAnimation=false;            
            LagosAnimationSwitching (LAGOSEANIMATIONS.SHOERUN);
        }
    }

    /// <summary>
    /// Stops the animatin.
    /// </summary>
    private void StopAnimatin()
    {
        playeranimation.Stop();
    }




    #endregion
}
