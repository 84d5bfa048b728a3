/*
 * Toggles background music: each play call swaps which of the on/off objects is shown and applies
 * the flipped isMute to bgm. Since isMute starts false, the first call mutes.
 */
using UnityEngine;

public class music : MonoBehaviour
{
	public GameObject on;

	public GameObject off;

	public AudioSource bgm;

	private bool isMute;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void play()
	{
		if (!this.isMute)
		{
			this.off.SetActive(true);
			this.on.SetActive(false);
			this.mute();
		}
		else
		{
			this.on.SetActive(true);
			this.off.SetActive(false);
			this.mute();
		}
	}

	private void mute()
	{
		Debug.Log("muteeeeeee");
		this.isMute = !this.isMute;
		this.bgm.mute = this.isMute;
	}
}
