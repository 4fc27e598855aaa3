/*
 * PlayAudio plays one of _Audios from a temporary object placed here. Volume comes from the sound
 * option and is reduced when SoundMaster is set.
 */
using UnityEngine;

public class SoundVol : MonoBehaviour 
{
	public AudioClip[] _Audios;

	void Start () 
	{
		
	}

	void Update () 
	{
		if(Main.Pronto){

		}
	}

	public void PlayAudio(int num, float _tempo = 0)
	{
		if (_Audios.Length > 0) {
			GameObject som = new GameObject ();
			som.transform.position = gameObject.transform.position;
			som.AddComponent<AudioSource> ().clip = _Audios [num];
			som.GetComponent<AudioSource> ().Play ();
			// The object is handed to Destruir with the clip's length.
			som.AddComponent<Destruir> ().InitiateBoom (_Audios [num].length);

			float modVol = Main._ListGat._Options.SoundVol;
			// For example, a sound option of 60 gives 0.6, or about 0.171 with SoundMaster.
			modVol /= 100;
			if (Main._ListGat.SoundMaster) {
				modVol /= 3.5f;
			}

			som.GetComponent<AudioSource>().volume = modVol;
		}
	}
}
