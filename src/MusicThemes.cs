/*
 * Plays _Themes[Selecao] in a loop on an AudioSource it adds at start. MudaMusica fades the
 * current theme out, then switches Selecao to the requested theme, which Update starts again.
 * RunMusic plays or stops the source directly. Volume follows the music option and is reduced when
 * SoundMaster is set.
 */
using UnityEngine;

public class MusicThemes : MonoBehaviour
{
	public AudioClip[] _Themes;
	public int Selecao;
	int NxSelecao;

	bool Executa;
	bool Muda;

	AudioSource _AS;
	bool Play;

	void Start () 
	{
		_AS = gameObject.AddComponent<AudioSource> ();
		Executa = false;
		Muda = false;
	}

	public void RunMusic(bool play)
	{
		if (play) {
			_AS.Play ();
		} else {
			_AS.Stop ();
		}
		// Clearing Executa makes the next Update reassign and restart the clip while Play is true.
		Executa = false;
		Play = play;
	}

	public void MudaMusica(int val)
	{
		Muda = true;
		NxSelecao = val;
		Play = true;
	}

	void Update () 
	{
		if(Main.Pronto){
			if (_Themes.Length > 0) {
				if (!Executa && Play) {
					_AS.clip = _Themes [Selecao];
					_AS.Play ();
					print (Selecao);
					_AS.loop = true;
					Executa = true;
				}

				if (Muda) {
					// The fade removes 10 times _TimeGame[0] each frame, e.g. 0.5 volume when
					// _TimeGame[0] is 0.05.
					_AS.volume -= Main._TimeGame [0] * 10f;
					if (_AS.volume <= 0) {
						_AS.Stop ();
						Selecao = NxSelecao;
						Muda = false;
						Executa = false;
					}
				}

				// For example, a music option of 80 gives 0.8, or about 0.229 with SoundMaster.
				float modVol = Main._ListGat._Options.MusicVol;
				modVol /= 100;
				if (Main._ListGat.SoundMaster) {
					modVol /= 3.5f;
				}

				// The option level is set only while not fading, so a fade reaches 0 and swaps the theme.
				if (!Muda) _AS.volume = modVol;
			} 
		}
	}
}
