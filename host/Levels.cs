// The levels that Unity's scenes would hold: each builder makes the objects in the order that gives
// the Start order the scripts rely on, and wires their fields as the scene does.
using System.Reflection;
using UnityEngine;

public static class Levels
{
	const float segmentWidth = 3.837118f, tileWidth = 4.99199f;

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	/// <summary>
	/// Level 0: the game.
	/// </summary>
	public static void Game()
	{
		GameObject index = Make("index", 0, 0);
		index.AddComponent<IndexGreatUUID>();
		index.AddComponent<setscreen>();
		GameObject eye = Make("camera", 0, 0);
		eye.tag = "MainCamera";
		Camera cam = eye.AddComponent<Camera>();
		cam.orthographicSize = 3.2f;
		GameObject black = Make("black", 0, 0);
		black.AddComponent<GUITexture>().color = new Color(0, 0, 0, 1);
		black.AddComponent<blackzhe>();

		GameObject flyer = Make("bird", -0.5f, 0.5f);
		flyer.tag = "needReset";
		bird b = flyer.AddComponent<bird>();
		b.trans = flyer.transform;
		b.cam2d = cam;
		b.force = new Vector2(0, 220);
		clider hits = flyer.AddComponent<clider>();
		hits.cam = eye;
		hits.deathsd = new[] { new AudioClip("hit") };
		hits.woooo = new AudioClip("groan");
		hits.defen = new[] { new AudioClip("point") };
		flyer.AddComponent<Rigidbody2D>().isKinematic = true;
		flyer.AddComponent<CircleCollider2D>().radius = 0.2f;
		flyer.AddComponent<Animator>();
		flyer.AddComponent<AudioSource>().clip = new AudioClip("flap");
		Make("ground", 0, -2.9f).AddComponent<BoxCollider2D>().size = new Vector2(8, 0.6f);

		GameObject ready = Make("ready", 0, 0.8f);
		isReady r = ready.AddComponent<isReady>();
		GameObject roads = Make("road", 0, 0);
		roads.tag = "needReset";
		road rd = roads.AddComponent<road>();
		rd.speed = 1.2f;
		rd.roads = new[] { Segment(roads, 0), Segment(roads, 1) };
		GameObject tiles = Make("lou", 0, -2.9f);
		tiles.tag = "needReset";
		lou l = tiles.AddComponent<lou>();
		l.speed = 1.2f;
		l.lous = new[] { Make("tile0", 0, 0, tiles), Make("tile1", tileWidth, 0, tiles) };
		Make("cloud0", 0.5f, 2.2f).AddComponent<xiaoyun>();
		Make("cloud1", 2.4f, 1.2f).AddComponent<xiaoyun>();
		GameObject points = Make("score", 0, 2.4f);
		points.tag = "needReset";
		points.AddComponent<tk2dTextMesh>();
		hits.s = points.AddComponent<score>();
		r.roada = roads;
		r.bird = flyer;
		r.cam2d = cam;
		r.scor = points;

		GameObject panel = Make("gameover", 0, 0.6f);
		restart rs = panel.AddComponent<restart>();
		titbg title = panel.AddComponent<titbg>();
		title.scoretext = Make("scoretext", 0.6f, 0.5f, panel).AddComponent<tk2dTextMesh>();
		title.besttext = Make("besttext", 0.6f, 0.1f, panel).AddComponent<tk2dTextMesh>();
		panel.AddComponent<Animator>().events["gameover"] = new[] { "dojiepin" };
		panel.AddComponent<AudioSource>();
		hits.s.gameOver = panel;
		rs.cam2d = cam;
		rs.ready = ready;
		rs.xiangji = new AudioClip("camera");
		rs.fasongsd = new AudioClip("send");
		Button<playButton>("play", -1, -1.1f, rs).target = panel;
		Button<paihangBtn>("rank", 0, -1.1f, rs);
		Button<moreButton>("more", 1, -1.1f, rs);
		Button<FacebookBtn>("facebook", -1.2f, -2, rs);
		Button<TwittweBtn>("twitter", -0.4f, -2, rs);
		Button<SinaButton>("sina", 0.4f, -2, rs);
		Button<QQbtn>("qq", 1.2f, -2, rs);
		GameObject shot = Make("shotpic", 0, 0);
		rs.shotpic = shot.AddComponent<GUITexture>();
		GameObject white = Make("white", 0, 0);
		white.AddComponent<GUITexture>().color = new Color(1, 1, 1, 0);
		white.AddComponent<whitezhe>();
		white.SetActive(false);
		rs.whitebg = white;
	}

	/// <summary>
	/// A pillar pair: the lower pillar's top is 5.8 below its y and the upper pillar's bottom 2.4
	/// below its, so heights between 3.8 and 6 leave a gap of 1.2 or more; the "success" trigger
	/// stands just behind the pillars across the gap.
	/// </summary>
	static GameObject Segment(GameObject roads, int i)
	{
		GameObject segment = Make("segment" + i, segmentWidth * i, 0, roads);
		GameObject[] pillars = { Make("upper" + i, 0, 4.9f, segment), Make("lower" + i, 0, 4.9f, segment) };
		GameObject gap = Make("gap" + i, 0, 0, pillars[1]);
		gap.tag = "success";
		BoxCollider2D trigger = gap.AddComponent<BoxCollider2D>();
		trigger.isTrigger = true;
		trigger.size = new Vector2(0.1f, 10);
		trigger.offset = new Vector2(0.35f, -0.8f);
		for (int k = 0; k < 2; k++)
		{
			BoxCollider2D c = pillars[k].AddComponent<BoxCollider2D>();
			c.size = new Vector2(0.5f, 6);
			c.offset = new Vector2(0, k == 0 ? 0.6f : -8.8f);
			pillars[k].SetActive(false);
		}
		segment.AddComponent<roadGen>().zhuzi = pillars;
		return segment;
	}

	/// <summary>
	/// A panel button on the "btn" layer; the script's fields get the button's item and background
	/// and the panel's restart by their types.
	/// </summary>
	static T Button<T>(string name, float x, float y, restart panel) where T : MonoBehaviour, new()
	{
		GameObject g = Make(name, x, y - 0.6f, panel.gameObject);
		g.layer = 8;
		g.AddComponent<BoxCollider>().size = new Vector3(0.7f, 0.6f, 1);
		object[] parts = { g.AddComponent<tk2dUIItem>(), g.AddComponent<tk2dSprite>(), panel };
		T script = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			foreach (object part in parts)
				if (f.FieldType == part.GetType()) f.SetValue(script, part);
		return script;
	}

	/// <summary>
	/// Level 1: the samples.
	/// </summary>
	public static void Samples()
	{
		Make("move", -1, 1).AddComponent<MoveSample>();
		Make("rotate", 1, 1).AddComponent<RotateSample>();
		Make("info", 0, 0).AddComponent<SampleInfo>();
		Make("spinner", 0, -1).AddComponent<tk2dDemoButtonController>();
		Make("reloader", 0, -2).AddComponent<tk2dDemoReloadController>();
	}
}
