// Stand-in for DOTween: DOMove moves a transform to a point over the frames that follow.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static void DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Tween tween = new GameObject ("DOTween").AddComponent<Tween> ();
			tween.target = target;
			tween.from = target.position;
			tween.to = endValue;
			tween.duration = duration;
		}
	}

	public class Tween : MonoBehaviour
	{
		internal Transform target;
		internal Vector3 from, to;
		internal float duration, elapsed;

		void Update()
		{
			elapsed += Time.deltaTime;
			target.position = from + (to - from) * Math.Min (1, elapsed / duration);
			if (elapsed >= duration) {
				Destroy (gameObject);
			}
		}
	}
}
