// Set-ups of scenes 1 to 4: laying, hatching, growing and cutting.
using UnityEngine;

public partial class Host
{
	void Scene1()
	{
		// Script names its object after the type, so this scene's handlers answer send scene1
		// MESSAGE, and each Button here aims its tk2dButton at that object.
		var s = Script<scene1>();
		s.hen1 = Button("hen1", s, "hen_buton");
		s.hen2 = Make("hen2", null, false);
		s.fadingobj = Make("fadingobj");
		s.fadingobj.AddComponent<UnityEngine.UI.Image>();
		s.fadingobj.AddComponent<fadingScript>();
		// on starts inactive with its button disabled, so tap on finds nothing until the object is
		// activated; off is found, but its button also starts disabled.
		s.on = Button("on", s, "buttons_work", on: false, active: false);
		s.off = Button("off", s, "buttons_work", on: false);
		Plain("hand");
		Button("next", s, "next_button");
		Sound("click");
		Effect("Hit_02");
		var rail = Make("rail");
		// The eggs hang under rail, so their world positions follow rail's. Their colliders start
		// off, so hit with an egg fails Engine.Touch's checks until that collider is enabled.
		for (int i = 1; i <= 8; i++)
			Box("egg-" + i, on: false, parent: rail);
	}

	void Scene2()
	{
		var s = Script<scene2>();
		s.b_on = Make("b_on", null, false);
		s.b_of = Button("b_of", s, "belt_button");
		s.m_on = Button("m_on", s, "on_buton_work");
		s.m_of = Button("m_of", s, "off_btn_work", on: false, active: false);
		s.egg_tr = Make("egg_tr");
		s.cr_eg = Make("cr_eg", null, false);
		s.chk_eg = Make("chk_eg", null, false);
		s.chk_eg.AddComponent<scaleEffect>();
		s.ch_eg = Make("ch_eg", null, false);
		s.d1 = Make("d1");
		s.d2 = Button("door1", s, "door_button_work", on: false, active: false);
		s.of_b = Button("off_b", s, "belt_button_work", active: false);
		s.on_b = Make("on_b", null, false);
		Sprite("hand");
		Sound("click1");
		Sound("click");
		Sound("belt_snd");
		Button("door", s, "door_button", on: false);
		var rail = Make("rail");
		// Each pass makes one numbered set: an egg under rail, two hidden hand sprites named with
		// and without an underscore, and a free cr box whose collider starts off.
		for (int i = 1; i <= 8; i++)
		{
			Box("egg-" + i, on: false, parent: rail);
			Sprite("hand_" + i, false);
			Box("cr" + i, on: false);
			Sprite("hand" + i, false);
		}
		// The lines grow when the machine starts.
		Make("line-1").transform.localScale = new Vector3(1, 0);
		Make("line-2").transform.localScale = new Vector3(1, 0);
		Plain("m_btn");
		Button("next", s, "next_button");
	}

	void Scene3()
	{
		var s = Script<scene3>();
		// Row numbers from zero, so these are hen0 to hen4, unlike the one-based names in other
		// scenes.
		s.hen = Row("hen", 5, false);
		s.chk_feed = Row("chk_feed", 5, false);
		s.chk_move = Row("chk_move", 5);
		foreach (var chick in s.chk_move)
			chick.AddComponent<Animator>();
		s.l_chk = Row("l_chk", 5, false);
		// These animators start disabled, while the chicks' animators above keep the default
		// enabled state.
		With<Animator>(Make("seed_anim1"), false);
		With<Animator>(Make("seed_anim2"), false);
		Button("next", s, "next_button");
	}

	void Scene4()
	{
		var s = Script<scene4>();
		s.hen = Row("hen", 3);
		s.cut_h = Row("cut_h", 3);
		s.on_b = Button("on_b", s, "belt_on_btn");
		s.of_b = Make("of_b", null, false);
		s.m_on = Button("m_on", s, "on_btn", on: false);
		s.m_of = Button("m_of", s, "off_btn_work", on: false, active: false);
		s.light_b = Make("light_b", null, false);
		// light is a child of the inactive light_b, so it stays out of GameObject.Find and show's
		// active list until light_b is activated. With light_b at the origin and scale 1, its
		// world position is (-0.61, 0.93).
		Make("light", s.light_b).transform.localPosition = new Vector2(-0.61f, 0.93f);
		Plain("hand", "ball1", "ball2", "wheel", "indicator");
		Sound("click");
		Sound("belt_snd");
		Effect("Hit_01");
		Button("next", s, "next_button");
	}
}
