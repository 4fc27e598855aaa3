// Rules of Tools: the random table, rotations, angles, camera range, level time, routes and turns.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The helpers are called directly with no level loaded, except that the camera test sets the
/// static Main.PosCamera.
/// </summary>
public class ToolsTests
{
	[Fact]
	public void NatRandom_walks_a_table_of_values_from_min_to_max_inclusive()
	{
		var vistos = new HashSet<int>();
		for (int t = 0; t < 10; t++) {
			var r = new Tools.NatRandom(-3, 3, 64);
			var primeira = new int[64];
			for (int i = 0; i < 64; i++) {
				primeira[i] = r.Retorna();
				Assert.InRange(primeira[i], -3, 3);
				vistos.Add(primeira[i]);
			}
			// The next 64 values repeat the first 64, so Retorna cycles through its table. Over
			// the ten tables, all seven values from -3 to 3 turned up.
			for (int i = 0; i < 64; i++) Assert.Equal(primeira[i], r.Retorna());
		}
		Assert.Equal(7, vistos.Count);
	}

	/// <summary>
	/// Compares x and y to three decimals and does not check z.
	/// </summary>
	static void Perto(Vector3 esperado, Vector3 v)
	{
		Assert.Equal(esperado.x, v.x, 3);
		Assert.Equal(esperado.y, v.y, 3);
	}

	[Fact]
	public void Rotations_turn_about_z_in_degrees_or_radians()
	{
		Perto(new Vector3(0, 1, 0), Tools.Euler_Rotation(new Vector3(1, 0, 0), 90, true));
		// With false the angle is in radians, so -π/2 turns (1,0) clockwise to (0,-1).
		Perto(new Vector3(0, -1, 0), Tools.Euler_Rotation(new Vector3(1, 0, 0), System.MathF.PI / -2, false));
		Perto(new Vector3(-1, 0, 0), Tools.Euler_Rot2d(new Vector3(1, 0, 0), 180));
		Perto(new Vector3(0.6f, 0.8f, 0), Tools.Normal(new Vector3(3, 4, 0)));
		// A zero vector normalizes to zero.
		Assert.Equal(Vector3.zero, Tools.Normal(Vector3.zero));
		Assert.Equal(5f, Tools.Tamanho(new Vector3(3, -4, 0)), 4);
		Assert.Equal(2.5f, Tools.Natural(-2.5f));
	}

	[Fact]
	public void Aim_angles_hold_for_the_player_the_mech_and_the_drop_ship()
	{
		// Play_er: elevation of the mouse, 0 when level on either side.
		Assert.Equal(0f, Tools.Ret_AnguloV2(Vector3.zero, new Vector3(-2, 0, 0)), 3);
		Assert.Equal(45f, Tools.Ret_AnguloV2(Vector3.zero, new Vector3(-1, 1, 0)), 3);
		Assert.Equal(-45f, Tools.Ret_AnguloV2(Vector3.zero, new Vector3(1, -1, 0)), 3);
		// DropShip01: the player left and below the gun gives 10..99 once 13 is added.
		Assert.Equal(45f, Tools.Ret_AnguloV3(new Vector3(1, 1, 0), Vector3.zero), 3);
		// Only the size of the angle is checked, so the 180 may have either sign.
		Assert.Equal(180f, System.MathF.Abs(Tools.Ret_AnguloV3(Vector3.zero, new Vector3(1, 0, 0))), 3);
	}

	[Fact]
	public void Camera_range_is_four_units_in_x_and_y()
	{
		Main.PosCamera = new Vector2(1, 1);
		var t = new GameObject("Alvo").transform;
		t.position = new Vector3(4, 5, -9);
		// (4,5) lies 3 and 4 units from (1,1) in x and y, a distance of 5. The z of -9 does not
		// count.
		Assert.Equal(5f, Tools.PositionCamera(t), 4);
		Assert.False(Tools.PositionCamera(t, false));
		t.position = new Vector3(3, 3, 0);
		// At (3,3) the target is 2 and 2 units off and in range, where (4,5) was out of range.
		Assert.True(Tools.PositionCamera(t, false));
	}

	[Fact]
	public void Level_time_is_minutes_and_seconds_in_the_font_characters()
	{
		// 125.7 s is 2 min 5 s, and the fraction is dropped.
		Assert.Equal("2:05", Tools.TempoConvert(125.7f));
		Assert.Equal("0:00", Tools.TempoConvert(0));
		var fonte = new GameObject("Fonte").AddComponent<FonteCustom>();
		// 3599 s gives 59:59, and each of its characters has a glyph in FonteCustom.
		foreach (char c in Tools.TempoConvert(3599)) Assert.NotEqual(-1, fonte.NumPl(c));
	}

	[Fact]
	public void Seguidor_reaches_the_end_of_its_route_and_stops()
	{
		var s = new Tools.Seguidor();
		s.SetarRota(new Vector3(0, 0, 5), new Vector3(3, 4, 5), 2);
		// The route is 5 units long. Speed 2 for 1 covers 2 units, which is 2/5 of (3,4), giving
		// (1.2,1.6).
		Vector2 p = s.CorrerDistancia(1);
		Assert.Equal(1.2f, p.x, 4);
		Assert.Equal(1.6f, p.y, 4);
		Assert.True(s.Seguir_Rota);
		// A move past the end stops at the end point and ends the route.
		p = s.CorrerDistancia(1, 10);
		Assert.Equal(new Vector2(3, 4), p);
		Assert.False(s.Seguir_Rota);
	}

	[Fact]
	public void Girar_turns_by_the_angle_then_back_to_normal_the_short_way()
	{
		var g = new Tools.Girar(90);
		// Turning -90 at 25 per unit of time in steps of 0.1 gives 2.5 per step, so 36 steps reach
		// -90 exactly.
		g.Seta_Giro(-90, 25);
		float total = 0;
		int quadros = 0;
		while (g.Seguir_Giro && quadros++ < 1000) total += g.Girando(0.1f);
		Assert.Equal(-90f, total, 3);
		Assert.Equal(36, quadros);
		// From 350 back to the normal of 90, the short way is +100 through 360 rather than -260.
		g.RetornarNormal(350, 70);
		total = 0;
		while (g.Seguir_Giro) total += g.Girando(0.1f);
		Assert.Equal(100f, total, 3);
	}
}
