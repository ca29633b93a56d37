// Set-ups of scenes 9 to 12: frying, nuggets, packing and delivery.
using UnityEngine;

public partial class Host
{
	void Scene9()
	{
		var s = Script<scene9>();
		s.on_b = Make("on_b", null, false);
		s.of_b = Button("of_b", s, "belt_of_btn", on: false);
		s.m_on = Make("m_on", null, false);
		s.m_of = Button("m_of", s, "mchn_of_button", on: false);
		s.s_on = Button("s_on", s, "stand_on_buton", on: false);
		s.s_of = Button("s_of", s, "stand_off_buton", on: false, active: false);
		// The machine's stop over each item, 1 to 6.
		s._position = new[] { 0, -1.9f, -0.8f, 0.3f, 1.4f, 2.5f, 3.6f };
		// Both gas rods send gas_button and differ only by item. Rod 1 starts enabled and rod 2
		// disabled.
		Button("gas_rod1", s, "gas_button", 1);
		Button("gas_rod2", s, "gas_button", 2, false);
		Sound("click");
		Sound("gas_snd");
		Sound("belt_snd");
		Effect("prt1");
		Effect("Steam");
		With<Animator>(Make("oil"), false);
		Plain("tray1", "stand", "maachine");
		Sprite("myp", false);
		for (int i = 1; i <= 6; i++)
		{
			Sprite("p" + i);
			Sprite("t_p" + i, false);
		}
		var bg = Make("bg");
		// bg0 to bg6 start hidden under bg, while p1 to p6 above start shown and t_p1 to t_p6
		// start hidden.
		for (int i = 0; i < 7; i++)
			Sprite("bg" + i, false, bg);
		Button("next", s, "next_buton");
	}

	void Scene10()
	{
		var s = Script<scene10>();
		s.m_on = Make("m_on", null, false);
		s.m_of = Button("m_of", s, "mchn_of_btn", 1);
		// All three buttons carry item 1. s_on starts disabled, and s_of starts both disabled and
		// inactive, so tap can't find it.
		s.s_on = Button("s_on", s, "stand_on_btn", 1, false);
		s.s_of = Button("s_of", s, "stand_of_buton", 1, false, false);
		s.b_on = Make("b_on", null, false);
		s.b_of = Button("b_of", s, "belt_btn", on: false);
		Plain("stand", "nuget1", "nuget2", "nuget3", "maachine", "rail_obj");
		Sound("click");
		Sound("belt_snd");
		Button("next", s, "next_buton");
	}

	void Scene11()
	{
		var s = Script<scene11>();
		s.b_on = Make("b_on", null, false);
		s.b_off = Button("b_off", s, "belt_buton", 1);
		// These three buttons share buton_work and differ only by item, 1 to 3. All start
		// disabled.
		Button("box-button", s, "buton_work", 1, false);
		Button("pack-box", s, "buton_work", 2, false);
		Button("car-button", s, "buton_work", 3, false);
		var tray = Make("tray");
		for (int i = 1; i <= 5; i++)
			Make("n" + i, tray);
		var car = Make("car");
		// The tyres are children of car, so moving car moves them: a child's world position is the
		// parent's position plus the parent's scale times the child's local position.
		Make("tyre1", car);
		Make("tyre2", car);
		Plain("opn-p", "open");
		Sprite("lid", false);
		Sound("click");
		Button("next", s, "next_buton");
	}

	void Scene12()
	{
		var s = Script<scene12>();
		s.bg = Make("bg");
		s.car = Make("car");
		// windo starts inactive, unlike bg, car and home.
		s.windo = Make("windo", null, false);
		s.home = Make("home");
		Make("tire1", s.car);
		Make("tire2", s.car);
		Sound("click");
		Button("next", s, "next_buton");
	}
}
