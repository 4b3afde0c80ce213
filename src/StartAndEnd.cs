	/*
	 * Runs the pre-match countdown and the end of the match, and owns the static isPlaying flag.
	 * GamePlayTimeing and pause check that flag before they act. Start plays the opening animation
	 * and a timed sequence of sounds before setting isPlaying to true. EndTheGame clears the flag,
	 * plays the end animation and loads scene 2 after a short delay.
	 */
	using UnityEngine;
	using System.Collections;

	public class StartAndEnd : MonoBehaviour {

    public AudioSource Aud_hit;
    public AudioSource Aud_Start;

    /// <summary>
    /// Being static, the flag survives scene loads, so Start resets it.
    /// </summary>
    public static bool isPlaying = false;

		System.Collections.IEnumerator Decision;

		//开始关闭的门和结束的界面
		public Animator anim;

		// Use this for initialization
		void Start () {
			isPlaying = false;
			Decision = StartTiming();
			StartCoroutine(Decision);
			anim.Play("Start");
		}

		void StartTheGame()
		{
			isPlaying = true;
		}

		public void EndTheGame()
		{
			isPlaying = false;
			anim.Play("End");
			Decision = EndTiming();
			StartCoroutine(Decision);
		}

		//开始前的倒计时
		public IEnumerator StartTiming()
		{
      // Hit sounds play at 0, 1, 2 and 3 s. The start sound plays at 3.5 s, and play begins at
      // 3.75 s.
      PlayAudHit();

			yield return new WaitForSeconds(1);
      PlayAudHit();

			yield return new WaitForSeconds(1);
      PlayAudHit();

			yield return new WaitForSeconds(1);
      PlayAudHit();

			yield return new WaitForSeconds(0.5f);
      PlayAudStart();

			yield return new WaitForSeconds(0.25f);
			StartTheGame();
		}

		//结束前的倒计时
		public IEnumerator EndTiming()
		{
      PlayAudStart();

			yield return new WaitForSeconds(1.5f);

			// LoadLevel takes a build-order index, so this loads the scene at index 2.
			Application.LoadLevel(2);
		}

    void PlayAudStart()
    {
      if(GameManager.isOpenFX)
      {
        Aud_Start.Play();
      }
    }

    void PlayAudHit()
    {
      if(GameManager.isOpenFX)
      {
        Aud_hit.Play();
      }
    }
	}
