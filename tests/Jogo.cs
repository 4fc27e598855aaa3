// Test helpers: a fresh game (an empty PlayerPrefs file and the example's scene) and frames with input held.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Jogo
{
	static readonly string Prefs = Path.Combine(AppContext.BaseDirectory, "tests.prefs");

	// Empty PlayerPrefs, as on a first run.
	public static void Limpa()
	{
		File.Delete(Prefs);
		PlayerPrefs.HostOpen(Prefs);
	}

	// A fresh run of the game in this scene (the example's builder), before its first frame.
	public static void Novo(string cena)
	{
		Limpa();
		Assert.True(Cenas.Novo(cena));
	}

	// A level of a new game in slot 1 (and its restart copy, slot 4, as the menu makes), played past "get ready!".
	public static void Nivel(string cena = Cenas.Selecao)
	{
		Limpa();
		Dados.Registrar_Slots();
		Dados.Registrar_NovoJogo(1, cena, false);
		Dados.Registrar_NovoJogo(4, cena, true);
		Assert.True(Cenas.Novo(cena));
		Segundos(5.5f);
	}

	// Frames at 1/30 s with these held (key and button names, Lateral=1 or Sobe=1 axes), as the example's input.
	public static void Quadros(int n, string held = "") => Exemplo.RunLine(held + " *" + n);
	public static void Segundos(float s, string held = "") => Quadros((int)Math.Ceiling(s * 30), held);
	// One press: a frame held, a frame released.
	public static void Aperta(string tecla) { Quadros(1, tecla); Quadros(1); }

	public static int Contar(string nome) => Host.SceneObjects.Count(go => go.name == nome);
	public static T Achar<T>(string nome) where T : Component => GameObject.Find(nome).GetComponent<T>();
	public static T Campo<T>(object o, string nome) =>
		(T)o.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	public static bool Desenhou(string conteudo) => GUI.LastPass.Any(d => d.Content == conteudo);
	public static Play_er Jogador => Main._Player;
}
