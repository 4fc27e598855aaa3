// The player: movement, combat, pickups and breakables, damage and game over; the rules of AddItem and AbsorveHit.
using System.Linq;
using UnityEngine;
using Xunit;

public class JogadorTests
{
	static int Contar<T>() where T : Component => Object.FindObjectsOfType(typeof(T)).Length;
	// The mouse moved, and a frame for the player to turn to it.
	static void Mouse(int x, int y) => Exemplo.RunLine($"mouse={x},{y}");

	// A barrel as the level's inspector would set it: solid, tagged Destrutivel, the explosion as its blast.
	static GameObject Barril(float x)
	{
		var go = Cenas.Obj("Barril", x, 0.2f, null, "Destrutivel");
		Assets.Spr(go, "barril");
		Cenas.Box(go, 0.4f, 0.4f, false);
		go.AddComponent<BarrilExplode>()._Choque = Assets.Explosao;
		Assets.Som(go, 1);
		return go;
	}

	[Fact]
	public void Player_runs_jumps_flies_on_fuel_dodges_and_aims_at_the_mouse()
	{
		Jogo.Nivel();
		var pl = Jogo.Jogador;
		var per = pl._Per;
		Mouse(700, 300);
		Jogo.Segundos(0.5f, "Lateral=1");
		Assert.InRange(pl.transform.position.x, 0.5f, 0.9f);

		// A jump leaves the ground and comes back down on it; a plain jump burns no fuel.
		Jogo.Aperta("Salto");
		Jogo.Quadros(5);
		Assert.False(per._Detector.ChaoFirme);
		Jogo.Segundos(2);
		Assert.True(per._Detector.ChaoFirme);
		Assert.Equal((0.25f, 100f), ((float)System.Math.Round(pl.transform.position.y, 2), pl.Fuel));

		// Held, Salto jumps and then fires the jetpack: higher than a jump, burning fuel; a dodge in the air is refused.
		Jogo.Quadros(10, "Salto");
		Jogo.Segundos(1, "Salto Esquiva");
		Assert.False(per.Esquiva);
		Assert.True(pl.transform.position.y > 1.2f, "y " + pl.transform.position.y);
		Assert.InRange(pl.Fuel, 80f, 92f);
		Jogo.Segundos(4);
		Assert.True(per._Detector.ChaoFirme);

		// Dodging shows the hide bar; held 5 s the bar is exhausted and the dodge stops until it drains.
		Jogo.Quadros(3, "Esquiva");
		Assert.True(per.Esquiva);
		Assert.True(Jogo.Desenhou("hidebar"));
		Jogo.Segundos(5, "Esquiva");
		Assert.True(Jogo.Campo<bool>(pl, "NullHide"));
		Assert.False(per.Esquiva);
		Jogo.Segundos(3);
		Jogo.Quadros(1, "Esquiva");
		Assert.False(per.Esquiva);
		Jogo.Segundos(6);
		Jogo.Quadros(1, "Esquiva");
		Assert.True(per.Esquiva);

		// The turret follows the mouse up and down; the player turns to the mouse's side.
		Mouse(700, 550);
		float alto = per._Anima.Giro_torre;
		Mouse(700, 50);
		Assert.True(alto > 0.6f && per._Anima.Giro_torre < 0.4f, alto + " " + per._Anima.Giro_torre);
		Assert.Equal(1f, pl.transform.localScale.x);
		Mouse(100, 300);
		Assert.Equal(-1f, pl.transform.localScale.x);
		// A character drawn at half scale turns once to a point on its other side, and stays turned.
		var meio = Cenas.Obj("Meio", 3f, 0.3f);
		meio.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		var pm = meio.AddComponent<Personagem>();
		Cenas.Pes(meio);
		Jogo.Quadros(1);
		pm.Muda_Direcao(0f);
		pm.Muda_Direcao(0f);
		Assert.Equal(-0.5f, meio.transform.localScale.x);
	}

	[Fact]
	public void Player_punches_near_enemies_and_shoots_clips_of_twenty_and_rockets_at_barrels_crates_and_soldiers()
	{
		GameObject barril = null;
		Cenas.Extra = cena => { Cenas.Soldado("Alvo", -0.4f, 0.25f, -1); barril = Barril(1f); };
		try { Jogo.Nivel(); } finally { Cenas.Extra = null; }
		var pl = Jogo.Jogador;
		var alvo = Jogo.Achar<Personagem>("Alvo");
		var soldado = Jogo.Achar<Personagem>("Soldado1");

		// An enemy within reach: Fogo1 punches instead of shooting, for 3 energy.
		Mouse(100, 300);
		Jogo.Segundos(0.5f, "Fogo1");
		Assert.Equal((-1, 160, 0), (alvo.Energia, pl.Ammo, Contar<Projetis>()));

		// Facing right, a shot leaves and costs a bullet; it blows up the barrel and shakes the camera.
		Mouse(700, 300);
		Jogo.Segundos(1.5f);
		Jogo.Quadros(1, "Fogo1");
		Assert.Equal((159, 1), (pl.Ammo, Contar<Projetis>()));
		Jogo.Segundos(0.5f);
		Assert.False(barril);
		Assert.True(Jogo.Campo<float>(Main._Camera, "TmpTreme") > 0);

		// The first shot to hit the soldier leaves sparks flying back from it.
		for (int i = 0; i < 200 && soldado.Energia == 2; i++) Jogo.Quadros(1, "Fogo1");
		Jogo.Quadros(1, "Fogo1");
		Assert.Contains(Host.SceneObjects, go => go.name == "Impacto(Clone)" && System.Math.Abs(go.transform.position.x - soldado.transform.position.x) < 0.5f);
		Assert.NotEqual(0, Jogo.Contar("Faisca(Clone)"));
		// The 20th shot empties the clip: the reload locks firing for 0.75 s, where a shot comes every 0.27 s.
		for (int i = 0; i < 200 && pl.Ammo > 140; i++) Jogo.Quadros(1, "Fogo1");
		Jogo.Segundos(0.6f, "Fogo1");
		Assert.Equal(140, pl.Ammo);
		Jogo.Segundos(0.3f, "Fogo1");
		Assert.Equal(139, pl.Ammo);
		// The shots broke the crate with three hits and hurt the soldier.
		Assert.False(GameObject.Find("Caixa1"));
		Assert.True(soldado.Energia < 2);

		// A rocket costs one; with none left Foguete fires nothing.
		Jogo.Segundos(1);
		Jogo.Quadros(1, "Foguete");
		Assert.Equal((5, 1), (pl.Rockets, Jogo.Contar("Foguete(Clone)")));
		pl.Rockets = 0;
		Jogo.Segundos(1.5f, "Foguete");
		Assert.Equal((0, 0), (pl.Rockets, Jogo.Contar("Foguete(Clone)")));
	}

	[Fact]
	public void Items_are_picked_up_unless_full_and_punched_breakables_give_items_shards_and_a_blast()
	{
		GameObject barril = null;
		Cenas.Extra = cena => {
			Cenas.Item("Energia2", 0, 0.5f, 0.2f);
			Cenas.Item("Combustivel", 3, 0.7f, 0.2f);
			Cenas.Item("ChaveVerde", 6, 0.9f, 0.2f);
			barril = Barril(-0.5f);
		};
		try { Jogo.Nivel(); } finally { Cenas.Extra = null; }
		var pl = Jogo.Jogador;
		pl.Fuel = 50;

		// With no ammo Fogo1 arms a punch anywhere; unspent, it is dropped after a second, so turning to the barrel hits nothing.
		Mouse(700, 300);
		pl.Ammo = 0;
		Jogo.Aperta("Fogo1");
		Jogo.Segundos(1.5f);
		pl.Ammo = 160;
		Mouse(100, 300);
		Jogo.Segundos(0.5f);
		Assert.True(barril);

		// The barrel punched: it blows up.
		Mouse(100, 300);
		Jogo.Segundos(0.5f, "Fogo1");
		Assert.False(barril);
		Assert.Equal(1, Jogo.Contar("Explosao(Clone)"));
		Jogo.Segundos(1);

		// Running over the items: fuel and the green key are taken, energy at full is refused and stays.
		Mouse(700, 300);
		Jogo.Segundos(1, "Lateral=1");
		Assert.Equal((75f, 3, 15), (pl.Fuel, pl.Keys, pl._Per.Energia));
		Assert.Null(GameObject.Find("Combustivel"));
		Assert.NotNull(GameObject.Find("Energia2"));
		Assert.Equal(2, Main._ListGat._Average.Get_Itens);

		// Three punches (0.75 s apart) break the crate: its ammo drops with four shards; running over it gives 40 bullets.
		Jogo.Segundos(2, "Fogo1");
		Assert.Null(GameObject.Find("Caixa1"));
		Assert.Equal((160, 1, 4), (pl.Ammo, Jogo.Contar("Item1(Clone)"), Jogo.Contar("Estilhaco2(Clone)")));
		Jogo.Segundos(0.5f, "Lateral=1");
		Assert.Equal((200, 0), (pl.Ammo, Jogo.Contar("Item1(Clone)")));
	}

	[Fact]
	public void A_hazard_hurts_with_a_flash_and_immunity_until_death_then_game_over_the_portrait_speaks_and_the_slot_reloads()
	{
		Jogo.Nivel();
		Dados.Registrar_SaveGeral(Cenas.Fase1);   // the slot was saved in the next level
		var pl = Jogo.Jogador;
		var espinho = Cenas.Obj("Espinhos", 0.5f, 0.1f);
		Cenas.Box(espinho, 0.4f, 0.2f, true);
		var dn = espinho.AddComponent<Danificantes>();
		dn.CausaDanos = true;
		dn.Magnetude = 8;

		// Walking in: one hit and the red flash; standing in it, immune for 3.5 s.
		Mouse(700, 300);
		for (int i = 0; i < 30 && pl._Per.Energia == 15; i++) Jogo.Quadros(1, "Lateral=1");
		Assert.Equal(7, pl._Per.Energia);
		Jogo.Quadros(1);
		Assert.True(Main.Fades[1].Show);
		Jogo.Segundos(0.5f);
		Assert.False(Main.Fades[1].Show);
		Jogo.Segundos(2.8f);
		Assert.Equal(7, pl._Per.Energia);
		Jogo.Segundos(0.5f);
		Assert.Equal(-1, pl._Per.Energia);

		// Dead: a key pressed too soon does nothing; game over after 2.5 s, and the portrait opens and plays one of the seven game over lines.
		Jogo.Segundos(1.5f);
		Jogo.Aperta("Return");
		Jogo.Segundos(0.4f);
		Assert.False(Main._GameOver.Show);
		Jogo.Segundos(0.6f);
		Assert.True(Main._GameOver.Show);
		Jogo.Segundos(2);
		var voz = Jogo.Campo<AudioSource>(Main._HUDTupan, "_Atual");
		Assert.True(voz.isPlaying);
		Assert.Contains(voz.clip.name, Enumerable.Range(0, 7).Select(i => "fala" + i));
		Assert.True(Jogo.Desenhou("tupan1"));

		// Any key: the loading panel, then the slot's scene with the saved energy.
		Jogo.Aperta("Return");
		Jogo.Quadros(2);
		Assert.True(Main._MnLoading.Foco);
		Assert.Equal(1, PlayerPrefs.GetInt("Slt1_PosDerrota"));
		Jogo.Segundos(2.6f);
		Assert.Equal(Cenas.Fase1, Application.loadedLevelName);
		Assert.Equal(15, Jogo.Jogador._Per.Energia);
	}

	[Fact]
	public void AddItem_adds_up_to_each_cap_refuses_a_full_stat_and_sums_the_keys()
	{
		Jogo.Nivel();
		var pl = Jogo.Jogador;
		// {type, before, after}: energy +3 to 15, ammo +40 to 360, rockets +3 to 6, fuel +25 to 100.
		var casos = new[] { (0, 10, 13), (0, 14, 15), (0, 15, 15), (1, 300, 340), (1, 340, 360), (1, 360, 360),
			(2, 2, 5), (2, 5, 6), (2, 6, 6), (3, 50, 75), (3, 90, 100), (3, 100, 100) };
		foreach (var (tipo, antes, depois) in casos) {
			if (tipo == 0) pl._Per.Energia = antes; else if (tipo == 1) pl.Ammo = antes; else if (tipo == 2) pl.Rockets = antes; else pl.Fuel = antes;
			bool usado = pl.AddItem(tipo);
			float agora = tipo == 0 ? pl._Per.Energia : tipo == 1 ? pl.Ammo : tipo == 2 ? pl.Rockets : pl.Fuel;
			Assert.Equal((tipo, antes, (float)depois, depois != antes), (tipo, antes, agora, usado));
		}

		// Keys: red 1, green 3, blue 5, every set of them; BuscaItem finds exactly the keys held, and the same key again is refused.
		int[] item = { 5, 6, 7 }, valor = { 1, 3, 5 };
		for (int conjunto = 0; conjunto < 8; conjunto++) {
			pl.Keys = 0;
			int soma = 0;
			for (int k = 0; k < 3; k++)
				if ((conjunto >> k & 1) == 1) { Assert.True(pl.AddItem(item[k])); soma += valor[k]; }
			Assert.Equal(soma, pl.Keys);
			for (int k = 0; k < 3; k++) {
				bool tem = (conjunto >> k & 1) == 1;
				Assert.Equal((conjunto, k, tem), (conjunto, k, pl.BuscaItem(valor[k])));
				if (tem) Assert.False(pl.AddItem(item[k]));
			}
			Assert.Equal(soma, pl.Keys);
		}
	}

	[Fact]
	public void AbsorveHit_is_immune_after_a_hit_knocks_back_along_the_side_and_counts_a_death_once()
	{
		Jogo.Nivel();
		var per = Jogo.Jogador._Per;
		// The player: dead at 0, the defeat counted and saved once, even if hit again after the immunity.
		per.Energia = 1;
		per.AbsorveHit(3, 0);
		Jogo.Segundos(4);
		per.AbsorveHit(3, 0);
		Assert.Equal((-2, 1, 1), (per.Energia, Main._ListGat._Average.Defeats, new Dados.AverageGame().Defeats));

		// A soldier (2 s of immunity): pushed to the side's sign; hits within 2 s do nothing.
		var sold = Jogo.Achar<Personagem>("Soldado1");
		sold.Energia = 10;
		sold.AbsorveHit(1, 6);
		Assert.True(Jogo.Campo<Vector2>(sold, "Add").x > 0);
		sold.AbsorveHit(1, 6);
		Jogo.Segundos(1.5f);
		sold.AbsorveHit(1, -6);
		Assert.Equal(9, sold.Energia);
		Jogo.Segundos(0.6f);
		sold.AbsorveHit(1, -6);
		Assert.Equal(8, sold.Energia);
		Assert.True(Jogo.Campo<Vector2>(sold, "Add").x < 0);

		// Invulneravel takes nothing; a kill is counted once.
		Jogo.Segundos(2.1f);
		sold.Invulneravel = true;
		sold.AbsorveHit(5, 0);
		Assert.Equal(8, sold.Energia);
		sold.Invulneravel = false;
		int mortes = Main._ListGat._Average.EnemyKills;
		sold.AbsorveHit(9, 0);
		Jogo.Segundos(2.1f);
		sold.AbsorveHit(9, 0);
		Assert.Equal((-1, mortes + 1), (sold.Energia, Main._ListGat._Average.EnemyKills));
		// A character without a sound source dies and is counted all the same.
		var mudo = Cenas.Obj("Mudo", -3f, 0.3f);
		mudo.AddComponent<Personagem>().Energia = 1;
		Cenas.Pes(mudo);
		Jogo.Quadros(1);
		mudo.GetComponent<Personagem>().AbsorveHit(1, 0);
		Assert.Equal(mortes + 2, Main._ListGat._Average.EnemyKills);
	}
}
