// Switches and terminals: the press and proximity switches, the code keypad and the message terminal; the keypad's wrap.
using System.Linq;
using UnityEngine;
using Xunit;

public class AcionadorTests
{
	static Acionador Botao(string nome, float x)
	{
		var go = Cenas.Obj(nome, x, 0.3f);
		Cenas.Box(go, 0.4f, 0.6f, true);
		Assets.Spr(go, "botao");
		var a = go.AddComponent<Acionador>();
		a._Sprite = Assets.Sprs("botao", 2);
		return a;
	}

	static bool Escreveu(string texto) => GUI.LastPass.Any(d => d.Content.Contains(texto));

	[Fact]
	public void Switches_the_keypad_and_the_message_terminal_answer_the_player()
	{
		Acionador botao = null;
		Cenas.Extra = cena => { botao = Botao("Botao1", 0); botao.gameObject.AddComponent<ObjetoGAT>(); };
		try { Jogo.Nivel(); } finally { Cenas.Extra = null; }
		var prox = Botao("Prox1", -0.9f);
		prox.Proximidade = true;
		prox.TempoAtv = 1;
		var anim = prox.gameObject.AddComponent<Animation>();
		var teclado = Botao("Teclado1", -2f);
		teclado.Numerico = true;
		var desk = teclado.gameObject.AddComponent<DesktopMensage>();
		desk.Codigo = "3";
		desk.Paragrafos = new[] { "code" };
		var term = Cenas.Obj("Terminal1", -3.2f, 0.3f);
		Cenas.Box(term, 0.4f, 0.6f, true);
		term.AddComponent<DesktopMensage>().Paragrafos = new[] { "hello" };

		// Pushing up at the press switch toggles it once per push and records its trigger.
		Jogo.Quadros(4, "Sobe=1");
		Assert.Equal(1, botao.Estado);
		Assert.Contains("Botao1", Main._ListGat._Dados.Gat);
		Jogo.Quadros(2);
		Jogo.Quadros(2, "Sobe=1");
		Assert.Equal(0, botao.Estado);

		// The proximity switch turns on when the player walks in, holds while he stays, and goes back off a while after he has passed.
		Jogo.Quadros(20, "Lateral=-1");
		Assert.Equal((1, "AcionaOFF"), (prox.Estado, anim.playing));
		Jogo.Segundos(1.5f);
		Assert.Equal(1, prox.Estado);
		Jogo.Quadros(20, "Lateral=-1");
		Assert.Equal((1, "AcionaON"), (prox.Estado, anim.playing));
		Jogo.Segundos(1);
		Assert.Equal(0, prox.Estado);

		// Up at the keypad opens its terminal and pauses; arrows move the key, Salto or Fogo1 press it.
		Jogo.Quadros(2, "Sobe=1");
		Assert.True(Main.Pause);
		Assert.Equal(2, Main._Monitor.ShowMonitor());
		Jogo.Aperta("Salto");
		Jogo.Aperta("LeftArrow");
		Assert.Equal(-1, teclado.NumeroSelecionado());
		Jogo.Aperta("Fogo1");
		// A wrong code shows its error for 3.75 s.
		Jogo.Segundos(3.5f);
		Assert.True(Escreveu("ERRO IN PASSWORD"));
		Jogo.Segundos(0.5f);
		Assert.False(Escreveu("ERRO IN PASSWORD"));
		foreach (var k in new[] { "RightArrow", "UpArrow", "Salto", "DownArrow", "LeftArrow", "Salto" }) Jogo.Aperta(k);
		Assert.True(Escreveu("Password OK"));
		Jogo.Segundos(4);
		Assert.Equal((1, 0, false), (teclado.Estado, Main._Monitor.ShowMonitor(), Main.Pause));

		// The message terminal opens on up and types its text; Salto closes it.
		Jogo.Quadros(26, "Lateral=-1");
		Jogo.Quadros(2, "Sobe=1");
		Jogo.Segundos(1);
		Assert.True(Main.Pause);
		Assert.True(Escreveu("hello"));
		Jogo.Aperta("Salto");
		Assert.Equal((0, false), (Main._Monitor.ShowMonitor(), Main.Pause));
	}

	[Fact]
	public void Keypad_keys_wrap_in_twelve_and_cancel_locks_it_for_a_while()
	{
		Jogo.Nivel();
		var teclado = Botao("Teclado1", 0);
		teclado.Numerico = true;
		teclado.gameObject.AddComponent<DesktopMensage>();
		Jogo.Quadros(2, "Sobe=1");
		Assert.Equal(2, teclado.Estado);
		// Keys -2..9 in rows of three: up and down move by 3, left and right by 1, wrapping round the twelve.
		int Tecla(string k) { Jogo.Aperta(k); return teclado.NumeroSelecionado(); }
		Rect Cursor() => GUI.LastPass.Last(d => d.Content == "monitor3" || d.Content == "monitor4").Position;
		var teclas = new[] { "UpArrow", "W", "RightArrow", "D", "UpArrow" };
		Assert.Equal(new[] { 3, 6, 7, 8, -1 }, teclas.Select(Tecla));
		Assert.Equal((527f, 434f), (Cursor().x, Cursor().y));
		teclas = new[] { "DownArrow", "RightArrow", "RightArrow", "LeftArrow", "W", "S", "A" };
		Assert.Equal(new[] { 8, 9, -2, 9, 0, 9, 8 }, teclas.Select(Tecla));
		Assert.Equal((527f, 302f), (Cursor().x, Cursor().y));

		// Pressing -2 closes the terminal; pushing up again opens it only after 1.25 s.
		foreach (var k in new[] { "RightArrow", "RightArrow", "Salto" }) Jogo.Aperta(k);
		Jogo.Quadros(30, "Sobe=1");
		Assert.Equal((0, 0, false), (teclado.Estado, Main._Monitor.ShowMonitor(), Main.Pause));
		Jogo.Quadros(10, "Sobe=1");
		Assert.Equal((2, 2, true), (teclado.Estado, Main._Monitor.ShowMonitor(), Main.Pause));
	}
}
