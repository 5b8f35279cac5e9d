/*
 * Starts endless looping animations on its own children and a sibling play button as soon as the
 * object starts. The play button and three named children get ping-pong scale pulses, with
 * coroutines staggering the children so they pulse out of step. Each child's eye Animator is
 * switched off at once and switched back on after its own delay. Three cloud children drift
 * sideways at random speeds. Every path passed to Find must exist, or the null result throws when
 * .gameObject is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Games.TwoZeroFourEight
{
	public class s_CloudMove : MonoBehaviour
	{
		private Transform thisTransform;

		// Use this for initialization
		void Start()
		{
			thisTransform = transform;

			// Play Button
			GameObject g = transform.parent.Find("btn_play").gameObject;
			// The pingPong loop scales to the target and back again endlessly, taking 0.7 seconds
			// each way.
			iTween.ScaleTo(g, iTween.Hash("x", 0.83f, "y", 0.88f, "time", 0.7f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));

			// Main Jelly
			g = thisTransform.Find("main-jelly").gameObject;
			// Start delays of 0, 0.5 and 0.9 seconds keep the three pulses out of phase with one
			// another.
			StartCoroutine(jellyAnim(g, 0.0f));

			g = thisTransform.Find("pink").gameObject;
			StartCoroutine(jellyAnim(g, 0.5f));

			g = thisTransform.Find("violet").gameObject;
			StartCoroutine(jellyAnim(g, 0.9f));


			// Eye
			g = thisTransform.Find("main-jelly/blue_eye").gameObject;
			Animator anim = g.GetComponent<Animator>();
			// The eyes wake after 1.0, 1.5 and 1.9 seconds, each 1 second after its own body's
			// pulse begins.
			StartCoroutine(eyeAnim(anim, 1.0f));

			g = thisTransform.Find("pink/pink_eye").gameObject;
			anim = g.GetComponent<Animator>();
			StartCoroutine(eyeAnim(anim, 1.5f));

			g = thisTransform.Find("violet/violet_eye").gameObject;
			anim = g.GetComponent<Animator>();
			StartCoroutine(eyeAnim(anim, 1.9f));

			//Cloud Center
			g = thisTransform.Find("cloud_center").gameObject;
			// The value goes to iTween as a speed, not a duration, so a roll of 0.03 moves the
			// cloud at that rate in units per second.
			float time = Random.Range(0.02f, 0.05f);
			iTween.MoveTo(g, iTween.Hash("x", -0.5f, "speed", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

			//Cloud Right
			g = thisTransform.Find("cloud_right").gameObject;
			time = Random.Range(0.02f, 0.04f);
			iTween.MoveTo(g, iTween.Hash("x", -1.5f, "speed", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

			//Cloud Left
			g = thisTransform.Find("cloud_left").gameObject;
			time = Random.Range(0.02f, 0.05f);
			iTween.MoveTo(g, iTween.Hash("x", 1.1f, "speed", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}

		IEnumerator eyeAnim(Animator anim, float delay)
		{
			// Disabling the Animator before the wait keeps the eye still until its delay has
			// passed.
			anim.enabled = false;

			yield return new WaitForSeconds(delay);

			anim.enabled = true;
		}

		IEnumerator jellyAnim(GameObject g, float delay)
		{
			yield return new WaitForSeconds(delay);

			iTween.ScaleTo(g, iTween.Hash("x", 0.96f, "y", 1.06f, "time", 0.7f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
		}
	}
}
