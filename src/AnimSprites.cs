using UnityEngine;

/// <summary>
/// Frame-by-frame sprite animation; one frame lasts 10 units of Main._TimeGame[1] scaled by
/// Velocidade.
/// </summary>
public class AnimSprites : MonoBehaviour {
	
	public Sprite[] _Sprites; //Array de sprites para o loop da animação.
	public float Velocidade; //Velocidade da animação.
	public bool Stop; //Pausa animação.
	public bool Loop; //Ao atingir o último sprite, reinicia a animação do sprite zero.
	public int Spt_Inicial; //O sprite que será exibido na run inicial.
	private SpriteRenderer _Render;
	private int SptAtual;
	private float TmpDelay;
	private bool Terminou;
	
	public int RetornaAtSprite() {
		return SptAtual;
	}
	
	/// <summary>
	/// Out-of-range indexes are ignored; the renderer is fetched here because this may be called
	/// before Start.
	/// </summary>
	public void TrocaSprite(int val) {
		if(val >= 0 && val < _Sprites.Length) {
			_Render = GetComponent<SpriteRenderer>();
			_Render.sprite = _Sprites[val];
		}
	}
	
	private void Start () {
		if(Velocidade <= 0) Velocidade = 1.5f;
		_Render = GetComponent<SpriteRenderer>();
		SptAtual = 0;
		Terminou = false;
		TmpDelay = 10;
		// Negative or too-large starting frames fall back to frame 0.
		if(Spt_Inicial<=0) Spt_Inicial = 0;
		else if(Spt_Inicial>_Sprites.Length-1) Spt_Inicial = 0;
		SptAtual = Spt_Inicial;
	}
	
	private void Update () {
		if(Main.Pronto && !Stop && !Terminou) {
			if(TmpDelay <= 0) {
				int sptAnterior = SptAtual;
				SptAtual++;
				TmpDelay = 10;
				if(SptAtual > _Sprites.Length-1) {
					if(Loop) {
						SptAtual = 0;
					} else {
						Terminou = true;
						// Without Loop it stops and holds the last frame instead of indexing past
						// the array.
						SptAtual = sptAnterior;
					}
				}
				_Render.sprite = _Sprites[SptAtual];
			} else TmpDelay -= Main._TimeGame[1]*Velocidade;
		}
	}
}
