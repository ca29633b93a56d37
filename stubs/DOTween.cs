// Stand-in for the DOTween tweening library (DG.Tweening), written for this project: the one
// tween the scripts call, run on the engine's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// Reaches endValue after duration, hopping numJumps times up to jumpPower above the straight path.
		public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 from = target.position;
			Engine.Add(new Engine.Tween {
				go = target.gameObject,
				duration = duration,
				apply = p => target.position = from + (endValue - from) * p + new Vector3(0, jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * p)))
			});
		}
	}
}
