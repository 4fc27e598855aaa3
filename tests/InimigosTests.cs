// The enemies: a mine, a spawn trigger whose soldiers shoot the player, the drop ship's HP bar; ledges, shot sides, spawners off camera.
using System.Linq;
using UnityEngine;
using Xunit;

public class InimigosTests
{
	[Fact]
	public void A_mine_blows_up_spawned_soldiers_shoot_the_player_and_the_drop_ship_shows_its_hp()
	{
		Jogo.Nivel();
		var mina = Cenas.Obj("Mina1", -1.2f, 0.1f);
		Assets.Spr(mina, "mina");
		var anim = mina.AddComponent<AnimSprites>();
		anim._Sprites = Assets.Sprs("mina", 2);
		mina.AddComponent<Personagem>().Energia = 1;
		Assets.Som(mina, 2);
		Cenas.Pes(mina);
		mina.AddComponent<Mina>();
		var robo = Host.Asset(Cenas.Soldado("Robo", 0, 0.25f, 1).gameObject);
		var gatilho = Cenas.Obj("Spawn1", -2f, 0.3f);
		Cenas.Box(gatilho, 0.2f, 0.6f, true);
		Assets.Spr(gatilho, "spawn");
		var spawn = gatilho.AddComponent<SpawnEnemy>();
		spawn._Objeto = new[] { robo, robo };
		spawn._PosSpawn = new[] { Cenas.Sprite(null, "P1", -3.9f, 0.25f).transform, Cenas.Sprite(null, "P2", -4.6f, 0.25f).transform };

		// Far from the player the mine pulses slowly, within a unit it speeds up, within 0.6 it blows up.
		Jogo.Quadros(2);
		Assert.Equal(80, anim.Velocidade);
		Jogo.Segundos(0.3f, "Lateral=-1");
		Assert.Equal(450, anim.Velocidade);
		Assert.True(mina);
		Jogo.Segundos(0.7f, "Lateral=-1");
		Assert.False(mina);

		// The trigger makes its two soldiers once, alerted and not recorded, and goes; they come and shoot the player.
		Jogo.Segundos(0.7f, "Lateral=-1");
		Assert.False(gatilho);
		var robos = Object.FindObjectsOfType(typeof(SoldInimigo)).Cast<SoldInimigo>().Where(s => s.name == "Robo(Clone)").ToArray();
		Assert.Equal(2, robos.Length);
		Assert.All(robos, r => Assert.Null(r.GetComponent<ObjetoGAT>()));
		Jogo.Segundos(6);
		Assert.InRange(Jogo.Jogador._Per.Energia, 1, 14);
		Assert.All(robos, r => Assert.Equal(2, r._Per.Energia));

		// The drop ship flies in two units to where it was placed; its energy shows on the HUD.
		var nave = Cenas.Obj("Nave", -1.5f, 1.2f);
		var per = nave.AddComponent<Personagem>();
		per.Energia = 8;
		per.Boss = true;
		per._Arma = Cenas.Arma(nave, "Arma", Assets.TiroInimigo, 1, 0);
		per._ArmaSec = Cenas.Arma(nave, "ArmaSec", Assets.Foguete, 1, 0);
		Assets.Som(nave, 3);
		nave.AddComponent<DropShip01>()._Turbinas = new[] { Cenas.Obj("T0", -0.2f, 0, nave).transform, Cenas.Obj("T1", 0.2f, 0, nave).transform };
		Jogo.Quadros(2);
		Assert.InRange(nave.transform.position.x, -3.5f, -3.3f);
		Jogo.Segundos(1.5f);
		Assert.Equal(-1.5f, nave.transform.position.x, 2);
		Assert.True(Jogo.Desenhou("Boss: 8"));
	}

	static GameObject Tiro(GameObject prefab, float x, bool inimigo)
	{
		var t = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0.35f, 0), Quaternion.identity);
		t.transform.localScale = new Vector3(-1, 1, 1);
		t.GetComponent<Projetis>().AssInimigo = inimigo;
		return t;
	}

	[Fact]
	public void Walkers_turn_at_ledges_shots_spare_their_side_and_dodgers_and_spawners_wait_for_the_camera()
	{
		Cenas.Extra = cena => Cenas.Chao(-2.5f, 0.3f, 1.2f);
		try { Jogo.Nivel(); } finally { Cenas.Extra = null; }
		var alto = Cenas.Soldado("Alto1", -2.5f, 0.55f, 1);  // made while the level runs
		var pl = Jogo.Jogador._Per;
		var gerador = Cenas.Obj("Gerador1", 4.6f, 0.6f).AddComponent<Gerador>();
		gerador._Obj = Host.Asset(new GameObject("Bloco"));
		gerador.Direcao = new Vector3(0, 1, 0);
		// Chasing the player it sees below, the soldier turns at the ledge of its step instead of falling.
		Jogo.Segundos(6);
		Assert.Equal(0.55f, alto.transform.position.y, 1);
		Assert.InRange(alto.transform.position.x, -3.1f, -1.9f);
		Assert.Equal(15, pl.Energia);

		// An enemy shot passes the dodging player and the soldier, and goes once off camera.
		var tiro = Tiro(Assets.TiroInimigo, 0.8f, true);
		Jogo.Segundos(0.8f, "Esquiva");
		Assert.True(pl.Esquiva);
		Assert.True(tiro);
		Jogo.Segundos(1f);
		Assert.False(tiro);
		Assert.Equal((15, 2), (pl.Energia, alto._Per.Energia));
		// Without the dodge it hurts the player; the player's shot hurts the soldier.
		tiro = Tiro(Assets.TiroInimigo, 0.8f, true);
		Jogo.Segundos(0.4f);
		Assert.False(tiro);
		Assert.Equal(14, pl.Energia);
		Tiro(Assets.Tiro, -0.3f, false);
		Jogo.Segundos(0.4f);
		Assert.Equal((14, 1), (pl.Energia, alto._Per.Energia));

		// The spawner, off camera all along, starts once the player walks up: one burst, the first and one repeat, rising.
		Assert.Empty(Object.FindObjectsOfType(typeof(Movimento)));
		Jogo.Segundos(1, "Lateral=1");
		Jogo.Segundos(2);
		var blocos = Object.FindObjectsOfType(typeof(Movimento));
		Assert.Equal(2, blocos.Length);
		Assert.All(blocos, b => Assert.InRange(((Movimento)b).transform.position.y, 0.65f, 0.9f));
	}
}
