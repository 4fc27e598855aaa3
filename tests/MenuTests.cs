// The title's start, the main menu, the options and the pause menu, played with the keys.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from an emptied prefs file through Jogo, drives the game only with key presses
/// and timed frames, and reads the results back from Main, the menus and PlayerPrefs.
/// </summary>
public class MenuTests
{
	// Return on an item, then the selection flash (1.125 s) before it acts.
	static void Escolhe() { Jogo.Aperta("Return"); Jogo.Segundos(1.3f); }

	[Fact]
	public void Title_reads_the_save_shows_get_ready_then_unpauses_with_music()
	{
		Jogo.Novo(Cenas.Titulo);
		Jogo.Quadros(2);
		Assert.True(Main.Pronto);
		Assert.True(Main.Pause);
		Assert.Equal(-1, PlayerPrefs.GetInt("Slt1"));
		var pronto = Main.Fades[4].GetComponent<GetReady>();
		Jogo.Segundos(2);
		// "get ready!" has 10 characters, so at 40 pixels per character the texture is 400 wide.
		Assert.Equal(40 * "get ready!".Length, Jogo.Campo<Texture2D>(pronto, "_ImgString").width);
		Assert.Contains(GUI.LastPass, d => d.Position.Equals(Jogo.Campo<Rect>(pronto, "Mud")));
		// With the two earlier frames this makes 158 frames, about 5.27 s at 1/30 s each, by which
		// time the pause has ended.
		Jogo.Segundos(3.2f);
		Assert.False(Main.Pause);
		Assert.False(Main.Fades[4].Show);
		// The black screen then fades out over 1 s.
		Assert.InRange(Main.Fades[4].Cor.a, 0.7f, 0.8f);
		var musica = Main._GemMusic.GetComponent<AudioSource>();
		Assert.True(musica.isPlaying);
		Assert.Equal("tema0", musica.clip.name);
		Assert.Equal(1f, musica.volume);
	}

	[Fact]
	public void Main_menu_wraps_around_and_starts_a_new_game_in_the_chosen_slot()
	{
		Jogo.Novo(Cenas.Titulo);
		Jogo.Segundos(5.5f);
		Jogo.Aperta("Escape");
		var menu = Main._Menu;
		Assert.True(menu.Foco);
		Assert.True(Main._Menu_Game);
		// From the first item, UpArrow wraps around to the last one.
		Jogo.Aperta("UpArrow");
		Assert.Equal(menu._Items.Length - 1, menu.ItemSelelcionado());
		Escolhe();
		var sair = menu._Items.Last().Chamada;
		Assert.True(sair.Foco);
		// In the last item's box, RightArrow moves to the choice that backs out, so the main menu
		// gets focus again and no quit is requested.
		Jogo.Aperta("RightArrow");
		Escolhe();
		Assert.True(menu.Foco);
		Assert.False(Application.QuitRequested);
		Jogo.Aperta("UpArrow");
		Jogo.Aperta("DownArrow");
		Assert.Equal(0, menu.ItemSelelcionado());

		// Item 0 opens the slot list, and DownArrow moves to the second slot before it is chosen.
		Escolhe();
		Jogo.Aperta("DownArrow");
		Escolhe();
		Assert.Equal(2, PlayerPrefs.GetInt("Slt_Atual"));
		Assert.Equal("SelScene", PlayerPrefs.GetString("Slt2_Scene"));
		// A new game writes the scene to its own slot and also to slot 4, the copy that restart
		// loads.
		Assert.Equal("SelScene", PlayerPrefs.GetString("Slt4_Scene"));
		Assert.True(Main._MnLoading.Foco);
		// The loading panel stays about 2.6 s before the scene changes, and the later tests wait
		// the same time.
		Jogo.Segundos(2.6f);
		Assert.Equal(Cenas.Selecao, Application.loadedLevelName);
		Jogo.Quadros(2);
		Assert.Equal((15, 160, 6), (Main._Player._Per.Energia, Main._Player.Ammo, Main._Player.Rockets));
	}

	[Fact]
	public void Load_game_shows_each_slots_progress_and_loads_the_chosen_slots_scene()
	{
		Jogo.Limpa();
		Dados.Registrar_Slots();
		Dados.Registrar_NovoJogo(2, Cenas.Fase1, false);
		Dados.Registrar_NovoJogo(1, Cenas.Selecao, false);
		Cenas.Novo(Cenas.Titulo);
		Jogo.Segundos(5.5f);
		var carrega = Main._Menu._Items[1].Chamada;
		// The titles are read before the menu opens. Slots 1 and 2 were registered and slot 3 was
		// not, and the last entry goes back.
		Assert.Equal(new[] { "progress in 1%", "progress in 1%", "empty", "back" }, carrega._Items.Select(i => i.Titulo));
		Jogo.Aperta("Escape");
		Jogo.Aperta("DownArrow");
		Escolhe();
		Assert.True(carrega.Foco);
		// Down to the second slot, which holds Fase1.
		Jogo.Aperta("DownArrow");
		Escolhe();
		Jogo.Segundos(2.6f);
		Assert.Equal(Cenas.Fase1, Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("Slt_Atual"));
	}

	[Fact]
	public void Options_change_volumes_mouse_aim_and_keys_and_are_read_back()
	{
		Jogo.Novo(Cenas.Titulo);
		Jogo.Segundos(5.5f);
		Jogo.Aperta("Escape");
		Jogo.Aperta("DownArrow");
		Jogo.Aperta("DownArrow");
		Escolhe();
		var op = Main._Menu._Items[2].Chamada;
		Assert.True(op.Foco);
		Jogo.Aperta("RightArrow");
		Jogo.Aperta("LeftArrow");
		Jogo.Aperta("A");
		Jogo.Aperta("DownArrow");
		for (int i = 0; i < 11; i++) Jogo.Aperta("LeftArrow");
		Jogo.Aperta("DownArrow");
		Jogo.Aperta("Return");
		Jogo.Aperta("DownArrow");
		Jogo.Aperta("Return");
		Jogo.Segundos(0.6f);
		// Return on item 3 sets it waiting for a key, so the K that follows becomes the jump key.
		Assert.True(Jogo.Campo<bool>(op._Items[3], "ChangeState"));
		Jogo.Aperta("K");
		// The options are saved as one string joined by underscores. Its first four fields are the
		// sound volume, the music volume, the mouse aim and the jump key, in the order read back
		// below.
		Assert.StartsWith("0_80_0_K_0_3_W_", PlayerPrefs.GetString("[Options]"));

		// The scene is built again without Limpa, which keeps the prefs, so the title reads the
		// saved string.
		Cenas.Novo(Cenas.Titulo);
		Jogo.Quadros(1);
		var lido = Main._ListGat._Options;
		Assert.Equal((0, 80, 0, "K", "Q"), (lido.SoundVol, lido.MusicVol, lido.TargetMouse, lido.Ctrl_Jump, lido.Ctrl_Dodge));

		// Quit from the main menu's box.
		Jogo.Segundos(5.5f);
		Jogo.Aperta("Escape");
		Jogo.Aperta("UpArrow");
		// UpArrow wrapped to the last item. The first Escolhe opens its box and the second
		// confirms the choice already selected there, which quits.
		Escolhe();
		Escolhe();
		Assert.True(Application.QuitRequested);
	}

	[Fact]
	public void Pause_menu_freezes_the_level_and_restart_loads_the_slot_again()
	{
		Jogo.Nivel();
		var corpo = Main._Player.GetComponent<Rigidbody2D>();
		Jogo.Aperta("Escape");
		Assert.True(Main.Pause);
		Assert.True(Main._Menu.Foco);
		// The body is made kinematic while paused, so holding movement below leaves x unchanged.
		Assert.True(corpo.isKinematic);
		Assert.Equal(2, Main._Monitor.ShowMonitor());
		float x = Main._Player.transform.position.x;
		Jogo.Segundos(1, "Lateral=1");
		Assert.Equal(x, Main._Player.transform.position.x);
		Jogo.Aperta("Escape");
		Assert.False(Main.Pause);
		Assert.False(corpo.isKinematic);
		Assert.Equal(0, Main._Monitor.ShowMonitor());
		Jogo.Segundos(0.5f, "Lateral=1");
		Assert.True(Main._Player.transform.position.x > x + 0.3f);

		Jogo.Aperta("Escape");
		// The pause menu's first item restarts the level from slot 4.
		Escolhe();
		Assert.Equal(4, PlayerPrefs.GetInt("Slt_Atual"));
		Jogo.Segundos(2.6f);
		Jogo.Quadros(2);
		// The restarted level is back at x 0 and is paused again for get ready.
		Assert.Equal(0f, Main._Player.transform.position.x);
		Assert.True(Main.Pause);
		// A death after the restart reloads slot 4 from the game over screen.
		Jogo.Segundos(5.5f);
		Main._Player._Per.AbsorveHit(99, 0);
		// 3 s covers the 2.5 s before game over, so Return reaches the game over screen.
		Jogo.Segundos(3);
		Jogo.Aperta("Return");
		Jogo.Segundos(2.6f);
		Assert.Equal(15, Main._Player._Per.Energia);
	}
}
