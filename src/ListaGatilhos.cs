/*
 * Holds the live PlayerData, statistics and options for the running scene and moves them between
 * the saved slot and the player. IniciarDados loads the current slot and applies it to
 * Main._Player, CheckPoint copies the player back and saves, and Main reaches this object through
 * Main._ListGat.
 */
using UnityEngine;

public class ListaGatilhos : MonoBehaviour
{
	public string[] _OBJ;	
	public Dados.PlayerData _Dados;
	public Dados.AverageGame _Average;
	public Dados.OptionsGame _Options;

	public bool SoundMaster;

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
		
		// Both branches load the current slot; the call still matters because on a first run it
		// writes the slot keys before they are read.
		if (Dados.Registrar_Slots ()) {
			_Dados = Dados.Recarrega_Jogo();
		} else _Dados = Dados.Recarrega_Jogo ();
        _Average = new Dados.AverageGame();
		_Options = new Dados.OptionsGame();

		if(!Main._TLApresenta) {
            Main._Player._Per.Energia = _Dados.Energia;
            Main._Player.Ammo = _Dados.Ammo;
			Main._Player.Rockets = _Dados.Rocket;
            Main._Player.Fuel = _Dados.Fuel;

            // Saved values are raised to minimums: saved ammo of 40 becomes 100, and fuel of 10
            // becomes 25.
            if (Main._Player._Per.Energia <= 15) Main._Player._Per.Energia = 15;
            if (Main._Player.Ammo <= 100) Main._Player.Ammo = 100;
            if (Main._Player.Fuel <= 25) Main._Player.Fuel = 25;
            if (Main._Player.Rockets <= 4) Main._Player.Rockets = 4;

			Main._Player.Score = _Dados.Pontos;
			string cp = _Dados.ChkPoint;
            
            Main._Player.Keys = _Dados.Keys;

            GameObject cpx = GameObject.Find(cp);

            if(cpx != null) {
				Vector3 PosNv = GameObject.Find(cp).transform.position;
				// The player keeps its own depth and takes only the checkpoint object's x and y.
				PosNv.z = Main._Player.transform.position.z;
				Main._Player.transform.position = PosNv;
            }

            if (_Dados.QtdGat > 0)
            {
                ObjetoGAT gat;
                for (int k = 0; k < _Dados.QtdGat; k++)
                {
                    // Each saved name must match a scene object carrying ObjetoGAT, which is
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
		_Dados.Energia = Main._Player._Per.Energia;
		_Dados.Pontos = Main._Player.Score;
        _Dados.Ammo = Main._Player.Ammo;
        _Dados.Rocket = Main._Player.Rockets;
        _Dados.Fuel = Main._Player.Fuel;
        _Dados.Keys = Main._Player.Keys;
		// false saves it as a checkpoint, keeping its name and triggers.
		Dados.Registrar_SaveGeral (false, _Dados);

		_Average.Save_Average ();
	}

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
