/*
 * Plays an intro camera path and blends into a looping path, or skips straight to the loop.
 * crossFadePaths places the camera between introPositionSource and loopPositionSource and sets fog
 * from 0 up to EndFogDensity. Once less than crossfadeTime of the intro remains, the first Update
 * starts the loop and target paths, and later Updates raise the blend. ShowIntro is static and
 * cleared when the intro ends, so its value outlives this object.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class DirectorIntroAnim : Director {
	public enum State {
		Intro,
		Loop
	}

    #region Public Static
    public static bool ShowIntro = false;
	#endregion

	#region Public
	public const float EndFogDensity = 0.0014f;

	public GameObject[] itemsToDisable;
	
	
	public DOTweenPath introPath;
	public DOTweenPath loopPath;
	public DOTweenPath targetPath;
	public Transform introPositionSource;
	public Transform loopPositionSource;
	public Transform cameraTransform;

	[Range(0f, 1f)]
	public float crossFadePaths;
	public float crossfadeTime = 2f;
	#endregion

	#region protected data 
	#endregion

	#region Unity fucntionality
	protected override void Start() {
		base.Start();
        if (ShowIntro) {
            AudioSource source = GetComponent<AudioSource>();
            source.Play();

            RenderSettings.fogDensity = 0f;
            loopPath.upDirection = Vector3.up;	//| Resolve the cross product issue with the null vector that might occur when the aircraft is on the ground 
        } else {
            // When skipping, the blend is set to 1 and the intro is completed. The first Update
            // then sees no time left, starts the loop at once and puts the camera and fog at loop
            // values.
            crossFadePaths = 1f;
            introPath.tween.Complete();
        }
	}

	protected void OnIntroComplete() {
        ShowIntro = false;
		for (int i = 0; i < itemsToDisable.Length; i++)
		{
			itemsToDisable[i].SetActive(false);
		}
		
		loopPath.tween.Play();
		targetPath.tween.Play();
	}

	// Update is called once per frame
	protected void Update () {
        if (introPath.tween.Duration() - introPath.tween.Elapsed() < crossfadeTime) {
            
            if (!loopPath.tween.IsPlaying())
            {
                OnIntroComplete();
            }
            else
            {
                // With crossfadeTime 2 at 60 fps each frame adds about 0.0083, so the blend goes
                // from 0 to 1 in about two seconds. Values past 1 are clamped by the Lerp calls
                // below.
                crossFadePaths += Time.deltaTime / crossfadeTime;
            }
        }
        

		RenderSettings.fogDensity = Mathf.Lerp(0, EndFogDensity, crossFadePaths);
		cameraTransform.position = Vector3.Lerp(introPositionSource.position, loopPositionSource.position, crossFadePaths);
		cameraTransform.rotation = Quaternion.Lerp(introPositionSource.rotation, loopPositionSource.rotation, crossFadePaths);
    }

	#endregion
	
	#region Director Implemntation

	protected override void OnStateMachineInit(GenericState initState) {

	}

	protected override void OnStateChangeStarted(GenericState from, GenericState to) {

	}

	protected override void OnStateChangeEnded(GenericState from, GenericState to) {

	}

	#endregion
}
