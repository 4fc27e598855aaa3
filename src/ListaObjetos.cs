/*
 * Loads the current slot into a PlayerData and applies it to the player the way ListaGatilhos
 * does, but sets only energy, score, position and triggers, with no minimum values and no
 * statistics or options. CheckPoint stores the checkpoint name with the live values through
 * Registrar_SaveGeral.
 */
using UnityEngine;

public class ListaObjetos : MonoBehaviour
{
	public string[] _OBJ;	

	public Dados.PlayerData _Dados;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void IniciarDados() {
		_Dados = new Dados.PlayerData ();

		// Registrar_Slots runs for its first-run setup; the slot is loaded in both branches.
		if (Dados.Registrar_Slots ()) {
			_Dados = Dados.Recarrega_Jogo();
		} else _Dados = Dados.Recarrega_Jogo ();

        if (!Main._TLApresenta)
        {
            Personagem playerr = Main._Player.GetComponent<Personagem>();
            playerr.Energia = _Dados.Energia;

            Main._Player.Score = _Dados.Pontos;
            string cp = _Dados.ChkPoint;

            GameObject cpx = GameObject.Find(cp);

            if (cpx != null)
            {
                Vector3 PosNv = GameObject.Find(cp).transform.position;
                PosNv.z = Main._Player.transform.position.z;
                Main._Player.transform.position = PosNv;
            }

            if (_Dados.QtdGat > 0)
            {
                ObjetoGAT gat;
                for (int k = 0; k < _Dados.QtdGat; k++)
                {
                    // Every saved trigger name must match a scene object with ObjetoGAT, which is
                    // marked triggered and handled again.
                    gat = GameObject.Find(_Dados.Gat[k]).GetComponent<ObjetoGAT>();
                    gat.Acionado = true;
                    gat.TratarCaso();
                }
            }
		}
	}

	
	public void CheckPoint(string chkp) {
		_Dados.ChkPoint = chkp;
		// The live energy and score are saved with the new checkpoint name, as IniciarDados
		// restores them.
		_Dados.Energia = Main._Player.GetComponent<Personagem>().Energia;
		_Dados.Pontos = Main._Player.Score;
		Dados.Registrar_SaveGeral (false, _Dados);
	}
	
	/// <summary>
	/// Appends LO and returns its index, so the first call returns 0 and the next returns 1.
	/// </summary>
	public int AddObjeto(string LO) {
		if(_OBJ == null) {
			_OBJ = new string[0];
		}
		
		System.Array.Resize<string>(ref _OBJ, _OBJ.Length + 1);
        int RS = _OBJ.Length - 1;

		_OBJ[_OBJ.Length - 1] = LO;
        return RS;
    }	
}
