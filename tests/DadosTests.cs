// The save data through Dados' public calls, and the rules of its strings and counters.
using UnityEngine;
using Xunit;

public class DadosTests
{
	[Fact]
	public void Slots_new_game_save_and_reload()
	{
		Jogo.Limpa();
		// The first call returns true and the second returns false, so repeating the call does not
		// rebuild the slots; an empty slot then reads -1.
		Assert.True(Dados.Registrar_Slots());
		Assert.False(Dados.Registrar_Slots());
		Assert.Equal(-1, PlayerPrefs.GetInt("Slt2"));

		Dados.Registrar_NovoJogo(2, "SelScene", false);
		// With the last argument true, slot 4 gets a fresh game, but the current slot stays 2, as
		// the next assert checks.
		Dados.Registrar_NovoJogo(4, "SelScene", true);
		Assert.Equal(2, PlayerPrefs.GetInt("Slt_Atual"));
		var dt = Dados.Recarrega_Jogo();
		// A new game starts with 15 energy, 160 ammo, 6 rockets and 100 fuel.
		Assert.Equal(("SelScene", 15, 160, 6, 100f), (dt.Cena, dt.Energia, dt.Ammo, dt.Rocket, dt.Fuel));

		dt.Energia = 7;
		dt.Keys = 4;
		dt.ChkPoint = "Checkpoint1";
		dt.AddGatilho("Soldado1");
		dt.AddGatilho("Caixa1");
		// With false the checkpoint and both triggers are kept, and the read-back below returns
		// them in the order they were added.
		Dados.Registrar_SaveGeral(false, dt);
		Dados.Registrar_AreaCompleta(3);
		var lido = Dados.Recarrega_Jogo();
		Assert.Equal((7, 4, "Checkpoint1", 1), (lido.Energia, lido.Keys, lido.ChkPoint, lido.Area3));
		Assert.Equal(new[] { "Soldado1", "Caixa1" }, lido.Gat);

		// A new level forgets the checkpoint and the triggers, and records the scene.
		lido.Cena = "Fase01";
		lido.LevelsDone = 1;
		// With true the save is treated as a new level, so the checkpoint clears to "" and the
		// trigger count to 0.
		Dados.Registrar_SaveGeral(true, lido);
		lido = Dados.Recarrega_Jogo();
		Assert.Equal(("Fase01", "", 0, 1), (lido.Cena, lido.ChkPoint, lido.QtdGat, lido.LevelsDone));

		// Slot 4, the restart copy, kept its own new game.
		PlayerPrefs.SetInt("Slt_Atual", 4);
		// Slot 4 still reads the new game's 15 energy, untouched by the saves made to slot 2.
		Assert.Equal(15, Dados.Recarrega_Jogo().Energia);
	}

	[Fact]
	public void Progress_is_the_whole_percent_of_28_levels()
	{
		Jogo.Limpa();
		Dados.Registrar_NovoJogo(1, "SelScene", false);
		Assert.Equal(1, PlayerPrefs.GetInt("Slt1_Progresso"));
		var dt = Dados.Recarrega_Jogo();
		dt.LevelsDone = 10;
		Dados.Registrar_SaveGeral(true, dt);
		// 10 of 28 levels is 35.7 percent, stored as the whole 35.
		Assert.Equal(35, PlayerPrefs.GetInt("Slt1_Progresso"));
	}

	[Fact]
	public void After_defeat_flag_is_read_once()
	{
		Jogo.Limpa();
		Dados.Registrar_NovoJogo(3, "SelScene", false);
		Assert.False(Dados.ExisteDerrota());
		Dados.PosDerrota();
		Assert.True(Dados.ExisteDerrota());
		// The second read is false because the first read cleared the flag.
		Assert.False(Dados.ExisteDerrota());
	}

	[Fact]
	public void Options_string_is_written_with_defaults_and_read_back()
	{
		Jogo.Limpa();
		var op = new Dados.OptionsGame();
		Assert.Equal((100, 100, 1, "Space", "3", "UpArrow"), (op.SoundVol, op.MusicVol, op.TargetMouse, op.Ctrl_Jump, op.Ctrl_Shoot2, op.Ctrl_AltUpTarg));
		op.MusicVol = 40;
		op.Ctrl_Dodge = "LeftShift";
		op.Save_Options();
		var lido = new Dados.OptionsGame();
		// Ctrl_AltDodge was never set, so it comes back as its default "3".
		Assert.Equal((40, "LeftShift", "3"), (lido.MusicVol, lido.Ctrl_Dodge, lido.Ctrl_AltDodge));
	}

	[Fact]
	public void Statistics_are_kept_per_slot_and_stage_and_erased()
	{
		Jogo.Limpa();
		Dados.Registrar_NovoJogo(1, "SelScene", false);
		var st = new Dados.AverageGame();
		Assert.Equal(0, st.Shoots);
		st.TimeLevel = 61.5f;
		st.Shoots = 12;
		st.Defeats = 2;
		st.Save_Average();
		var lido = new Dados.AverageGame();
		Assert.Equal((61.5f, 12, 2), (lido.TimeLevel, lido.Shoots, lido.Defeats));
		PlayerPrefs.SetInt("Slt_Atual", 2);
		// Slot 2 has no stats of its own, so its shot count reads 0.
		Assert.Equal(0, new Dados.AverageGame().Shoots);
		PlayerPrefs.SetInt("Slt_Atual", 1);
		Dados.EraseAverage();
		// Erasing the current slot's stats makes a fresh read give 0 again.
		Assert.Equal(0, new Dados.AverageGame().Shoots);
	}
}
