/// <summary>
/// Holds the counters that the scenes share. One instance serves the whole run, so the counters
/// outlive scene loads; each scene resets the ones it uses in its Start.
/// </summary>
public class GameManager {

	static GameManager instance;
	public static GameManager Instance {
		get {
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}

	public int fethr_int;
	public int bowl_move;
	public int m_egg;
	public int chk_int;
	public int hen_int;
	public int hen_move;
	public int chkn_move;
	public int piece_int;
	public int meat_int;
	public int b_move;
	public int on_int;
	public int off_int;
	public int petie_int;
}
