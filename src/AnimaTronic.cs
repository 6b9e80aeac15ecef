/*
 * Drives a player model's Animator while its image target is tracked. On first tracking it reports
 * to the mecanimGUI script, sets the ball animator's play bool from the object's tag and copies
 * this scale to AnimResize. A click then steps through animations 1 to 3 in the AnimaChange
 * coroutine. Losing the target stops coroutines, resets both animators to 0 and calls NoTarget. In
 * non-demo mode, while in IDLE, the ball is hidden and both ball and player are eased back to
 * fixed positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimaTronic : MonoBehaviour {
	/// <summary>
	/// change is set by a click and consumed by Update; changing stays true from the start of
	/// AnimaChange until ResetAnim.
	/// </summary>
	public bool change,changing;
	private Animator anima;
	public int animaIndex;
	private Transform palla,animResize;
	private Animator pallaAnimator;
	private DefaultTrackableEventHandler imgtarget;
	private string level;
	public bool demo=true;
	private bool once;
	private mecanimGUI mecanimGUIScript;
	private float timer;
	private pallaAnimTween pallaAnim;
	void Start () {
		anima=GetComponent<Animator>();
		// Setup runs only when the Animator is enabled, and Update checks the same flag, so a
		// disabled Animator leaves the script inert.
		if(anima.enabled){
			mecanimGUIScript= GameObject.Find("MecanimGUI").GetComponent<mecanimGUI>();
			imgtarget=transform.parent.GetComponent<DefaultTrackableEventHandler>();
			palla=GameObject.Find ("Centro_Campista_Scarto_Palla").transform;
			pallaAnimator = palla.GetComponent<Animator>();
			pallaAnim = GameObject.Find("PallaTween").GetComponent<pallaAnimTween>();
			animResize = GameObject.Find("AnimResize").transform;
			if(!demo){
				switch(gameObject.tag){
				case "ATT":
					anima.SetBool("playAT",true);
					level=	"AR_GiocoParate";
					break;
				case "DEF":
					anima.SetBool("playDE",true);
					level=	"AR_GiocoFruit";
					break;
				case "POR":
					anima.SetBool("playPO",true);
					level=	"AR_GiocoRigori";
					break;
				default:
					anima.SetBool("playCC",true);
					level=	"AR_GiocoGuitar";
					break;
				}
			}
			// The level is assigned here whatever demo is, so demo mode still has a level to hand
			// to mecanimGUI.
			switch(gameObject.tag){
			case "ATT":
				level=	"AR_GiocoParate";
				break;
			case "DEF":
				level=	"AR_GiocoFruit";
				break;
			case "POR":
				level=	"AR_GiocoRigori";
				break;
			default:
				level=	"AR_GiocoGuitar";
				break;
			}
		}
	}
	void Update () {
		if(anima.enabled){
		if(imgtarget.tracked){
			AnimatorStateInfo stateInfo= anima.GetCurrentAnimatorStateInfo( 0 );	
			if(!demo){
			if(stateInfo.IsName("IDLE") && !changing){
				palla.renderer.enabled=false;
				// Clearing change while any of these resets is still moving drops clicks until the
				// model and ball are back in place.
				if(palla.transform.position!=Vector3.up*10){
					palla.transform.position=Vector3.MoveTowards(palla.transform.position,Vector3.up*10,Time.deltaTime*200);
					change = false;
				}
				if(transform.rotation!= Quaternion.identity){
					transform.rotation=Quaternion.RotateTowards(transform.rotation,Quaternion.identity ,Time.deltaTime*100);
					change = false;
				}
				if(transform.position!= Vector3.zero){
					transform.position=Vector3.MoveTowards(transform.position, Vector3.zero,Time.deltaTime*400);
					change = false;
				}
			}
			}
			else if(stateInfo.IsName("IDLE")){
				palla.renderer.enabled=false;
			}
			else{
				palla.renderer.enabled=true;
			}

			// once limits this block to one run per tracking session; it is cleared when the
			// target is lost.
			if(!once){
				once=true;
				mecanimGUIScript.CollectThis(imgtarget.trackedName);
				mecanimGUIScript.TakenTarget(false);
				mecanimGUIScript.stocazzo = level;
				// All four ball bools are cleared first so only the tag's bool is true, e.g. tag
				// DEF leaves only playDE set.
				if(!demo){
					pallaAnimator.SetBool("playAT",false);
					pallaAnimator.SetBool("playDE",false);
					pallaAnimator.SetBool("playPO",false);
					pallaAnimator.SetBool("playCC",false);
					switch(gameObject.tag){
					case "ATT":
						pallaAnimator.SetBool("playAT",true);
						break;
					case "DEF":
						pallaAnimator.SetBool("playDE",true);
						break;
					case "POR":
						pallaAnimator.SetBool("playPO",true);
						break;
					default:
						pallaAnimator.SetBool("playCC",true);
						break;
					}
				}
				animResize.localScale = transform.localScale;
				timer=0;
			}
			// Clicks are discarded for the first half second after tracking starts.
			if(timer < 0.5f){
				timer+= Time.deltaTime;
				change=false;
			}
			else if(change){
				change=false;
				if(!changing && stateInfo.IsName("IDLE")){
				StartCoroutine("AnimaChange");
				}
			}
		}
		else if(imgtarget.lost){
			once=false;
			StopAllCoroutines();
			ResetAnim();
			mecanimGUIScript.NoTarget();
		}
		}
	}

	/// <summary>
	/// Cycles animaIndex 1, 2, 3, 1 and sets it on both animators, then returns them to 0 after 0.5
	/// s so the transition fires once; the tween key is tag plus index, e.g. ATT2.
	/// </summary>
	IEnumerator AnimaChange(){
		changing=true;
		yield return new WaitForSeconds(Time.deltaTime);
		mecanimGUIScript.FirstTouch();
		animaIndex++;
		if(animaIndex>3){
			animaIndex=1;
		}
		if(!demo){
		pallaAnim.MasterTween(gameObject.tag + animaIndex);
		}
		anima.SetInteger("animatio",animaIndex);
		pallaAnimator.SetInteger("animatio",animaIndex);
		yield return new WaitForSeconds(0.5f);
		ResetAnim();
		yield return new WaitForSeconds(2);
		mecanimGUIScript.FirstPlay();
	}
	// A press on the player's collider asks for the next move.
	void OnMouseDown(){
		change=true;
	}
	void ResetAnim(){
		change=false;
		changing=false;
		
		anima.SetInteger("animatio",0);
		pallaAnimator.SetInteger("animatio",0);
	}
}
