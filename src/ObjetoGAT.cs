/*
 * Links an object to the save data that Main._ListGat keeps. At start it stores the type of the
 * first gameplay component it finds as TipoGatilho. For a Personagem, it watches Energia, records
 * the object's name once when Energia reaches zero, and destroys the object 2.5 s later.
 * TratarCaso applies an already recorded state by destroying the object or, for an Acionador,
 * activating it.
 */
using UnityEngine;

public class ObjetoGAT : MonoBehaviour
{
	public bool Registrado;
	public bool Acionado;
	public int IDt;
	float TmpDestroy;

	public Personagem _Per;
	public Caixaitem _CaixaItm;
	public Acionador _Aciona;
	public SpawnEnemy _SpwEnemy;
	public Item _Item;

	//cada script pode ser setado - 
	//define como pode ser determinado no laço de coleta de dados
	public int TipoGatilho;

	public void DisparaGatilho()
	{
		Main._ListGat.AddObjeto (name);
		Main._ListGat._Dados.AddGatilho(gameObject.name);
	}

	void Start () 
	{
		AnalisaTipoGatilho ();
	}

	void Update ()
	{
		if (Main.Pronto) {
			if (!Acionado) {
				switch (TipoGatilho) {
				case 1://personagem
					if (_Per.Energia <= 0) {
						// Acionado stops the name from being recorded again on later frames.
						Main._ListGat.AddObjeto (name);
						Main._ListGat._Dados.AddGatilho(gameObject.name);
						Acionado = true;
						TmpDestroy = 2.5f;
					}
					break;
				}
			} else if (TmpDestroy > 0) {
				// Only case 1 starts this timer, so other types stay in place after being
				// triggered.
				TmpDestroy -= Main._TimeGame [1];
				if (TmpDestroy <= 0) {
					Destroy (gameObject);
				}
			}
		}
	}

	void AnalisaTipoGatilho()
	{
		// The checks run in a fixed order and the first match wins. For example, an object with
		// both Personagem and Item counts as type 1.
		if ( GetComponent<Personagem> ()) {
			_Per = GetComponent<Personagem> ();
			TipoGatilho = 1;
		
		} else if (GetComponent<Caixaitem>()) {
			_CaixaItm = GetComponent<Caixaitem> ();
			TipoGatilho = 2;

		} else if (GetComponent<Acionador> ()) {
			_Aciona = GetComponent<Acionador>();
			TipoGatilho = 3;

		} else if (GetComponent<SpawnEnemy>()) {
			_SpwEnemy = GetComponent<SpawnEnemy>();
			TipoGatilho = 4;

		} else if (GetComponent<Item> ()) {
			_Item = GetComponent<Item>();
			TipoGatilho = 5;

		}
	}

	public void TratarCaso()
	{
		switch (TipoGatilho) {
		case 1://personagem
			Destroy (gameObject);
			break;

		case 2://caixa
			Destroy (gameObject);
			break;

		case 3://acionador
			// A recorded Acionador is replayed with the player rather than removed.
			_Aciona.Acionando (Main._Player, true);
			break;

		case 4://Inimigos
			Destroy (gameObject);
			break;

		case 5://item
			Destroy (gameObject);
			break;
		}
	}

}
