using UnityEngine;

/// <summary>
/// Background quad that scrolls through its texture offset, optionally cycles Frames and resizes to
/// the screen.
/// </summary>
public class BackGround : MonoBehaviour {
	
	public bool Estatico; //Determina se o background não acompanha velocidade horizontal
	public Vector3 Girar; //Utilizado para giro horizontal e diagonal
	public bool AjusteSprite; //Retorna o tamanho do sprite para ser repetido varias vezes, não faça 3d neste caso.
	public Texture[] Frames; //Cada elemento do array representa 1 frame de uma animação que se repete, tipo chamas em chao de fabrica ou 1 cenario de fase de chuva
	public float VelocAnima; //Acelera a velocidade da troca de imagem da animação.
	public bool AutoSize;
	public bool NoStaticY; //Deixa segundo eixo sem estatico, neste caso scroll lateral
	private float TmpAnima; //Tempo de Animação.
	private int PgFrame; //Controle dos frames da animação.
	private Mesh MF;
	private MeshRenderer MR; //Refencia para componentes graficos do gameobject
	private float TamX,TamY; //Armazena os valores corretos para espaçamento da repetição da sprite no fundo
	private Vector2 OffSet; //Ajuste de espelhamento
	private Vector3 PosMov; //Armazena valores de posição para calculo da ativação do parallaxy
	private Vector2 TamBG;
	
	/// <summary>
	/// Scrolls by changing the texture offset; .material makes a per-renderer copy, so other
	/// objects using the material are unaffected.
	/// </summary>
	public void Movimento(float x, float y) {
		if(!Estatico) {
			Vector2 offset = GetComponent<Renderer>().material.mainTextureOffset;
			offset.x += x;
			if(NoStaticY) offset.y += y; //AddY 
			GetComponent<Renderer>().material.mainTextureOffset = offset;
		}
	}
	
	private void Ajustar_TamanhoSprite() {
		if(AjusteSprite) {
			if(MF == null) {
				MF = GetComponent<MeshFilter>().sharedMesh;
				MR = GetComponent<MeshRenderer>();
			}
				MF = GetComponent<MeshFilter>().sharedMesh;
				float x1 = Tools.Natural(MF.vertices[0].x - MF.vertices[3].x);
				float x2 = Tools.Natural(MF.vertices[1].x - MF.vertices[2].x);
				// Takes the wider of the vertex distances as the quad's width, assuming the first
				// four vertices are the corners.
				if(x1 > x2) {
					x1 = Tools.Natural(MF.vertices[0].x - MF.vertices[3].x);
					x2 = Tools.Natural(MF.vertices[0].x - MF.vertices[2].x);
					if(x1 > x2) TamX = x1;
					else TamX = x2;
				} else {
					x1 = Tools.Natural(MF.vertices[1].x - MF.vertices[3].x);
					x2 = Tools.Natural(MF.vertices[1].x - MF.vertices[2].x);
					if(x1 > x2) TamX = x1;
					else TamX = x2;
				}
				x1 = Tools.Natural(MF.vertices[0].y - MF.vertices[1].y);
				x2 = Tools.Natural(MF.vertices[3].y - MF.vertices[2].y);
				if(x1 > x2) {
					x1 = Tools.Natural(MF.vertices[0].y - MF.vertices[1].y);
					x2 = Tools.Natural(MF.vertices[0].y - MF.vertices[2].y);
					if(x1 > x2) TamY = x1;
					else TamY = x2;
				} else {
					x1 = Tools.Natural(MF.vertices[3].y - MF.vertices[1].y);
					x2 = Tools.Natural(MF.vertices[3].y - MF.vertices[2].y);
					if(x1 > x2) TamY = x1;
					else TamY = x2;
				}
				// Shrinks the size into texture tiling; changing sharedMaterial affects every
				// object that uses it.
				TamX /= 2.6f; TamY /= 2.2f;
				GetComponent<Renderer>().sharedMaterial.mainTextureScale = new Vector2(TamX,TamY);
				OffSet = GetComponent<Renderer>().sharedMaterial.mainTextureOffset;
		}
	}
	
	private void MoverBackG() {
		Vector3 pos = Main._Player.transform.position;
		pos.y = Main._Camera.transform.position.y;
		// Horizontal scroll follows a tenth of the player's movement, vertical follows half of the
		// camera's movement.
		this.Movimento(-(pos.x-PosMov.x)/10,-(pos.y-PosMov.y)/2);
		PosMov = pos;
		if(Frames.Length>0) {
			TmpAnima += Main._TimeGame[1]*VelocAnima;
			// One frame change for every unit of time, scaled by VelocAnima, with a default of 10.
			if(TmpAnima >= 1) {
				TmpAnima = 0;
				PgFrame ++;
				if(PgFrame >= Frames.Length) PgFrame = 0;
				GetComponent<Renderer>().material.mainTexture = Frames[PgFrame];
			}
		}
	}
	
	private Vector2 TamanhoTela() {
		return new Vector2(Screen.width,Screen.height);
	}
	
	private void Start () {
		if(VelocAnima == 0) VelocAnima = 10;
		Ajustar_TamanhoSprite();
		TmpAnima = 0;
		PgFrame = 0;
		TamBG = new Vector2(transform.localScale.x,transform.localScale.z);
		Vector2 WinSize = TamanhoTela();
		// Reduces each scale to its sign, 1 or -1, so mirroring is kept; a zero scale would divide
		// by zero.
		TamBG.x /= Tools.Natural(TamBG.x);
		TamBG.y /= Tools.Natural(TamBG.y);
		// Width follows the aspect ratio; e.g. 1920x1080 gives 1920/(1080*33.79), about 0.0526.
		TamBG.x = ((WinSize.x/(WinSize.y*33.79f))*(TamBG.x));
        // The screen height cancels out, so this is always the sign divided by 25.
        TamBG.y = (WinSize.y/(WinSize.y*25)*(TamBG.y));
	}
	
	private void Update () {
		if(Main.Pronto) {
			if(Girar.x != 0 || Girar.y != 0 || Girar.z != 0) {
				transform.Rotate(Girar*Main._TimeGame[1]); //Girar objeto sem respeitar tempo de trigonometria
			}
			if(AjusteSprite) MoverBackG();
			if(AutoSize) transform.localScale = new Vector3(TamBG.x*Main._Camera.DiferencialAsp(),1,TamBG.y*Main._Camera.DiferencialAsp());
		}
	}
}
