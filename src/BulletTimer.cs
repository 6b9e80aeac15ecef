/*
 * Plays a slow-motion orbit when bulletStart is set: it freezes the giocoParate animation speed,
 * switches to the bullet camera, moves it toward a point just ahead of bulletTarget while orbiting
 * this transform around the target and lowering audio pitch toward 0.2. Once close, BulletMethod
 * resumes the game, fades the color effect and pitch back, and after one second restores the
 * cached transforms and the main camera.
 */
using UnityEngine;
using System.Collections;

public class BulletTimer : MonoBehaviour {
	public bool bulletStart,blocked,ampStart;
	public Camera bulletCamera,mainCamera;
	public Transform bulletTarget;
	private Vector3 cachedPos,cachedRot;
	private giocoParate zcontrol;
	private AmplifyColorEffect ampColor;
	private AudioSource[] audios;
	private bool rotateRight,rotateLeft,stopRotation;
	
	void Awake(){
		zcontrol = GameObject.Find ("zGameControl").GetComponent<giocoParate>();
		ampColor = bulletCamera.GetComponentInChildren<AmplifyColorEffect>();
		cachedPos = transform.localPosition;
		cachedRot = transform.localEulerAngles;
		bulletCamera.enabled =false;
		audios = mainCamera.GetComponents<AudioSource>();
	}
	void Update () {
		if(bulletStart){
			zcontrol.animSpeed =0;
			{ /*effetto bullet */
			bulletCamera.enabled=true;
			mainCamera.enabled=false;
			// The approach ends once the squared distance to the point 0.2 units ahead of the
			// target is 0.1 or less.
			if(((bulletTarget.position + bulletTarget.transform.forward*0.2f)-bulletCamera.transform.position).sqrMagnitude >0.1f){
				bulletCamera.transform.position = Vector3.Lerp(bulletCamera.transform.position,bulletTarget.position + bulletTarget.transform.forward*0.2f 
				                                                  ,0.75f*Time.deltaTime);
				int rotInversion;
				// A target with negative local x gives a positive orbit direction, and rotateLeft
				// then keeps the angle below from being unwrapped.
				if(bulletTarget.localPosition.x <0){
					rotInversion = 1;
					rotateLeft =true;
				}
				else{
					rotInversion=-1;
				}
				// For right orbits, yaw above 180 is mapped below zero, e.g. 270 becomes -90; the
				// orbit runs at 90 degrees per second while the signed angle stays under 180 and
				// stopRotation is unset.
				float zRot= transform.localEulerAngles.y;
				if(zRot > 180 && !rotateLeft){
					zRot=zRot-360;
					rotateRight=true;
				}
				else if(rotateRight){
					//giri troppo veloci il motore si arrangia
					stopRotation=true;
				}
				if(zRot * rotInversion<180 && !stopRotation){
				transform.RotateAround(bulletTarget.position
					                ,bulletTarget.up,rotInversion * 90 *Time.deltaTime);
				}
				for(int i=0 ; i <audios.Length ; i++){
					audios[i].pitch = Mathf.Lerp(audios[i].pitch,0.2f,Time.deltaTime);
				}
			}
			else{
				bulletStart = false;
				StartCoroutine("BulletMethod");
			}
			}
		}

		{/* AMPLIFY */
		if(ampStart){
			ampColor.BlendAmount= Mathf.Lerp(ampColor.BlendAmount,0,Time.deltaTime*2);
			for(int i=0 ; i <audios.Length ; i++){
				audios[i].pitch = Mathf.Lerp(audios[i].pitch,1,Time.deltaTime*2);
			}
		}
		else{
			// Outside the fade the blend is held at 1 and the effect is disabled.
			ampColor.BlendAmount=1;
			ampColor.enabled=false;
		}
		}
	}

	IEnumerator BulletMethod(){
			zcontrol.animSpeed = 1;
			zcontrol.BallRepulsion(blocked);
			ampStart=true;
			ampColor.enabled=true;
			yield return new WaitForSeconds(1);
			transform.localPosition = cachedPos;
			transform.localEulerAngles = cachedRot;
			bulletCamera.transform.localPosition = Vector3.zero;
			rotateLeft=false;rotateRight=false;stopRotation=false;
			bulletCamera.transform.localEulerAngles = Vector3.zero;
			mainCamera.enabled=true;
			bulletCamera.enabled=false;
			ampStart=false;
				for(int i=0 ; i <audios.Length ; i++){
					audios[i].pitch = 1;
				}
	}
}
