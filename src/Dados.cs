/*
 * Stores game state in PlayerPrefs under keys built from the current slot number, "Slt" + slot +
 * "_" + field, with "Slt_Atual" holding which slot is current. Registrar_Slots seeds the keys on
 * first run and Registrar_NovoJogo resets one slot. Registrar_SaveGeral writes a PlayerData into
 * the current slot and Recarrega_Jogo reads it back, so every per-slot call depends on Slt_Atual
 * being set first. The nested classes hold the options and the per-stage statistics, each packed
 * into one '_'-terminated string, and PlayerData, the in-memory copy of a slot.
 */
using UnityEngine;

public class Dados : MonoBehaviour
{

    /// <summary>
    /// Adquire o slot ativo atual e os dados salvo daquele slot
    /// </summary>
    /// <param name="slt">Número do slot (1 - 3)</param>
    public static void Seleciona_Slot(int slt)
    {
        // The slot is stored first and read back, so every later per-slot call, Recarrega_Jogo
        // included, uses it; Main._ListGat and its _Dados must already exist, as
        // ListaGatilhos.IniciarDados sets them up.
        PlayerPrefs.SetInt("Slt_Atual", slt);
        // The slot's scene goes to the loaded data, which Main.CarregarNivel loads.
        PlayerData dats = Main._ListGat._Dados;
        int SltA = PlayerPrefs.GetInt("Slt_Atual");
        dats.Cena = PlayerPrefs.GetString("Slt" + SltA + "_Scene");
    }

	/// <summary>
	/// Registra os Slot de planilhagem do sistema
	/// </summary>
	/// <returns>Se é a instalação do sistema do jogo?</returns>
	public static bool Registrar_Slots() {
        // A missing Slt1 counts as a first run: the three slot keys get -1, slot 1 becomes
        // current, and true is returned only then; on later runs nothing is written.
        if (!PlayerPrefs.HasKey("Slt1"))
        {
			PlayerPrefs.SetInt ("Slt1", -1);
			PlayerPrefs.SetInt ("Slt2", -1);
			PlayerPrefs.SetInt ("Slt3", -1);
            PlayerPrefs.SetInt("Slt_Atual", 1);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Activates to the new game mode
	/// </summary>
	/// <param name="Slot">Number of Slot</param>
	/// <param name="Cena">Name of Scene</param>
	/// <param name="rapdrest">rapid set : True (Is Active), False (Not Activate)</param>
	public static void Registrar_NovoJogo(int Slot, string Cena, bool rapdrest) {
		int SSs = Slot;

		// With rapdrest true the current slot is left unchanged, so a slot can be reset without
		// selecting it.
		if(!rapdrest) {PlayerPrefs.SetInt ("Slt_Atual", Slot);}
		// The slot key moves from the -1 written by Registrar_Slots to 0; the lines below write
		// starting values such as 15 energy, 160 ammo, 6 rockets and 100 fuel, and clear the
		// checkpoint, defeat flag, area flags and trigger count.
		PlayerPrefs.SetInt("Slt" + SSs, 0);
        PlayerPrefs.SetInt("Slt" + SSs + "_PosDerrota", 0);
        PlayerPrefs.SetString ("Slt" + SSs + "_Scene", Cena);
		PlayerPrefs.SetString ("Slt" + SSs + "_Spaw", string.Empty);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Energia", 15);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Pontos", 0);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Progresso", 1);
        PlayerPrefs.SetInt("Slt" + SSs + "_Ammo", 160);
        PlayerPrefs.SetInt("Slt" + SSs + "_Rocket", 6);
        PlayerPrefs.SetFloat("Slt" + SSs + "_Fuel", 100f);
        PlayerPrefs.SetInt("Slt" + SSs + "_Keys", 0);

		PlayerPrefs.SetInt ("Slt" + SSs + "_Area1", 0);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Area2", 0);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Area3", 0);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Area4", 0);
		PlayerPrefs.SetInt ("Slt" + SSs + "_Area5", 0);
        
        PlayerPrefs.SetInt ("Slt" + SSs + "_LevelsDone", 0);

		PlayerPrefs.SetInt ("Slt" + SSs + "_QtdGat", 0);
	}

	/// <summary>
	/// Registers the status area complete
	/// </summary>
	/// <param name="area">Area complete in level</param>
	public static void Registrar_AreaCompleta(int area) {
		// Only areas 1 to 5 write a flag, and any other number changes nothing.
		// Registrar_SaveGeral later writes dt.Area1 to Area5 over these keys, so the PlayerData
		// saved afterwards must carry the same flag or it is overwritten.
		int SltA = PlayerPrefs.GetInt ("Slt_Atual");
		
		switch(area) {
		case 1:
			PlayerPrefs.SetInt ("Slt" + SltA + "_Area1", 1);
			break;
		case 2:
			PlayerPrefs.SetInt ("Slt" + SltA + "_Area2", 1);
			break;
		case 3:
			PlayerPrefs.SetInt ("Slt" + SltA + "_Area3", 1);
			break;
		case 4:
			PlayerPrefs.SetInt ("Slt" + SltA + "_Area4", 1);
			break;
		case 5:
			PlayerPrefs.SetInt ("Slt" + SltA + "_Area5", 1);
			break;
		}
	}

	/// <summary>
	/// Salva as propriedades atuais do Jogador no Slot
	/// </summary>
	/// <param name="NovaFase">Se é o início de uma nova fase</param>
	/// <param name="dt">Dt.</param>
	public static void Registrar_SaveGeral(bool NovaFase, PlayerData dt) {
		int SltA = PlayerPrefs.GetInt ("Slt_Atual");

		PlayerPrefs.SetInt ("Slt" + SltA + "_Energia", dt.Energia);
		PlayerPrefs.SetInt ("Slt" + SltA + "_Pontos", dt.Pontos);
        PlayerPrefs.SetInt("Slt" + SltA + "_Ammo", dt.Ammo);
        PlayerPrefs.SetInt("Slt" + SltA + "_Rocket", dt.Rocket);
        PlayerPrefs.SetFloat("Slt" + SltA + "_Fuel", dt.Fuel);
        PlayerPrefs.SetInt("Slt" + SltA + "_Keys", dt.Keys);

		PlayerPrefs.SetInt ("Slt" + SltA + "_Area1", dt.Area1);
		PlayerPrefs.SetInt ("Slt" + SltA + "_Area2", dt.Area2);
		PlayerPrefs.SetInt ("Slt" + SltA + "_Area3", dt.Area3);
		PlayerPrefs.SetInt ("Slt" + SltA + "_Area4", dt.Area4);
		PlayerPrefs.SetInt ("Slt" + SltA + "_Area5", dt.Area5);

		// At a new level the scene, done-level count and progress are stored, and the checkpoint
		// and trigger count are cleared, so Recarrega_Jogo starts the scene from its start with no
		// triggers replayed.
		if(NovaFase) {
            PlayerPrefs.SetInt("Slt" + SltA + "_LevelsDone", dt.LevelsDone);

            PlayerPrefs.SetString("Slt" + SltA + "_Scene", dt.Cena);
			
			// This is integer division: 7 done levels give 700 / 28 = 25, and 1 gives 100 / 28 =
			// 3. The result is also left in dt.
			dt.Progresso = (dt.LevelsDone * 100) / 28;
			
			PlayerPrefs.SetInt("Slt" + SltA + "_Progresso", dt.Progresso);
			PlayerPrefs.SetString("Slt" + SltA + "_Spaw", string.Empty);
			PlayerPrefs.SetInt("Slt" + SltA + "_QtdGat", 0);

		} else {
			// At a checkpoint each dt.Gat entry is saved as _Gat0, _Gat1 and on. Recarrega_Jogo
			// reads only QtdGat of them, so QtdGat must equal dt.Gat.Length, and older _Gat keys
			// above the count are left but never read.
			PlayerPrefs.SetString ("Slt" + SltA + "_Spaw", dt.ChkPoint);
			PlayerPrefs.SetInt ("Slt" + SltA + "_QtdGat", dt.QtdGat);

			for(int i = 0; i < dt.Gat.Length; i++) {
                PlayerPrefs.SetString ("Slt" + SltA + "_Gat" + i, dt.Gat[i]);
			}
		}
	}

	/// <summary>
	/// Recarrega os valores a situacao anterior salva
	/// </summary>
	/// <returns>The jogo.</returns>
	public static PlayerData Recarrega_Jogo() {
		// Keys never written read as 0 or the empty string, the PlayerPrefs defaults; Ammo,
		// Rocket, Fuel and Keys pass 0 explicitly.
		PlayerData dt = new PlayerData ();
		
		int SltA = PlayerPrefs.GetInt ("Slt_Atual");

		dt.Cena = PlayerPrefs.GetString ("Slt" + SltA + "_Scene");
		dt.ChkPoint = PlayerPrefs.GetString ("Slt" + SltA + "_Spaw");
		dt.Energia = PlayerPrefs.GetInt ("Slt" + SltA + "_Energia");
		dt.Pontos = PlayerPrefs.GetInt ("Slt" + SltA + "_Pontos");
        dt.Ammo = PlayerPrefs.GetInt("Slt" + SltA + "_Ammo", 0);
        dt.Rocket = PlayerPrefs.GetInt("Slt" + SltA + "_Rocket", 0);
        dt.Fuel = PlayerPrefs.GetFloat("Slt" + SltA + "_Fuel", 0);
        dt.Keys = PlayerPrefs.GetInt("Slt" + SltA + "_Keys", 0);
        
        dt.Area1 = PlayerPrefs.GetInt ("Slt" + SltA + "_Area1");
		dt.Area2 = PlayerPrefs.GetInt ("Slt" + SltA + "_Area2");
		dt.Area3 = PlayerPrefs.GetInt ("Slt" + SltA + "_Area3");
		dt.Area4 = PlayerPrefs.GetInt ("Slt" + SltA + "_Area4");
		dt.Area5 = PlayerPrefs.GetInt ("Slt" + SltA + "_Area5");
        dt.LevelsDone = PlayerPrefs.GetInt ("Slt" + SltA + "_LevelsDone");

		// Triggers are rebuilt through AddGatilho, so dt.QtdGat and dt.Gat.Length both end at the
		// saved count.
		int qtdGats = PlayerPrefs.GetInt ("Slt" + SltA + "_QtdGat");
		string Tmp;		

		for(int i = 0; i < qtdGats; i++) {
			Tmp = PlayerPrefs.GetString("Slt" + SltA + "_Gat" + i);
			dt.AddGatilho(Tmp);
		}

		return dt;
	}

	/// <summary>
	/// Registers the name of the scene save.
	/// </summary>
	/// <param name="Cena">Adiciona o nome de Cena.</param>
	public static void Registrar_SaveGeral(string Cena) {
		// Only the scene changes; every other field of the current slot keeps its saved value.
		int SltA = PlayerPrefs.GetInt ("Slt_Atual");
		PlayerPrefs.SetString ("Slt" + SltA + "_Scene", Cena);
	}

    /// <summary>
    /// Este método registra a entrada do Theo (Boss Fight) e insere um registro para usar pós
    /// derrota do jogador.
    /// </summary>
    public static void PosDerrota() {
        // The flag is per slot and stays at 1 until ExisteDerrota reads it or Registrar_NovoJogo
        // resets the slot.
        int SltA = PlayerPrefs.GetInt("Slt_Atual");
        PlayerPrefs.SetInt("Slt" + SltA + "_PosDerrota", 1);
    }

    /// <summary>
    /// Verifica se existe o registro pós derroto, caso exista retorna True, este registro informa
    /// que o jogador entrou no Boss Fight do Theo contudo não realizou nenhum save do jogo, então
    /// que seja colocado o atual save em sua situação anterior.
    /// </summary>
    /// <returns></returns>
    public static bool ExisteDerrota() {
        bool resdtp = false;
        int SltA = PlayerPrefs.GetInt("Slt_Atual");
        // Reading consumes the flag: the first call after PosDerrota returns true and clears it,
        // and a second call returns false.
        if(PlayerPrefs.GetInt("Slt" + SltA + "_PosDerrota") == 1) {
            PlayerPrefs.SetInt("Slt" + SltA + "_PosDerrota", 0);
            resdtp = true;
        }
        return resdtp;
    }

    /// <summary>
    /// The constructor picks the current scene and slot and loads any saved values, but
    /// Erase_Average then overwrites that key with eight zeros.
    /// </summary>
    public static void EraseAverage() {        
        AverageGame vrg = new AverageGame();
        vrg.Erase_Average();
    }

	/// <summary>
	/// Opcoes do Game
	/// </summary>
	public class OptionsGame
	{
		public int SoundVol;
		public int MusicVol;
		public int TargetMouse;

		public string Ctrl_Jump;
		public string Ctrl_Shoot;
		public string Ctrl_Shoot2;
		public string Ctrl_Up;
		public string Ctrl_Down;
		public string Ctrl_Left;
		public string Ctrl_Right;
		public string Ctrl_Dodge;

		public string Ctrl_AltUpTarg;
		public string Ctrl_AltDownTarg;
		public string Ctrl_AltDodge;
        
		public OptionsGame() {
			// On first run a default string is written, so Load_Options has fields to read: 100,
			// 100 and 1 for the numbers, then Space, 0, 3, W, S, A, D, Q, UpArrow, DownArrow and 3
			// for the eleven controls in field order.
			if(!PlayerPrefs.HasKey("[Options]")) {
				string optStr = 100 + "_" + 100 + "_" +
					1 + "_" +
					"Space" + "_" +
					0 + "_" + 3 + "_" +
					"W" + "_" + "S" + "_" + "A" + "_" + "D" + "_" + "Q" + "_" +
					"UpArrow" + "_" + "DownArrow" + "_" +
					3 + "_";

				PlayerPrefs.SetString("[Options]", optStr);
			}
			Load_Options();
		}

		/// <summary>
		/// Characters collect in pstr until a '_', which stores pstr in the field for the current
		/// index and moves to the next. The order must match Save_Options; text after the last '_'
		/// is dropped, and a value that itself holds '_' shifts every later field.
		/// </summary>
		public void Load_Options() {
            string optStr = PlayerPrefs.GetString("[Options]");
            string pstr = string.Empty;
            int Case = 0;
            for (int i = 0; i < optStr.Length; i++) {
                if (optStr[i] == '_') {
                    switch (Case) {
                        case 0: this.SoundVol = int.Parse(pstr); break;
                        case 1: this.MusicVol = int.Parse(pstr); break;
                        case 2: this.TargetMouse = int.Parse(pstr); break;
                        case 3: this.Ctrl_Jump = pstr; break;
                        case 4: this.Ctrl_Shoot = pstr; break;
                        case 5: this.Ctrl_Shoot2 = pstr; break;
                        case 6: this.Ctrl_Up = pstr; break;
                        case 7: this.Ctrl_Down = pstr; break;
                        case 8: this.Ctrl_Left = pstr; break;
                        case 9: this.Ctrl_Right = pstr; break;
                        case 10: this.Ctrl_Dodge = pstr; break;
                        case 11: this.Ctrl_AltUpTarg = pstr; break;
                        case 12: this.Ctrl_AltDownTarg = pstr; break;
                        case 13: this.Ctrl_AltDodge = pstr; break;
                    }
                    pstr = string.Empty;
                    Case++;
                } else pstr += optStr[i];
            }
		}

		public void Save_Options() {
			// The trailing '_' is needed, since Load_Options stores a field only when it reaches
			// its '_'.
			string optStr = SoundVol + "_" + MusicVol + "_" + TargetMouse + "_" +
				Ctrl_Jump + "_" + Ctrl_Shoot + "_" + Ctrl_Shoot2 + "_" +
					Ctrl_Up +  "_" + Ctrl_Down + "_" + Ctrl_Left + "_" + Ctrl_Right + "_"
					+ Ctrl_Dodge + "_"
					+ Ctrl_AltUpTarg + "_" + Ctrl_AltDownTarg + "_" + Ctrl_AltDodge + "_";
			
			PlayerPrefs.SetString("[Options]", optStr);
		}

        ~OptionsGame() { }
	}	

	public class AverageGame
	{
		public float TimeLevel;
		public int Hits_Danagers;
        public int Shoots;
        public int ShootsHits;
		public int Get_Itens;
        public int EnemyKills;
		public int SecretsFound;
        public int Defeats;
		public string Stage;

		public AverageGame() {
            Stage = Application.loadedLevelName;
			// Statistics are kept per slot and scene, under a key such as "Average:2_Stg:Level1".
			// The first time, only the marker "ok" is written; if no save replaces it, a later
			// load finds no '_' and every field stays 0.
			if(!PlayerPrefs.HasKey("Average:" + PlayerPrefs.GetInt("Slt_Atual") + "_Stg:" + Stage)) {
                PlayerPrefs.SetString("Average:" + PlayerPrefs.GetInt("Slt_Atual") + "_Stg:" + Stage, "ok");
			} else {
				Load_Average();
			}
		}

        ~AverageGame() { }

        public void Erase_Average() {
            // Eight zero fields, each ending with '_', which Load_Average reads back as 0.
            string primaryAverage = 0 + "_" + 0 + "_" + 0 + "_" + 0 + "_"
                + 0 + "_" + 0 + "_" + 0 + "_" + 0 + "_";

            PlayerPrefs.SetString("Average:" + PlayerPrefs.GetInt("Slt_Atual") + "_Stg:" + Stage, primaryAverage);
        }

		public void Save_Average() {
			// The field order here is the case order in Load_Average; a new field needs the same
			// index in both.
			string Average = TimeLevel + "_" + Hits_Danagers + "_" + Shoots
                    + "_" + ShootsHits + "_" + Get_Itens + "_" + EnemyKills + "_" + SecretsFound
                    + "_" + Defeats + "_";
			
			PlayerPrefs.SetString("Average:" + PlayerPrefs.GetInt("Slt_Atual") + "_Stg:" + Stage, Average);
		}

		public void Load_Average() {
			string Average = PlayerPrefs.GetString("Average:" + PlayerPrefs.GetInt("Slt_Atual") + "_Stg:" + Stage);
			string pstr = string.Empty;
			
			int Case = 0;
			for(int i = 0; i < Average.Length; i++) {
				if(Average[i] == '_') {
					switch(Case) {
					case 0: TimeLevel = float.Parse(pstr); break;
					case 1: Hits_Danagers = int.Parse (pstr); break;
					case 2: Shoots = int.Parse(pstr); break;
					case 3: ShootsHits = int.Parse(pstr); break;
					case 4: Get_Itens = int.Parse(pstr); break;
					case 5: EnemyKills = int.Parse(pstr); break;
					case 6: SecretsFound = int.Parse(pstr); break;
					case 7: Defeats = int.Parse(pstr); break;
					}
					pstr = string.Empty;
					Case++;
				} else pstr += Average[i];
			}
		}
		
	}

	public class PlayerData
	{
		public string Cena;
		public string ChkPoint;

		public int Energia;
        public int Ammo;
        public int Rocket;
        public float Fuel;
		public int Pontos;
		public int Progresso;
        public int Keys;

		public int Area1;
		public int Area2;
		public int Area3;
		public int Area4;
		public int Area5;

        public int LevelsDone;

		public int QtdGat;
		public string[] Gat;

		/// <summary>
		/// AddGatilho keeps QtdGat equal to Gat.Length, which Registrar_SaveGeral and the trigger
		/// loops in IniciarDados rely on.
		/// </summary>
		public PlayerData() {
			QtdGat = 0;
			Gat = new string[0];
		}

        ~PlayerData() { }

		/// <summary>
		/// Each call grows the array by one and puts the name last: adding "A" then "B" leaves
		/// QtdGat at 2 and Gat as {"A", "B"}.
		/// </summary>
		public void AddGatilho(string npc) {
			QtdGat++;
			System.Array.Resize<string>(ref Gat, QtdGat);
			Gat [QtdGat - 1] = npc;
		}
	}
}
