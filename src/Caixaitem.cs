/*
 * Breakable box that flashes red and changes sprite on each hit, and on the third hit spawns _Item
 * and four shards, fires its ObjetoGAT trigger and destroys itself. Update pins the box to its
 * start position and fades the red tint back.
 */
using UnityEngine;

public class Caixaitem : MonoBehaviour {
	
	public GameObject _Item;
	private Vector3 Posicao;
	private int Hit;
	private float TmpHit;
	public ListaSprite _LSprite;
	private SpriteRenderer _Spt;
	private ObjetoGAT _ObjGT;
	private SoundVol _GenSom;
	
	
	
	private void Start() {
		Posicao = transform.position;
		_Spt = GetComponent<SpriteRenderer>();
		_ObjGT = GetComponent<ObjetoGAT>();
		_GenSom = GetComponent<SoundVol>();
	}
	
	private void Update () {
		if(Main.Pronto) {
			transform.position = Posicao;
			if(TmpHit > 0) {
				TmpHit -= Main._TimeGame[1];
				// As TmpHit falls from 1 to 0 the tint returns to white, e.g. TmpHit 0.25 gives
				// (1, 0.75, 0.75).
				_Spt.color = new Color(1,1-TmpHit,1-TmpHit,1);
			}
		}
	}
	
	public void DegradaCaixa() {
		_GenSom.PlayAudio(0,.6f);
		Hit ++;
		if(Hit < 3) {
			// A hit during an active flash still counts toward the three but skips the sprite
			// change.
			if(TmpHit <= 0) {
				_LSprite.MudaSprite(Hit,1,false);
				TmpHit = 1;
				_Spt.color = new Color(1,0,0,1);
			}
		} else {
			//Lançar item criado
			Instantiate(_Item,transform.position,Quaternion.identity);
			//Lançar Estilhaços
			GameObject[] _Est = new GameObject[4];
			Vector3 posit = new Vector3(-0.9f,0.3f,0);
			for(int i=0;i<4;i++) {
				_Est[i] = (GameObject)Instantiate(Resources.Load("Estilhaco2"),transform.position,Quaternion.identity);
				bool Dir = false;
				if(i==0) Dir = true;
				_Est[i].GetComponent<Estilhaco>().IniciaEstilhaco(posit,Dir);
				_Est[i].GetComponent<AnimSprites>().TrocaSprite(i);
				// Each next shard's start vector is the previous one rotated by -55 degrees.
				posit = Tools.Euler_Rotation(posit,-55,true);
			}
			//Envia comando para o objeto ObjetoGAT principal
			if(_ObjGT != null) _ObjGT.DisparaGatilho();
			//Detruir Caixa
			Destroy(gameObject);
		}
	}
}
