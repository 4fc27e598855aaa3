/*
 * Shows a timed "get ready!" intro over a GUISprite: Iniciar pauses the game and hides the menu,
 * then OnGUI counts TmpShow down from 5. The text is drawn between 4 and 1, and the sprite turns
 * black again below 1. At 0, the pause and menu are released and, if PlayMusic is set, music 0
 * starts.
 */
using UnityEngine;

public class GetReady : MonoBehaviour {
	
	private GUISprite _Sprite;
	private bool Get_Ready=false;
	private float TmpShow;

	private Texture2D _ImgString;
	private Rect  Mud;
	public bool PlayMusic;

	public bool NaoMostra;

	public void Iniciar(){
		Get_Ready = !NaoMostra;
		Main.SemMenu = true;
		Main.Pause = true;
		this._Sprite = GetComponent<GUISprite>();
		_Sprite.Show = true;
		_Sprite.Cor = new Color(0,0,0,1);
		TmpShow = 5;
		_ImgString = Main._FCMen.CriaFrase("get ready!");
		Mud = new Rect();
		Mud.x = Screen.width/2.75f;
		Mud.y = Screen.height/2.25f;
		Mud.width = _ImgString.width/1.5f*Main.AspRate.x;
		Mud.height=  _ImgString.height/1.5f*Main.AspRate.y;
	}

	void Start () {
		this._Sprite = GetComponent<GUISprite>();
	}

	void Update () {
	}

	void OnGUI(){
		if(Main.Pronto){
			if(Get_Ready){
				if(TmpShow <= 4 && TmpShow>1){
					GUI.depth = 4;
					_Sprite.Cor = new Color(1,1,1,1);
					GUI.DrawTexture(Mud,_ImgString);
				}else if(TmpShow<=1){
					_Sprite.Cor = new Color(0,0,0,1);
					if(TmpShow<=0){
						Get_Ready=false;
						Main.Pause = false;
						_Sprite.Show = false;
						Main.SemMenu = false;
						if(PlayMusic){
							Main._GemMusic.MudaMusica(0);
						}
					}
				}
				// Counts once a frame, on the Repaint event.
				TmpShow -= Main.TempoGUI(2);
			}
		}
	}
}
