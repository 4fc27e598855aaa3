// In a level: the checkpoint, the exit through the stats screen and the map, the HUD; and their rules.
using UnityEngine;
using Xunit;

public class FaseTests
{
	/// <summary>
	/// Teleports the player to the given x at a fixed height of 0.25.
	/// </summary>
	static void Posiciona(float x) => Main._Player.transform.position = new Vector3(x, 0.25f, 0);

	// The stats screen, three Fogo1 presses to the sector map (not two), then a key once the map waits: the next level loads.
	static void StatsEMapa()
	{
		Jogo.Segundos(32);
		// The map texture must not be drawn before any of the three presses, which shows that two
		// presses are not enough to reach it.
		for (int i = 0; i < 3; i++) { Assert.False(Jogo.Desenhou("mapa8")); Jogo.Aperta("Fogo1"); Jogo.Quadros(1); }
		// The map's first pause lasts 2.75 s.
		var mapa = Jogo.Achar<LevelDone>("LevelComplet")._MapShow;
		Jogo.Segundos(2.5f);
		// At 2.5 s Estad still reads 0, inside the 2.75 s first pause.
		Assert.Equal(0, Jogo.Campo<int>(mapa, "Estad"));
		Jogo.Segundos(23.5f);
		// After 26 s in all the map is waiting, and any key, here Return, leads on to the load
		// that the 13 s below allow time for.
		Jogo.Aperta("Return");
		Jogo.Segundos(13);
	}

	[Fact]
	public void Checkpoint_saves_the_player_and_the_triggered_objects_and_replays_them()
	{
		Jogo.Nivel();
		// Aims the mouse to the right so that the shots below travel toward the box and the
		// soldier.
		Exemplo.RunLine("mouse=700,300");
		Jogo.Segundos(1, "Fogo1");
		Jogo.Quadros(40, "Lateral=1");
		Jogo.Segundos(2, "Fogo1");
		Assert.Null(GameObject.Find("Caixa1"));
		Assert.True(Jogo.Achar<Personagem>("Soldado1").Energia <= 0);
		// After the reload these read 4 and 25, neither the zeros set here nor the new game's 6
		// and 100.
		Main._Player.Rockets = 0;
		Main._Player.Fuel = 0;
		Posiciona(5.4f);
		Jogo.Quadros(3, "Sobe=1");
		Assert.True(Main._MnSaving.Foco);
		Assert.Equal("Checkpoint1", PlayerPrefs.GetString("Slt1_Spaw"));
		// Two triggered objects were recorded at the checkpoint.
		Assert.Equal(2, PlayerPrefs.GetInt("Slt1_QtdGat"));
		// The stats string is kept here so that its shot count can be compared after the reload.
		string stats = PlayerPrefs.GetString("Average:1_Stg:SelScene");
		Assert.Equal(1, new Dados.AverageGame().EnemyKills);
		Jogo.Segundos(2.6f);
		Assert.False(Main.Pause);

		Cenas.Novo(Cenas.Selecao);
		Jogo.Segundos(0.1f);
		// Objects recorded as triggered are not brought back when the level is loaded again.
		Assert.Null(GameObject.Find("Caixa1"));
		Assert.Null(GameObject.Find("Soldado1"));
		// The player reappears at the checkpoint, at x 5.5, not at the spot where the level
		// starts.
		Assert.Equal(5.5f, Main._Player.transform.position.x, 2);
		Assert.Equal((4, 25f), (Main._Player.Rockets, Main._Player.Fuel));
		// The third '_'-separated field of the saved stats string must equal the shot count
		// restored after the reload.
		Assert.Equal(stats.Split('_')[2], Main._ListGat._Average.Shoots.ToString());
	}

	[Fact]
	public void Exit_shows_the_stats_and_the_map_saves_the_progress_and_loads_the_next_level()
	{
		Jogo.Nivel();
		Posiciona(6.8f);
		Jogo.Quadros(3, "Sobe=1");
		Assert.NotNull(GameObject.Find("LevelComplet"));
		Assert.True(Main.Pause);
		Assert.True(Main.SemMenu);
		// The screen shatters for 6.5 s.
		var quebra = Jogo.Achar<FadeOut>("New Game Object");
		Jogo.Segundos(6);
		// At 6 s Rolagem is still true, inside the 6.5 s shatter.
		Assert.True(Jogo.Campo<bool>(quebra, "Rolagem"));
		Jogo.Segundos(2);
		Assert.Contains(GUI.LastPass, d => d.Content == "levelcomplete");
		StatsEMapa();
		Assert.Equal(Cenas.Fase1, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Slt1_LevelsDone"));
		// The saved scene becomes the next level, so a later reload starts there.
		Assert.Equal(Cenas.Fase1, PlayerPrefs.GetString("Slt1_Scene"));
	}

	[Fact]
	public void Automatic_exit_leaves_the_level_once()
	{
		Jogo.Nivel();
		var auto = new GameObject("Auto").AddComponent<ExecutaAlgo>();
		auto.Alvo = GameObject.Find("Saida1");
		auto.ProximaFase = true;
		Jogo.Segundos(2);
		// After 2 s only one LevelComplet exists, so the automatic exit does not fire again every
		// frame.
		Assert.Equal(1, Jogo.Contar("LevelComplet"));
		StatsEMapa();
		Assert.Equal(Cenas.Fase1, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Slt1_LevelsDone"));
	}

	[Fact]
	public void Exits_lock_by_area_and_say_why()
	{
		Jogo.Limpa();
		Dados.Registrar_NovoJogo(1, Cenas.Selecao, false);
		// Area 2 is marked complete before the level loads, so an exit locked by area 2 refuses
		// the player.
		Dados.Registrar_AreaCompleta(2);
		Cenas.Novo(Cenas.Selecao);
		var saida = Jogo.Achar<Saida>("Saida1");
		saida.Area_Bloqueada = 2;
		Jogo.Segundos(5.5f);
		Posiciona(6.8f);
		Jogo.Quadros(3, "Sobe=1");
		Assert.Null(GameObject.Find("LevelComplet"));
		// The HUD message is 40 pixels wide per character, so its width shows that the text is
		// "this area was completed".
		Assert.Equal(40 * "this area was completed".Length, Jogo.Campo<Texture2D[]>(Main._HUD, "Nivel")[0].width);

		var dados = Main._ListGat._Dados;
		saida.Area_Bloqueada = 3;
		// Area 3 is not complete, so access is refused.
		Assert.False(saida.Chave_Acesso());
		saida.Area_Bloqueada = 6;
		dados.Area1 = dados.Area3 = dados.Area4 = 1;
		// Area 6 opens with areas 1 to 4 complete, area 2 having been marked above.
		Assert.True(saida.Chave_Acesso());
		dados.Area5 = 1;
		// Once area 5 is also complete, area 6 is refused again.
		Assert.False(saida.Chave_Acesso());
	}

	[Fact]
	public void HUD_shows_the_players_stats_keys_boss_and_the_message_log()
	{
		Jogo.Nivel();
		Assert.True(Jogo.Desenhou("Eng: 15"));
		Assert.True(Jogo.Desenhou(": 160"));
		Assert.True(Jogo.Desenhou(": 6"));
		// These check the energy, ammo, rocket and fuel readouts of a new game: 15, 160, 6 and
		// 100.
		Assert.True(Jogo.Desenhou("%100"));
		Assert.False(Jogo.Desenhou("hud6"));
		Main._Player.AddItem(5);
		Main._Player.AddItem(7);
		Jogo.Quadros(1);
		Assert.True(Jogo.Desenhou("hud6"));
		Assert.False(Jogo.Desenhou("hud7"));
		// Items 5 and 7 show as hud6 and hud8, while hud7 stays hidden.
		Assert.True(Jogo.Desenhou("hud8"));
		var soldado = Jogo.Achar<Personagem>("Soldado1");
		soldado.Boss = true;
		Jogo.Quadros(1);
		Assert.True(Jogo.Desenhou("Boss: 2"));

		// The log keeps the three newest lines.
		foreach (var m in new[] { "a", "bb", "ccc", "dddd" }) Main._HUD.PublicaMensagem(m);
		var nivel = Jogo.Campo<Texture2D[]>(Main._HUD, "Nivel");
		// Only "dddd", "ccc" and "bb" are kept, newest first: 4, 3 and 2 characters at 40 pixels
		// each give 160, 120 and 80.
		Assert.Equal((160, 120, 80), (nivel[0].width, nivel[1].width, nivel[2].width));
		Jogo.Quadros(1);
		// Counts the draws with empty content, which the two later checks use as the number of
		// message lines on screen.
		int linhas = GUI.LastPass.FindAll(d => d.Content == "").Count;
		// They stay for eight seconds.
		Jogo.Segundos(7.5f);
		Assert.Equal(linhas, GUI.LastPass.FindAll(d => d.Content == "").Count);
		Jogo.Segundos(0.6f);
		// After 8.1 s in all, four fewer such draws remain, so the lines are gone once eight
		// seconds have passed.
		Assert.Equal(linhas - 4, GUI.LastPass.FindAll(d => d.Content == "").Count);
	}
}
