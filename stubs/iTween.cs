// Stand-in for the iTween tweening library, written for this project: the calls the scripts make,
// run on the engine's frames. Every ease moves linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeInBounce, easeInOutBounce, easeInOutBack }
	public enum LoopType { pingPong }

	// Key/value pairs; keys are read case-insensitively.
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// x, y, z; a missing axis keeps its value; islocal moves localPosition.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		if (args.ContainsKey("islocal") && (bool)args["islocal"])
			Run(target, "move", args, () => transform.localPosition, v => transform.localPosition = v, from => Axes(args, from));
		else
			Run(target, "move", args, () => transform.position, v => transform.position = v, from => Axes(args, from));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Run(target, "scale", args, () => transform.localScale, v => transform.localScale = v, from => (Vector3)args["scale"]);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Run(target, "rotate", args, () => transform.eulerAngles, v => transform.eulerAngles = v, from => Axes(args, from));
	}

	// The amounts are whole turns; with speed (degrees a second) the time is the angle over the speed.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 angle = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0)) * 360;
		float time = args.ContainsKey("speed") ? angle.magnitude / Number(args, "speed", 1) : Number(args, "time", 1);
		Run(target, "rotate", args, () => transform.eulerAngles, v => transform.eulerAngles = v, from => from + angle, time);
	}

	// Shakes about the start rotation by up to amount and ends back on it.
	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 amount = (Vector3)args["amount"];
		Run(target, "rotate", args, () => transform.eulerAngles, v => transform.eulerAngles = v, from => from, shake: amount);
	}

	// Ends every iTween tween of the object where it is.
	public static void Stop(GameObject target)
	{
		Engine.tweens.RemoveAll(t => t.go == target && t.kind is "move" or "scale" or "rotate");
	}

	static void Run(GameObject target, string kind, Hashtable args, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float time = -1, Vector3 shake = default)
	{
		Vector3 from = default, to = default;
		Engine.Add(new Engine.Tween {
			go = target,
			kind = kind,
			delay = Number(args, "delay", 0),
			duration = time >= 0 ? time : Number(args, "time", 1),
			pingPong = args.ContainsKey("looptype"),
			begin = () => { from = get(); to = end(from); },
			apply = p => set(from + (to - from) * p + shake * (float)((1 - p) * Math.Sin(p * Math.PI * 6)))
		});
	}

	static Vector3 Axes(Hashtable args, Vector3 from) => new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
}
