/*
 * Slides a panel down from the top of the screen, waits briefly, then plays one of the _Falas
 * clips and cycles images 2 to 5 for the clip's length before retracting. ShowTupan starts this
 * sequence, HideTupan retracts the panel and stops the clip, and InterruptTupan destroys the sound
 * object. Main._ListGat.SoundMaster stays true from PlayAudio until TmpClose runs out.
 */
using UnityEngine;

public class HUDTupan : MonoBehaviour {
	public Texture[] _Imagens;
	public AudioClip[] _Falas;

	private bool Show;
	private bool ShowAll;
	private Rect Moldura;
	private bool Pronto;

	private float Teto;

	private int AudioGatilho;
	private AudioSource _Atual;

	private float TmpSmile;
	private float TmpAudio;
	private float TmpFlipAd;

	private int FlipAd;

	private GameObject _AC;

	private float TmpClose;

	void Start () {
		this.Show = false;
		this.ShowAll = false;
		this.Pronto = false;
		this.Moldura = new Rect(0,0,0,0);
		this.TmpAudio = 0;
		this.TmpFlipAd = 0;
		this.FlipAd = 2;
		this.TmpClose = 0;
	}

	/// <summary>
	/// The clip plays on a new GameObject that a Destruir removes after the clip's length. Volume
	/// is SoundVol divided by 75, so 75 gives full volume. Returns the length, or 0 when there are
	/// no clips.
	/// </summary>
	public float PlayAudio(int num){
		if(_Falas.Length>0){
			Main._ListGat.SoundMaster = true;
			GameObject _GO = new GameObject();
			_GO.transform.position = this.transform.position;
			_GO.AddComponent<AudioSource>().clip = _Falas[num];
			_GO.AddComponent<Destruir>().InitiateBoom(_Falas[num].length);
			_GO.GetComponent<AudioSource>().Play();
			this.TmpClose = _Falas[num].length;
			float vl = Main._ListGat._Options.SoundVol;
			vl /= 75;
			this._AC = _GO;
			this._Atual = _GO.GetComponent<AudioSource>();
			_GO.GetComponent<AudioSource>().volume = vl;
			return _Falas[num].length;
		}
		return 0;
	}

	public void ShowTupan(int voice){
		this.Show = true;
		this.AudioGatilho = voice;
		this.TmpSmile = .5f;
	}

	public void HideTupan(){
		this.Show = false;
		if(_Atual!=null){
			_Atual.Stop();
		}
	}

	public void InterruptTupan(){
		if(_AC!=null){
			GameObject.Destroy(_AC);
		}
	}


	void Update () {
		if(Main.Pronto){
			if(TmpClose>0){
				TmpClose -= Main._TimeGame[1];
				if(TmpClose<=0){
					Main._ListGat.SoundMaster = false;
				}
			}

			if(Input.GetKeyDown(KeyCode.K)){
				Main._Player.GetComponent<Personagem>().AbsorveHit(10,0);
			}

			// Layout is set on the first ready frame, scaled by Main.AspRate: a panel 250 wide at
			// x 20 that starts with zero height.
			if(this.Pronto == false){
				Teto = Main.AspRate.y*600;
				Moldura.width = Main.AspRate.x*250;
				Moldura.height = Main.AspRate.y*0;

				Moldura.x = Main.AspRate.x*20;
				Moldura.y = 0;

				Pronto = true;

			}else{

				if(Show){
					// Height grows by 700 per time unit, so a 600-high panel takes about 0.86
					// units to open, and ShowAll is set only once it is fully open.
					if(Moldura.height < Teto){
						Moldura.height += Main._TimeGame[0]*700;
						if(Moldura.height >= Teto){
							Moldura.height = Teto;
							ShowAll = true;
						}
					}
				}else{
					if(Moldura.height >0){
						ShowAll = false;
						Moldura.height -= Main._TimeGame[0]*700;
						if(Moldura.height <= 0){
							Moldura.height = 0;
						}
					}
				}

				// TmpSmile, set to 0.5 by ShowTupan, delays the clip after the panel opens fully.
				// TmpAudio then counts down the clip length and flips images every 0.025 units
				// until the panel is hidden.
				if(ShowAll && TmpSmile > 0){
					TmpSmile -= Main._TimeGame[0];
					if(TmpSmile <= 0){
						TmpAudio = PlayAudio(AudioGatilho);
					}
				}else if(TmpAudio>0){
					TmpFlipAd -= Main._TimeGame[0];
					if(TmpFlipAd <= 0){
						TmpFlipAd = .025f;
						FlipAd ++;
						if(FlipAd>5){
							FlipAd = 2;
						}
					}
					TmpAudio -= Main._TimeGame[0];
					if(TmpAudio<=0){
						HideTupan();
					}
				}
			}
		}
	}
	
	void OnGUI(){
		if(Main.Pronto){
			if(Pronto){
				Rect Quadro = Moldura;
				Graphics.DrawTexture(Quadro,_Imagens[0]);
				if(ShowAll){
					if(TmpSmile <= 0){	
						Quadro.width /= 2;
						Quadro.height = Quadro.width;
						Quadro.x += Main.AspRate.x*60;
						Quadro.y += Main.AspRate.y*100;
						GUI.color = new Color(1,1,1,.75f);
						GUI.DrawTexture(Quadro,_Imagens[1]);
						Quadro.width = Main.AspRate.x*150;
						Quadro.height = Main.AspRate.y*70;
						Quadro.x = Main.AspRate.x*80;
						Quadro.y += Main.AspRate.y*170;
						GUI.DrawTexture(Quadro,_Imagens[FlipAd]);
					}
				}
			}
		}
	}
}
