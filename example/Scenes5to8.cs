// Set-ups of scenes 5 to 8: plucking, mincing, coating and shaping.
using UnityEngine;

public partial class Host
{
	void Scene5()
	{
		var s = Script<scene5>();
		s.hen_ary = Row("hen_ary", 5);
		s.on_b = Make("on_b", null, false);
		// off-button starts with its button disabled. Apart from next, razer-button is the only
		// button here that starts enabled.
		s.off_b = Button("off-button", s, "off_buton_work", on: false);
		Button("razer-button", s, "rezor_button");
		Sprite("hand", false);
		Sound("click");
		Effect("Hit_01");
		Plain("stand", "blade-stand", "chain1", "chain2", "chain3", "chain4", "blade-button");
		// The blade and every feather get enabled box colliders, so hit blade feather-N passes
		// Engine.Touch's checks while both are active. The feather loop's parent index (i + 3) / 4
		// puts feathers 1 to 4 on hen_ary1, 5 to 8 on hen_ary2, and so on up to 13 to 16 on
		// hen_ary4, which leaves hen_ary0 with none.
		Box("blade", "blade_tag").AddComponent<coliderscript>();
		Sound("cuter");
		Effect("Spiral_02.1.2 Fairydust");
		Sound("prt_snd");
		// Four feathers on each hen that comes in.
		for (int i = 1; i <= 16; i++)
			Box("feather-" + i, "fether_tag", parent: s.hen_ary[(i + 3) / 4]);
		Button("next", s, "next_button");
	}

	void Scene6()
	{
		var s = Script<scene6>();
		s.on_b = Make("on_b", null, false);
		s.of_b = Button("of_b", s, "belt_buton_work");
		s.on = Button("on", s, "mchn_on_btn", on: false);
		s.off = Button("off", s, "mchn_off_btn", on: false, active: false);
		s.bowl = Make("bowl");
		s.chkn = Make("chkn");
		s.meat = Make("meat");
		Sprite("hand");
		Plain("bowl1", "stand");
		Sound("click");
		Sound("belt_snd");
		Sound("machine_snd");
		Effect("chk_prt");
		Effect("Spiral_02.1.3 Portal");
		Sound("particle");
		var piece = Make("piece1");
		// The four pieces hang under piece1 with the tag patie_tag and their colliders off, so no
		// hit reaches them until each collider is enabled.
		for (int i = 1; i <= 4; i++)
			Box("chick-pc-" + i, "patie_tag", false, piece);
		// meat1 starts at zero scale. p_colider below is an enabled, tagged box that carries
		// petiecolider.
		Make("meat1").transform.localScale = new Vector3(0, 0);
		Box("p_colider", "p_colider").AddComponent<petiecolider>();
		Button("next", s, "next_buton");
	}

	void Scene7()
	{
		var s = Script<scene7>();
		s.on_b = Make("on_b", null, false);
		s.of_b = Button("of_b", s, "belt_button", 1);
		s.on = Row("on", 4);
		s.off = Row("off", 4, false);
		// Only indices 1 to 3 become buttons, each disabled and with item equal to its index, so
		// on2 sends buttons_work with item 2. on0 and off0 stay plain objects.
		for (int i = 1; i <= 3; i++)
		{
			Arm(s.on[i], s, "buttons_work", i, false);
			Arm(s.off[i], s, "off_button", i, false);
		}
		for (int i = 1; i <= 4; i++)
			Sprite("hand" + i, false);
		Plain("indicator1", "indicator2", "indicator3", "bowl1");
		// The ingredients grow from nothing.
		foreach (var name in new[] { "salt", "cornflour", "crumbs" })
			Make(name).transform.localScale = new Vector3(0, 0);
		Sound("click");
		Sound("powder");
		Sound("belt_snd");
		Sound("prticle");
		Effect("salt_prt");
		Effect("corn_prt");
		Effect("crumb_prt");
		Effect("Liberate_05 Fairydust");
		Button("next", s, "next_buton");
	}

	void Scene8()
	{
		var s = Script<scene8>();
		s.on_b = Make("on_b", null, false);
		s.off_b = Button("off_b", s, "belt_button", 1);
		s.m_off = Button("m_off", s, "mchn_off_btn", on: false);
		s.m_on = Make("m_on", null, false);
		s.s_on = Button("s_on", s, "stand_on_buton", on: false);
		s.s_of = Button("s_of", s, "stand_off_buton", on: false, active: false);
		// The bowl's dough lumps and the tray's patties that a reload shows again.
		GameObject bowl = Make("bowl"), tray = Make("tray");
		// Seven dough lumps go under bowl and seven hidden patties under tray, both numbered from
		// zero. The paitte and Tpaitte objects below are numbered from one and have no parent.
		for (int i = 0; i < 7; i++)
		{
			Make("dough" + i, bowl);
			Sprite("tray-patty" + i, false, tray);
		}
		for (int i = 1; i <= 6; i++)
		{
			Make("paitte" + i);
			Sprite("Tpaitte" + i, false);
		}
		Plain("stand", "maachine");
		Sound("click");
		Sound("click1");
		Sound("belt_snd");
		Button("next", s, "next_buton");
	}
}
